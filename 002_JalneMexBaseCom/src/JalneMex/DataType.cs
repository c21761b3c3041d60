/*
 * Database field types. Aliases share one value, so String, STR and AlphabetType all equal
 * StringType (0).
 */
namespace JalneMex
{
	/// <summary>
	/// 数据库字段类型;同一类型的几个名称取同一个值
	/// </summary>
	public enum DataType
	{
		StringType = 0,
		String = StringType,
		STRING = StringType,
		STR = StringType,
		AlphabetType = StringType,
		NumberType = 1,
		Number = NumberType,
		DateTimeType = 2,
		DateTime = DateTimeType,
		None = 3
	}
}
