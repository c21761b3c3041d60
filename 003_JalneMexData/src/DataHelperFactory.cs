/*
 * Picks an IDataHelper implementation for a provider value and falls back to SqlDataHelper for any
 * value outside the enum. The parameterless overload switches on the static dataType, which holds
 * its default, MSSQLServer, unless it is changed. A returned helper still needs ConnnectString set
 * before any query.
 */
namespace JalneMex.Data
{
	public enum DataHelperPropery
	{
		MSSQLServer,Oracle,OleDb
	}

	public sealed class DataHelperFactory
	{
		private static DataHelperPropery dataType;
		private static DataHelperPropery DataType
		{
			get{return dataType;}
			set{dataType=value;}
		}
		public DataHelperFactory()
		{
		}
		public static IDataHelper CreateDataHelper(DataHelperPropery pp)
		{
			switch(pp)
			{
				case DataHelperPropery.MSSQLServer:
					return new SqlDataHelper();
				case DataHelperPropery.Oracle:
					return new OracelDataHelper();
				case DataHelperPropery.OleDb:
					return new OleDbDataHelper();
				default:
					return new SqlDataHelper();
			}
		}
		public static IDataHelper CreateDataHelper()
		{
			switch(dataType)
			{
				case DataHelperPropery.MSSQLServer:
					return new SqlDataHelper();
				case DataHelperPropery.Oracle:
					return new OracelDataHelper();
				case DataHelperPropery.OleDb:
					return new OleDbDataHelper();
				default:
					return new SqlDataHelper();
			}
		}
	}
}
