/*
 * Wraps ADO.NET access to SQL Server using the connection string stored in the MSqlDSN application
 * setting. GetConnection hands out an already opened connection and GetCommand binds a plain-text
 * command to it; the fill methods run a query into a DataSet and close the connection through
 * DisposResource before returning the disconnected results.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace DataAccess
{
	/// <summary>
	///SqlHelper 的摘要说明。
	/// </summary>
	public class SqlHelper
	{
		public SqlHelper()
		{
		}				

		public SqlConnection GetConnection()
		{
			SqlConnection conn = new SqlConnection();
			string str = System.Configuration.ConfigurationSettings.AppSettings["MSqlDSN"].ToString();
			conn.ConnectionString = str;
			conn.Open();
			return conn;
		}

		public SqlCommand GetCommand(SqlConnection sqlCon)
		{
			SqlCommand sqlCmd = new SqlCommand();
			sqlCmd.Connection = sqlCon;
			sqlCmd.CommandType = System.Data.CommandType.Text;
			return sqlCmd;
		}


		/// <summary>
		/// The reader needs its command's connection to stay open, so the caller closes it once
		/// reading is finished.
		/// </summary>
		public SqlDataReader GetDataReader(SqlCommand sqlCmd,string strSql)
		{
			sqlCmd.CommandText = strSql;
			SqlDataReader sdr = sqlCmd.ExecuteReader();
			return sdr;
		
		}

		public DataView GetDataView(string strSql,string strTable)
		{
			SqlDataAdapter daAdapter = new SqlDataAdapter();
			DataView dv = new DataView();
			DataSet ds = new DataSet();
			SqlCommand sqlCmd = new SqlCommand();
			SqlConnection sqlCon = new SqlConnection();

			sqlCon = GetConnection();
			sqlCmd = GetCommand(sqlCon);
			sqlCmd.CommandText = strSql;
			daAdapter.SelectCommand = sqlCmd;
			daAdapter.Fill(ds,strTable);
			// Only the first table is viewed, which here is the one Fill just named strTable.
			dv = ds.Tables[0].DefaultView;

			DisposResource(sqlCon);
			return dv;
		}

		/// <summary>
		/// Assigning null only clears this method's parameter, not the caller's variable; the
		/// return value is always null.
		/// </summary>
		public object DisposResource(SqlConnection sqlCon)
		{
			if(sqlCon == null)
				return null;
			if(sqlCon.State == ConnectionState.Open)
				sqlCon.Close();
 
			sqlCon = null;
			return null;
		}

		public DataSet GetDataSet(string strSql, string strTable)
		{
			SqlDataAdapter daAdapter = new SqlDataAdapter();
			DataSet ds = new DataSet();
			SqlCommand sqlCmd = new SqlCommand();
			SqlConnection sqlCon = new SqlConnection();

			sqlCon = GetConnection();
			sqlCmd = GetCommand(sqlCon);
			sqlCmd.CommandText = strSql;
			daAdapter.SelectCommand = sqlCmd;
			daAdapter.Fill(ds,strTable);
			DisposResource(sqlCon);
			return ds;

		}
	}
}
