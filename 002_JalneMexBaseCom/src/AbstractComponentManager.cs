/*
 * Implements IComponentManager with fixed results: the three DataRow operations each return 0, and
 * the condition query returns null, reading none of their arguments.
 */
namespace JalneMex.BaseCom
{
	/// <summary>
	/// 영속성 관계의 구현
	/// </summary>
	public class AbstractComponentManager:IComponentManager
	{
		public AbstractComponentManager()
		{
		}

		#region IComponentManager Implementor
		public int SaveData(System.Data.DataRow dr)
		{
			return 0;
		}
		public int UpdateData(System.Data.DataRow dr, System.Data.DataRow oldDr)
		{
			return 0;
		}
		public int DeleteData(System.Data.DataRow dr)
		{
			return 0;
		}
		/// <summary>
		/// The returned view is null, so callers must handle null.
		/// </summary>
		public System.Data.DataView SelectDataFromCondition(string condition)
		{
			return null;
		}

		#endregion
	}
}
