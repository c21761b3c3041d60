/*
 * Forwards formatting and checking calls to one clientcheck instance created with each
 * JudgeFunction, adding only null handling and exception handling around change_date.
 */
using nordemex.clientcheck;

namespace JalneMex.Service
{
	/// <summary>
	/// 常用的格式化和检查函数,规则与nordemex.clientcheck相同
	/// </summary>
	public class JudgeFunction
	{
		private clientcheck check=new clientcheck();

		public JudgeFunction()
		{
		}

		/// <summary>
		/// 作用:日期格式化为YYYY-MM-DD,不是日期或为1900年时返回空字符串
		/// </summary>
		public string FormatDate(object value)
		{
			try
			{
				// Null is passed on as null rather than calling ToString on it. A FormatException
				// from change_date becomes an empty string, while any other exception propagates
				// to the caller.
				return check.change_date(value==null?null:value.ToString());
			}
			catch(System.FormatException)
			{
				return "";
			}
		}

		/// <summary>
		/// 作用:按格式字符串的长度在前面补0,如FormatString("1","00")为"01"
		/// </summary>
		public string FormatString(string value,string format)
		{
			return check.format_string(value,format);
		}

		/// <summary>
		/// 作用:替换单引号,用于Sql语句
		/// </summary>
		public string ReplaceChar(string value)
		{
			return check.replace_char(value);
		}

		/// <summary>
		/// 作用:替换HTML特殊字符
		/// </summary>
		public string ReplaceHtmlEncode(string value)
		{
			return check.server_htmlencode2(value);
		}

		/// <summary>
		/// 作用:检查是否全为数字
		/// </summary>
		public bool CheckNumber(string value)
		{
			return check.check_number(value);
		}
	}
}
