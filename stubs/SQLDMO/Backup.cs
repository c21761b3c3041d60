// Stand-in written for this project for the SQL-DMO library (namespace SQLDMO); not the original.
// Backup.SQLBackup and Restore.SQLRestore run BACKUP DATABASE ... TO DISK / RESTORE DATABASE ... FROM DISK
// on the connected SQLServer; Files names the backup file on the server.
namespace SQLDMO
{
	using System.Data.SqlClient;

	public enum SQLDMO_BACKUP_TYPE
	{
		SQLDMOBackup_Database = 0
	}

	public enum SQLDMO_RESTORE_TYPE
	{
		SQLDMORestore_Database = 0
	}

	public interface Backup
	{
		SQLDMO_BACKUP_TYPE Action { get; set; }
		string Database { get; set; }
		string Files { get; set; }
		string BackupSetName { get; set; }
		string BackupSetDescription { get; set; }
		bool Initialize { get; set; }
		void SQLBackup(SQLServer server);
	}

	public class BackupClass : Backup
	{
		public SQLDMO_BACKUP_TYPE Action { get; set; }
		public string Database { get; set; }
		public string Files { get; set; }
		public string BackupSetName { get; set; }
		public string BackupSetDescription { get; set; }
		public bool Initialize { get; set; }

		public void SQLBackup(SQLServer server)
		{
			SqlCommand command = ((SQLServerClass)server).Command("BACKUP DATABASE @database TO DISK=@file");
			command.Parameters.AddWithValue("@database", Database);
			command.Parameters.AddWithValue("@file", Files);
			command.ExecuteNonQuery();
		}
	}

	public interface Restore
	{
		SQLDMO_RESTORE_TYPE Action { get; set; }
		string Database { get; set; }
		string Files { get; set; }
		bool ReplaceDatabase { get; set; }
		void SQLRestore(SQLServer server);
	}

	public class RestoreClass : Restore
	{
		public SQLDMO_RESTORE_TYPE Action { get; set; }
		public string Database { get; set; }
		public string Files { get; set; }
		public bool ReplaceDatabase { get; set; }

		public void SQLRestore(SQLServer server)
		{
			SqlCommand command = ((SQLServerClass)server).Command("RESTORE DATABASE @database FROM DISK=@file" + (ReplaceDatabase ? " WITH REPLACE" : ""));
			command.Parameters.AddWithValue("@database", Database);
			command.Parameters.AddWithValue("@file", Files);
			command.ExecuteNonQuery();
		}
	}
}
