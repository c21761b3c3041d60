// Stand-in written for this project for the SQL-DMO library (namespace SQLDMO); not the original.
// A result set read by 1-based row and column numbers.
namespace SQLDMO
{
	using System;
	using System.Data;

	public class QueryResults
	{
		private DataTable table;

		public QueryResults(DataTable table)
		{
			this.table = table;
		}

		public int Rows
		{
			get { return table.Rows.Count; }
		}

		public int Columns
		{
			get { return table.Columns.Count; }
		}

		public string get_ColumnName(int column)
		{
			return table.Columns[column - 1].ColumnName;
		}

		public string GetColumnString(int row, int column)
		{
			return table.Rows[row - 1][column - 1].ToString();
		}

		public int GetColumnLong(int row, int column)
		{
			return Convert.ToInt32(table.Rows[row - 1][column - 1]);
		}
	}
}
