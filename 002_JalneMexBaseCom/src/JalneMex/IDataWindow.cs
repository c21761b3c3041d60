/*
 * A data window's table name and its primary keys, held in an untyped ArrayList.
 */
using System.Collections;

namespace JalneMex
{
	/// <summary>
	/// 数据窗口接口:对应的表名和主键
	/// </summary>
	public interface IDataWindow
	{
		string TableName
		{
			get;
			set;
		}
		ArrayList PrimaryKeys
		{
			get;
			set;
		}
	}
}
