/*
 * Declares a data-access contract over ADO.NET interfaces: set ConnnectString, get an
 * IDbConnection, build IDbCommand objects on it and wrap one in an IDbDataAdapter, or pass command
 * text to Execute methods that return a DataSet, DataView, IDataReader or nothing. The transaction
 * members take no connection, so any transaction state must live in the implementation.
 */
using System.Data;

namespace JalneMex.Data
{
	public interface IDataHelper
	{
		string ConnnectString
		{
			// Write-only, so callers cannot read the string back through this interface.
			set;
		}

		IDbConnection GetConnection();

		void DiposeConnection(IDbConnection dbCon);

		IDbCommand GetCommand(IDbConnection dbCon);

		IDbCommand GetCommand(IDbConnection dbCon, string commandText);

		IDbCommand GetCommand(IDbConnection dbCon, CommandType commandType);

		IDbCommand GetCommand(IDbConnection dbCon, CommandType commandType, string commandText);

		IDbDataAdapter GetDataAdapter(IDbCommand dbCmd);

		DataSet ExecuteDataSet(string commandText);

		DataSet ExecuteDataSet(string commandText, string tableName);

		DataView ExecuteDataView(string commandText);

		DataView ExecuteDataView(string commandText, string tableName);

		IDataReader ExecuteDataReader(string commandText);

		void ExecuteNonQuery(string commandText);

		void ExecuteNonQuery(string[] commandText);

		int GetMaxNo(string columnName,string tableName);

		int GetMaxNo(string columnName,string tableName,string condition);

		object GetFirstValue(string commandText);

		bool  BeginTransaction();

		void  RollBackTransaction();

		void  CommitTransaction();

		void  ExecuteNonQueryUseTrans(string commandText);

		void  ExecuteNonQueryUseTrans(string[] commandText);

	}
}
