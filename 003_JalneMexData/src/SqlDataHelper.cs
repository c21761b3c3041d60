/*
 * Runs the IDataHelper operations against SQL Server through SqlClient. Most query methods open a
 * new connection from connectString, build a text command and an adapter through the helper
 * methods, fill a DataSet or execute, and then close and dispose the connection with
 * DiposeConnection. ExecuteDataView with a table name and ExecuteDataReader open their own
 * connections and turn a SqlException into a plain Exception carrying only its message.
 * BeginTransaction stores a connection, a command and a transaction in fields that
 * ExecuteNonQueryUseTrans uses until CommitTransaction or RollBackTransaction closes the
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace JalneMex.Data
{
	public class SqlDataHelper:IDataHelper
	{
		/// <summary>
		/// Set through the write-only ConnnectString property and read by GetConnection,
		/// ExecuteDataView and ExecuteDataReader, so it must be assigned before any query.
		/// </summary>
		private string connectString;

		/// <summary>
		/// These fields are filled by BeginTransaction and stay null until it runs;
		/// ExecuteNonQueryUseTrans, CommitTransaction and RollBackTransaction depend on them.
		/// </summary>
		private SqlTransaction sqlTransaction;
		private SqlConnection sqlCon;
		private SqlCommand sqlCmd; 

		public SqlDataHelper()
		{
			
		}

		#region 属性


		public string ConnnectString
		{
			set{connectString=value;}
		}

		#endregion

		#region IDataHelper 成员

		public IDbConnection GetConnection()
		{
			SqlConnection dbConnection=new SqlConnection();
			dbConnection.ConnectionString=connectString;
			// A newly created SqlConnection is always Closed, so this check always leads to Open
			// and the caller receives an open connection.
			if(dbConnection.State==System.Data.ConnectionState.Closed)
				dbConnection.Open();
			return dbConnection;
		}
		/// <summary> 
    /// 关闭给定的数据库连接。这是对应用程序隐藏实施详细信息的一种方法。 
    /// </summary> 
    /// <param name="dbCon">连接</param> 
    public void DiposeConnection(IDbConnection dbCon) 
    { 
			if(dbCon!=null)
			{
				// Close and Dispose run only for an open connection; a closed one is left as it
				// is, and nulling dbCon affects only this parameter.
				if(dbCon.State==System.Data.ConnectionState.Open) 
				{
					dbCon.Close();
					dbCon.Dispose();
				}
				dbCon = null; 
			}
    }
		/// <summary>
		/// The cast to SqlConnection throws InvalidCastException for a connection from another
		/// provider; overloads without a CommandType use CommandType.Text.
		/// </summary>
		public IDbCommand GetCommand(IDbConnection dbCon)
		{
			SqlCommand dbCommand=new SqlCommand();
			dbCommand.CommandType=CommandType.Text;
			dbCommand.Connection=(SqlConnection)dbCon;
			return dbCommand;
		}
		public IDbCommand GetCommand(IDbConnection dbCon,CommandType commandType)
		{
			SqlCommand dbCommand=new SqlCommand();
			dbCommand.CommandType=commandType;
			dbCommand.Connection=(SqlConnection)dbCon;
			return dbCommand;
		}
		/// <summary> 
    /// 获取IDbDataAdapter对象 
    /// </summary> 
    /// <param name="dbCmd">数据库操作命令IDbCommand</param> 
    /// <returns>数据适配器IDbDataAdapter</returns> 
    public IDbDataAdapter GetDataAdapter(IDbCommand dbCmd) 
    { 
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(); 
			// Fill executes this SelectCommand on the connection the command already holds.
			sqlDataAdapter.SelectCommand = (SqlCommand)dbCmd; 
			return sqlDataAdapter; 
		}
		public IDbCommand GetCommand(IDbConnection dbCon,CommandType commandType,string commandText)
		{
			SqlCommand dbCommand=new SqlCommand();
			dbCommand.CommandType=commandType;
			dbCommand.Connection=(SqlConnection)dbCon;
			dbCommand.CommandText=commandText;
			return dbCommand;
		}
		public IDbCommand GetCommand(IDbConnection dbCon,string commandText)
		{
			SqlCommand dbCommand=new SqlCommand();
			dbCommand.CommandType=CommandType.Text;
			dbCommand.Connection=(SqlConnection)dbCon;
			dbCommand.CommandText=commandText;
			return dbCommand;
		}
		public DataSet ExecuteDataSet(string commandText)
		{
			DataSet ds= new DataSet();
			SqlConnection dbCon=(SqlConnection) GetConnection();
			SqlCommand sqlCmd=(SqlCommand)GetCommand(dbCon,commandText);
      SqlDataAdapter dbAdapter = (SqlDataAdapter) GetDataAdapter(sqlCmd); 
			// Without a table name, Fill names the result table "Table"; the DataSet stays usable
			// after the connection closes.
			dbAdapter.Fill(ds);

			DiposeConnection(dbCon);
			return ds;
		}
		public DataSet ExecuteDataSet(string commandText,string tableName)
		{
			DataSet ds= new DataSet();
			SqlConnection dbCon=(SqlConnection)GetConnection();
			SqlCommand sqlCmd=(SqlCommand)GetCommand(dbCon,commandText);
			SqlDataAdapter dbAdapter = (SqlDataAdapter) GetDataAdapter(sqlCmd); 
			dbAdapter.Fill(ds,tableName);
			
			DiposeConnection(dbCon);
			return ds;
		}
		public DataView ExecuteDataView(string commandText)
		{
			DataView dv=new DataView();
			DataSet ds= new DataSet();
			SqlConnection dbCon=(SqlConnection)GetConnection();
			SqlCommand sqlCmd=(SqlCommand)GetCommand(dbCon,commandText);
			SqlDataAdapter dbAdapter = (SqlDataAdapter) GetDataAdapter(sqlCmd);
			dbAdapter.Fill(ds);	
			// If commandText returns no result set, ds has no tables and Tables[0] throws.
			dv=ds.Tables[0].DefaultView;
			DiposeConnection(dbCon);
			
			return dv;
		}
		public DataView ExecuteDataView(string commandText,string tableName)
		{
			// The using block disposes dbCon even when an exception leaves the method; the
			// DiposeConnection call below closes it first on the normal path, and disposing again
			// is harmless.
			using(SqlConnection dbCon=new SqlConnection(connectString))
			{
				DataView dv=new DataView();
				DataSet ds=new DataSet();

				try
				{
					dbCon.Open();
					SqlCommand sqlCmd=(SqlCommand) GetCommand(dbCon,commandText);
					SqlDataAdapter dbAdapter=(SqlDataAdapter) GetDataAdapter(sqlCmd);
					dbAdapter.Fill(ds,tableName);
					dv=ds.Tables[tableName].DefaultView;
				}
				catch(SqlException se)
				{
					// Only the message is carried over, so the new Exception has no inner
					// exception and no SQL Server error number; other exception types pass through
					// unchanged.
					throw new Exception(se.Message);
				}
				DiposeConnection(dbCon);

				return dv;

			}
		}
		/// <summary> 
    /// 檢索(从数据库中)并返回给定 SQL 語句的讀取器。 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param> 
    /// <returns>數據閱讀器IDataReader</returns> 
    public IDataReader ExecuteDataReader(string commandText) 
    { 
			SqlConnection dbCon=new SqlConnection(connectString);
			try
			{
				dbCon.Open();
				SqlCommand sqlCmd =(SqlCommand) GetCommand(dbCon,commandText);
				// CloseConnection closes dbCon when the caller closes the returned reader; the
				// connection is disposed here only if a SqlException occurs.
				SqlDataReader sqlReader=sqlCmd.ExecuteReader(CommandBehavior.CloseConnection); 
				return sqlReader; 
			}
			catch(SqlException se)
			{
				dbCon.Dispose();
				throw new Exception(se.Message);
			}
		}
		/// <summary> 
    /// 執行非查询屬性 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param> 
    public void ExecuteNonQuery(string commandText)
    { 
			SqlConnection dbCon=(SqlConnection) GetConnection();
			
			SqlCommand sqlCmd = (SqlCommand) GetCommand(dbCon,commandText);
			sqlCmd.ExecuteNonQuery();

			DiposeConnection(dbCon);
		}
		/// <summary> 
    /// 執行非查询屬性 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param>
    public void ExecuteNonQuery(string[] commandText)
    { 
			int i=0;
			SqlConnection dbCon=(SqlConnection) GetConnection();

			SqlCommand sqlCmd = (SqlCommand) GetCommand(dbCon);

			// One transaction covers every statement in the array: a failure rolls all of them
			// back and rethrows a new Exception carrying the original's ToString, and an empty
			// array commits nothing.
			SqlTransaction cTran=dbCon.BeginTransaction(); //启动事务处理
			sqlCmd.Transaction=cTran;
			try
			{
				for(i=0;i<commandText.Length;i++)
				{
					sqlCmd.CommandText=(string) commandText[i];
					sqlCmd.ExecuteNonQuery();
				}
				cTran.Commit();
				DiposeConnection(dbCon);
			}
			catch(Exception e)
			{
				cTran.Rollback();
				throw new Exception(e.ToString());
			}
		}
		#endregion

		#region 公共函数
		public int GetMaxNo(string columnName,string tableName)
		{
			int maxNo=0;
			SqlConnection dbCon=(SqlConnection) GetConnection();
			SqlCommand sqlCmd = (SqlCommand) GetCommand(dbCon);

			DataView dv=null;
			string sql="";
			// The inner IsNull maps NULL cells to 0 and the outer one maps the NULL from an empty
			// table to 0: values 5, NULL, 12 give 12, and no rows give 0.
			sql="select IsNull(Max(IsNull("+columnName+", 0)),0) from "+tableName;
			// ExecuteDataView opens and disposes a connection of its own for this query.
			dv=ExecuteDataView(sql,tableName);
			
			if(dv.Count>0)
			{
				// int.Parse needs an integer string, so a maximum such as 2.5 throws
				// FormatException.
				maxNo=int.Parse(dv[0][0].ToString());
			}
			if(dv!=null)
			{
				// The view belongs to a DataSet local to ExecuteDataView, so disposing it after
				// reading the value affects nothing else.
				dv.Dispose();
			}
			DiposeConnection(dbCon);

			return maxNo;
		}
		public int GetMaxNo(string columnName,string tableName,string condition)
		{
			int maxNo=0;
			SqlConnection dbCon=(SqlConnection) GetConnection();
			
			SqlCommand sqlCmd = (SqlCommand) GetCommand(dbCon);

			DataView dv=null;
			string sql="";
			// condition is inserted after "where" as raw SQL, so only matching rows count; with
			// none, the outer IsNull still returns 0.
			sql="select IsNull(Max(IsNull("+columnName+", 0)),0) from "+tableName+" where "+condition;
			dv=ExecuteDataView(sql,tableName);
			
			if(dv.Count>0)
			{
				maxNo=int.Parse(dv[0][0].ToString());
			}
			if(dv!=null)
			{
				dv.Dispose();
			}
			DiposeConnection(dbCon);

			return maxNo;
		}
		public object GetFirstValue(string commandText)
		{
			SqlConnection dbCon=(SqlConnection) GetConnection();	
			SqlCommand sqlCmd = (SqlCommand) GetCommand(dbCon,commandText);

			object obj=null;
			// Gives the first column of the first row, null when no rows come back, and
			// DBNull.Value when that cell is NULL.
			obj=sqlCmd.ExecuteScalar();
			DiposeConnection(dbCon);
			return obj;
		}

		#endregion
		#region 开始一个事务
		public bool BeginTransaction()
		{
			// Fills the three shared fields with an open connection and a command bound to a new
			// transaction; it always returns true, and a second call overwrites them.
			sqlCon=(SqlConnection) GetConnection();
			sqlCmd = (SqlCommand) GetCommand(sqlCon);
			sqlTransaction=sqlCon.BeginTransaction();
			sqlCmd.Transaction=sqlTransaction;//启动事务处理

			return true;
		}
		/// <summary>
		/// 事务回滚
		/// </summary>
		public void RollBackTransaction()
		{
			// BeginTransaction must run first, because sqlTransaction is null before that; the
			// shared connection is closed and disposed afterwards.
			sqlTransaction.Rollback();
			DiposeConnection(sqlCon);
		}
		/// <summary>
		/// 提交事务
		/// </summary>
		public void CommitTransaction()
		{
			// Commits and then closes the shared connection, so further transactional statements
			// need a new BeginTransaction.
			sqlTransaction.Commit();
			DiposeConnection(sqlCon);
		}
		#endregion
		#region 无返回的执行语句
		/// <summary> 
    /// 執行非查询屬性 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param> 
    public void ExecuteNonQueryUseTrans(string commandText)
    { 
			// Uses the shared command so that the statement runs inside the transaction opened by
			// BeginTransaction.
			sqlCmd.CommandText=(string) commandText;
			sqlCmd.ExecuteNonQuery();
		}
		/// <summary> 
    /// 執行非查询屬性 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param>
    public void ExecuteNonQueryUseTrans(string[] commandText)
    { 
			int i=0;

			// Nothing is caught here: a failing statement ends the loop and leaves the transaction
			// open for the caller to commit or roll back.
			for(i=0;i<commandText.Length;i++)
			{
				sqlCmd.CommandText=(string) commandText[i];
				sqlCmd.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
