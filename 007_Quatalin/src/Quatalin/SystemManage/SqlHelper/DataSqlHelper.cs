/*
 * Lazily builds one shared SQL Server data helper whose connection string is the first MSqlDSN app
 * setting, and returns that same helper on every later call.
 */
using System.Configuration;
using JalneMex.Data;

namespace Quatalin.SystemManage.SqlHelper
{
	/// <summary>
	/// DataSqlHelper 的摘要说明。
	/// </summary>
	public class DataSqlHelper
	{
		private DataSqlHelper()
		{}

		private static IDataHelper instance=null;
		public static IDataHelper Instance
		{
			get
			{
				if(instance==null)
				{
					instance=DataHelperFactory.CreateDataHelper(DataHelperPropery.MSSQLServer);
					instance.ConnnectString = ConfigurationSettings.AppSettings.GetValues("MSqlDSN")[0].ToString();
				}
				return instance;
			}
		}
	}
}
