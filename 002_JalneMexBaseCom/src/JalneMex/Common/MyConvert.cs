/*
 * Turns a value into a string, giving an empty string for null and DBNull instead of throwing.
 */
using System;

namespace JalneMex.Common
{
	/// <summary>
	/// 类型转换:null和数据库空值转为空字符串
	/// </summary>
	public class MyConvert
	{
		public MyConvert()
		{
		}

		public string ToString(object value)
		{
			if(value==null || Convert.IsDBNull(value))
				return "";
			return value.ToString();
		}
	}
}
