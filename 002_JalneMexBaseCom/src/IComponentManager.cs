using System.Data;

namespace JalneMex.BaseCom
{
	/// <summary>
	/// Manager에 대한 역할을 정의
	/// </summary>
	public interface IComponentManager
	{
		/// <summary>
		/// Each write returns an int; the default manager always returns 0 for all of them.
		/// </summary>
		int  SaveData(DataRow dr);
		int  UpdateData(DataRow dr,DataRow oldDr);
		int  DeleteData(DataRow dr);
		DataView  SelectDataFromCondition(string condition);
	}
}
