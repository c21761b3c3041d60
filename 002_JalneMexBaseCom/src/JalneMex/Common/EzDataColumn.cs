/*
 * A DataColumn subclass that adds a primary-key flag, false by default, and a JalneMex DataType,
 * StringType by default.
 */
using System.Data;

namespace JalneMex.Common
{
	/// <summary>
	/// 带主键标记和字段类型的数据列
	/// </summary>
	public class EzDataColumn : DataColumn
	{
		private bool primaryKey=false;
		private JalneMex.DataType columnType=JalneMex.DataType.StringType;

		public EzDataColumn()
		{
		}

		public bool PrimaryKey
		{
			get{return primaryKey;}
			set{primaryKey=value;}
		}

		public JalneMex.DataType ColumnType
		{
			get{return columnType;}
			set{columnType=value;}
		}
	}
}
