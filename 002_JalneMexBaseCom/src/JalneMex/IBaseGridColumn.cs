/*
 * A grid column bound to a database field: its name, DataType and visibility.
 */
namespace JalneMex
{
	/// <summary>
	/// 与数据库字段绑定的表格列接口
	/// </summary>
	public interface IBaseGridColumn
	{
		string ColumnName
		{
			get;
			set;
		}
		DataType ColumnType
		{
			get;
			set;
		}
		bool ColumnIsShow
		{
			get;
			set;
		}
	}
}
