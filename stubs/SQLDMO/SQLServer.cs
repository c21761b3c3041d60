// Stand-in written for this project for the SQL-DMO library (namespace SQLDMO); not the original.
// SQLServer connects through System.Data.SqlClient to the server named by Connect and runs there
// the T-SQL each member stands for (sysprocesses, KILL, BACKUP/RESTORE DATABASE).
namespace SQLDMO
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.IO;

	public enum SQLDMO_MEDIA_TYPE
	{
		SQLDMOMedia_FixedDisk = 2
	}

	public interface SQLServer
	{
		bool LoginSecure { get; set; }
		void Connect(string serverName, string login, string password);
		void DisConnect();
		QueryResults EnumAvailableMedia(SQLDMO_MEDIA_TYPE mediaType);
		QueryResults EnumProcesses(int processId);
		void KillProcess(int processId);
	}

	public class SQLServerClass : SQLServer
	{
		private bool loginSecure;
		private SqlConnection connection;

		public bool LoginSecure
		{
			get { return loginSecure; }
			set { loginSecure = value; }
		}

		public void Connect(string serverName, string login, string password)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = serverName;
			if (loginSecure)
			{
				builder.IntegratedSecurity = true;
			}
			else
			{
				builder.UserID = login;
				builder.Password = password;
			}
			builder.Pooling = false;
			DisConnect();
			connection = new SqlConnection(builder.ConnectionString);
			connection.Open();
		}

		public void DisConnect()
		{
			if (connection != null)
			{
				connection.Close();
				connection = null;
			}
		}

		// The fixed disks of this machine, with their free space in bytes.
		public QueryResults EnumAvailableMedia(SQLDMO_MEDIA_TYPE mediaType)
		{
			DataTable table = new DataTable();
			table.Columns.Add("name", typeof(string));
			table.Columns.Add("free", typeof(long));
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (drive.DriveType == DriveType.Fixed && drive.IsReady)
				{
					table.Rows.Add(drive.Name, drive.AvailableFreeSpace);
				}
			}
			return new QueryResults(table);
		}

		// Every connection to the server (processId -1) or the one given, with its database's name.
		public QueryResults EnumProcesses(int processId)
		{
			SqlCommand command = Command("SELECT master.dbo.sysprocesses.spid, master.dbo.sysdatabases.name AS dbname "
				+ "FROM master.dbo.sysprocesses, master.dbo.sysdatabases "
				+ "WHERE master.dbo.sysprocesses.dbid=master.dbo.sysdatabases.dbid"
				+ (processId < 0 ? "" : " AND master.dbo.sysprocesses.spid=@spid"));
			command.Parameters.AddWithValue("@spid", processId);
			DataTable table = new DataTable();
			new SqlDataAdapter(command).Fill(table);
			return new QueryResults(table);
		}

		// KILL takes no variable, so the number is written into the statement.
		public void KillProcess(int processId)
		{
			Command("KILL " + processId.ToString()).ExecuteNonQuery();
		}

		internal SqlCommand Command(string sql)
		{
			if (connection == null)
			{
				throw new InvalidOperationException("SQLServer is not connected.");
			}
			SqlCommand command = new SqlCommand(sql, connection);
			command.CommandTimeout = 0;
			return command;
		}
	}
}
