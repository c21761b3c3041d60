/*
 * A control bound to one database field, with its text and value as strings.
 * CommonService.PromiteSql reads ControlText from such controls to scan input for listed words.
 */
namespace JalneMex
{
	/// <summary>
	/// 与数据库字段绑定的控件接口
	/// </summary>
	public interface IEzControl
	{
		string ControlText
		{
			get;
			set;
		}
		string ControlValue
		{
			get;
			set;
		}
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
		object ColumnValue
		{
			get;
			set;
		}
		bool ColumnIsShow
		{
			get;
			set;
		}
		bool ControlReadOnly
		{
			get;
			set;
		}
		void ClearValue();
	}
}
