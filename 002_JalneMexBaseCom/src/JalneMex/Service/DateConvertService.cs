/*
 * Reformats a parseable date-time string with a .NET format string. Unparseable input, including
 * null, is returned unchanged.
 */
using System;

namespace JalneMex.Service
{
	/// <summary>
	/// 按指定格式显示日期时间,不是日期时原样返回
	/// </summary>
	public static class DateConvertService
	{
		public static string DateTimeConvert(string value,string dateFormat)
		{
			DateTime date;
			if(!DateTime.TryParse(value,out date))
				return value;
			return date.ToString(dateFormat);
		}

		public static string DateTimeConvert(string value,string dateFormat,string timeFormat)
		{
			// For example, "yyyy-MM-dd" and "HH:mm" become the single format "yyyy-MM-dd HH:mm".
			return DateTimeConvert(value,dateFormat+" "+timeFormat);
		}
	}
}
