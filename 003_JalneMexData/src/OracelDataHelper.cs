/*
 * Runs the IDataHelper operations through the System.Data.Odbc classes, using the same pattern as
 * the other helpers. Most query methods open a new connection from connectString through
 * GetConnection, build a text command and an adapter, fill a DataSet or execute, and then close
 * the connection. The transactional methods share one connection, command and transaction through
 * fields: BeginTransaction opens them, ExecuteNonQueryUseTrans runs statements in them, and
 * CommitTransaction or RollBackTransaction ends the transaction and closes the connection. The
 * reader from ExecuteDataReader keeps its connection open until the reader is closed.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace JalneMex.Data
{
	public class OracelDataHelper:IDataHelper
	{
		/// <summary>
		/// Assigned only through the write-only ConnnectString property and read by GetConnection,
		/// so it must be set before any other call.
		/// </summary>
		private string connectString;

		/// <summary>
		/// This field has the same name as its type; inside this class the bare name
		/// OdbcTransaction in an expression refers to the field.
		/// </summary>
		private OdbcTransaction OdbcTransaction;
		private OdbcConnection sqlCon;
		private OdbcCommand sqlCmd; 

		public OracelDataHelper()
		{
			
		}

		#region 属性


		public string ConnnectString
		{
			set{connectString=value;}
		}

		#endregion

		#region IDataHelper 成员

		/// <summary>
		/// Opens the new connection before returning it, so each caller owns an open connection and
		/// must close it.
		/// </summary>
		public IDbConnection GetConnection()
		{
			OdbcConnection dbConnection=new OdbcConnection();
			dbConnection.ConnectionString=connectString;
			dbConnection.Open();
			return dbConnection;
		}
		/// <summary> 
    /// 关闭给定的数据库连接。这是对应用程序隐藏实施详细信息的一种方法。 
    /// </summary> 
    /// <param name="dbCon">连接</param> 
    public void DiposeConnection(IDbConnection dbCon) 
    { 
			// Closes only an open connection and leaves a closed one unchanged; nulling dbCon
			// affects just this parameter.
			if(dbCon!=null)
			{
				if(dbCon.State==System.Data.ConnectionState.Open) 
				{
					dbCon.Close();
				}
				dbCon = null; 
			}
    }
		/// <summary>
		/// The cast to OdbcConnection makes a connection from another provider throw
		/// InvalidCastException; overloads without a CommandType default to CommandType.Text.
		/// </summary>
		public IDbCommand GetCommand(IDbConnection dbCon)
		{
			OdbcCommand dbCommand=new OdbcCommand();
			dbCommand.CommandType=CommandType.Text;
			dbCommand.Connection=(OdbcConnection)dbCon;
			return dbCommand;
		}
		public IDbCommand GetCommand(IDbConnection dbCon,CommandType commandType)
		{
			OdbcCommand dbCommand=new OdbcCommand();
			dbCommand.CommandType=commandType;
			dbCommand.Connection=(OdbcConnection)dbCon;
			return dbCommand;
		}
		/// <summary> 
    /// 获取IDbDataAdapter对象 
    /// </summary> 
    /// <param name="dbCmd">数据库操作命令IDbCommand</param> 
    /// <returns>数据适配器IDbDataAdapter</returns> 
    public IDbDataAdapter GetDataAdapter(IDbCommand dbCmd) 
    { 
			OdbcDataAdapter sqlDataAdapter = new OdbcDataAdapter(); 
			// The adapter runs this command as its SelectCommand on the connection the command
			// already holds.
			sqlDataAdapter.SelectCommand = (OdbcCommand)dbCmd; 
			return sqlDataAdapter; 
		}
		public IDbCommand GetCommand(IDbConnection dbCon,CommandType commandType,string commandText)
		{
			OdbcCommand dbCommand=new OdbcCommand();
			dbCommand.CommandType=commandType;
			dbCommand.Connection=(OdbcConnection)dbCon;
			dbCommand.CommandText=commandText;
			return dbCommand;
		}
		public IDbCommand GetCommand(IDbConnection dbCon,string commandText)
		{
			OdbcCommand dbCommand=new OdbcCommand();
			dbCommand.CommandType=CommandType.Text;
			dbCommand.Connection=(OdbcConnection)dbCon;
			dbCommand.CommandText=commandText;
			return dbCommand;
		}
		public DataSet ExecuteDataSet(string commandText)
		{
			DataSet ds= new DataSet();
			OdbcConnection dbCon=(OdbcConnection) GetConnection();
			OdbcCommand sqlCmd=(OdbcCommand)GetCommand(dbCon,commandText);
      OdbcDataAdapter dbAdapter = (OdbcDataAdapter) GetDataAdapter(sqlCmd); 
			// Fill with no table name creates a table named "Table"; the filled DataSet is
			// disconnected, so it survives the close below.
			dbAdapter.Fill(ds);

			DiposeConnection(dbCon);
			return ds;
		}
		public DataSet ExecuteDataSet(string commandText,string tableName)
		{
			DataSet ds= new DataSet();
			OdbcConnection dbCon=(OdbcConnection)GetConnection();
			OdbcCommand sqlCmd=(OdbcCommand)GetCommand(dbCon,commandText);
			OdbcDataAdapter dbAdapter = (OdbcDataAdapter) GetDataAdapter(sqlCmd); 
			dbAdapter.Fill(ds,tableName);
			
			DiposeConnection(dbCon);
			return ds;
		}
		public DataView ExecuteDataView(string commandText)
		{
			DataView dv=new DataView();
			DataSet ds= new DataSet();
			OdbcConnection dbCon=(OdbcConnection)GetConnection();
			OdbcCommand sqlCmd=(OdbcCommand)GetCommand(dbCon,commandText);
			OdbcDataAdapter dbAdapter = (OdbcDataAdapter) GetDataAdapter(sqlCmd);
			dbAdapter.Fill(ds);	
			// A statement that returns no result set adds no table to ds, and this index then
			// throws.
			dv=ds.Tables[0].DefaultView;
			DiposeConnection(dbCon);
			
			return dv;
		}
		public DataView ExecuteDataView(string commandText,string tableName)
		{
			DataView dv=new DataView();
			DataSet ds= new DataSet();
			OdbcConnection dbCon=(OdbcConnection)GetConnection();
			OdbcCommand sqlCmd=(OdbcCommand)GetCommand(dbCon,commandText);
			OdbcDataAdapter dbAdapter = (OdbcDataAdapter) GetDataAdapter(sqlCmd);
			dbAdapter.Fill(ds,tableName);	
			// The table is found by the name given to Fill, which exists only when commandText
			// returns a result set.
			dv=ds.Tables[tableName].DefaultView;
			DiposeConnection(dbCon);
			
			return dv;
		}
		/// <summary> 
    /// 檢索(从数据库中)并返回给定 SQL 語句的讀取器。 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param> 
    /// <returns>數據閱讀器IDataReader</returns> 
    public IDataReader ExecuteDataReader(string commandText) 
    { 
			OdbcConnection dbCon=(OdbcConnection) GetConnection();
			OdbcCommand sqlCmd =(OdbcCommand) GetCommand(dbCon,commandText);
			// With CommandBehavior.CloseConnection, closing the returned reader also closes dbCon,
			// so the caller must close the reader.
			OdbcDataReader sqlReader=sqlCmd.ExecuteReader(CommandBehavior.CloseConnection); 

			return sqlReader; 
		}
		/// <summary> 
    /// 執行非查询屬性 
    /// </summary> 
    /// <param name="commandText">SQL 語句</param> 
    public void ExecuteNonQuery(string commandText)
    { 
			OdbcConnection dbCon=(OdbcConnection) GetConnection();
			OdbcCommand sqlCmd = (OdbcCommand) GetCommand(dbCon,commandText);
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
			OdbcConnection dbCon=(OdbcConnection) GetConnection();

			OdbcCommand sqlCmd = (OdbcCommand) GetCommand(dbCon);

			// All statements share one command and one transaction: either every statement
			// commits, or a failure rolls all of them back and a new Exception carrying the
			// original's ToString is thrown.
			OdbcTransaction cTran=dbCon.BeginTransaction(); //启动事务处理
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
			OdbcConnection dbCon=(OdbcConnection) GetConnection();
			
			OdbcCommand sqlCmd = (OdbcCommand) GetCommand(dbCon);

			DataView dv=null;
			string sql="";
			// Unlike the other helpers, there is no outer NULL check: with no rows Max yields
			// NULL, its string form is empty, and int.Parse below throws FormatException. Values
			// 4, NULL, 9 give 9.
			sql="select Max(IsNull("+columnName+", 0)) from "+tableName;
			// ExecuteDataView opens and closes its own connection for this query.
			dv=ExecuteDataView(sql,tableName);
			
			if(dv.Count>0)
			{
				// int.Parse accepts only an integer string, so a maximum such as 2.5 throws
				// FormatException.
				maxNo=int.Parse(dv[0][0].ToString());
			}
			DiposeConnection(dbCon);

			return maxNo;
		}
		public int GetMaxNo(string columnName,string tableName,string condition)
		{
			int maxNo=0;
			OdbcConnection dbCon=(OdbcConnection) GetConnection();
			
			OdbcCommand sqlCmd = (OdbcCommand) GetCommand(dbCon);

			DataView dv=null;
			string sql="";
			// condition is pasted after "where" as raw SQL text, so only matching rows count
			// toward Max.
			sql="select Max(IsNull("+columnName+", 0)) from "+tableName+" where "+condition;
			dv=ExecuteDataView(sql,tableName);
			
			if(dv.Count>0)
			{
				maxNo=int.Parse(dv[0][0].ToString());
			}
			DiposeConnection(dbCon);

			return maxNo;
		}
		public object GetFirstValue(string commandText)
		{
			OdbcConnection dbCon=(OdbcConnection) GetConnection();	
			OdbcCommand sqlCmd = (OdbcCommand) GetCommand(dbCon,commandText);

			object obj=null;
			// Returns the first column of the first row, null for no rows, and DBNull.Value for a
			// NULL cell.
			obj=sqlCmd.ExecuteScalar();
			DiposeConnection(dbCon);
			return obj;
		}

		#endregion

		#region 开始一个事务
		public bool BeginTransaction()
		{
			// Stores an open connection and a command bound to a new transaction in the fields; it
			// always returns true, and calling it again overwrites the fields.
			sqlCon=(OdbcConnection) GetConnection();
			sqlCmd = (OdbcCommand) GetCommand(sqlCon);
			OdbcTransaction=sqlCon.BeginTransaction();
			sqlCmd.Transaction=OdbcTransaction;//启动事务处理

			return true;
		}
		/// <summary>
		/// 事务回滚
		/// </summary>
		public void RollBackTransaction()
		{
			// BeginTransaction must run first, since the transaction field is null before that;
			// the shared connection is closed afterwards.
			OdbcTransaction.Rollback();
			DiposeConnection(sqlCon);
		}
		/// <summary>
		/// 提交事务
		/// </summary>
		public void CommitTransaction()
		{
			// Commits, then closes the shared connection; another BeginTransaction is needed
			// before more transactional statements.
			OdbcTransaction.Commit();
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
			// Runs on the shared command, so the statement takes part in the transaction opened by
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

			// A failing statement ends the loop with the exception and leaves the transaction open
			// for the caller to roll back.
			for(i=0;i<commandText.Length;i++)
			{
				sqlCmd.CommandText=(string) commandText[i];
				sqlCmd.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
