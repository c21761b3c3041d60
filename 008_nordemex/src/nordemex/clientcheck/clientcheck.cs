/*
 * Provides stateless string checks and conversions: a digits-only test that the phone, postcode
 * and ID-number checks build on, an e-mail shape test, quote doubling for SQL text, HTML escaping,
 * null and empty substitutions, a type-convertibility test, date reformatting, rounding done on
 * the number's text, and zero padding. No fields are kept, so each method's result depends only on
 * its arguments and instances can be created freely. change_date and ChangeStrToDate share a
 * convention: a year-1900 date stands for an empty value.
 */
using System;
using System.Data.SqlClient;


namespace nordemex.clientcheck
{
	public class clientcheck
	{
		public clientcheck()
		{
		}
		#region 方法
		/// <summary>
		/// Each character is looked up in the ten-digit set, so signs, decimal points and spaces
		/// all fail. Null and empty input return false, which the callers below rely on before they
		/// read Length.
		/// </summary>
		public bool check_number(string str_source)
		{
			//检查源值是否是数字，是为TRUE，不是为FALSE
			int li_i,li_j;
			string ls_checknumber="1234567809";
			if(str_source == null || (str_source == "" )) return false ;
			li_j = str_source.Length;
			for(li_i = 0;li_i < li_j;li_i++)
				if(ls_checknumber.IndexOf(str_source.Substring(li_i,1),0,ls_checknumber.Length) < 0) return false;

			return true;
		}
		/// <summary>
		/// Accepts only digits, 11 to 13 of them, with no prefix or separators.
		/// </summary>
		public bool check_mobile(string str_source)
		{
			//检查源值是否符合手机号码格式，是为TRUE，不是为FALSE
			if(!check_number(str_source)) return false;
			if(str_source.Length < 11 || str_source.Length > 13) return false;
			return true;
		}
		public bool check_postcode(string str_source)
		{
			//检查源值是否符合邮政编码格式，是为TRUE，不是为FALSE
			if(!check_number(str_source)) return false;
			if(str_source.Length != 6) return false;
			return true;
		}
		/// <summary>
		/// Accepts 15 to 18 digits, so an ID whose last character is not a digit fails the digit
		/// check.
		/// </summary>
		public bool check_personcode(string str_source)
		{
			//检查源值是否符合身份证格式，是为TRUE，不是为FALSE
			if(!check_number(str_source)) return false;
			if(str_source.Length < 15 || str_source.Length > 18) return false;
			return true;
		}
		public bool check_email(string str_source)
		{
			//检查源值是否符合电子邮件格式，是为TRUE，不是为FALSE
			if(str_source == null || str_source.IndexOf(" ") >= 0) return false;
			int li_at = str_source.IndexOf("@");
			if(li_at < 1 || li_at != str_source.LastIndexOf("@")) return false;
			if(str_source.IndexOf(".",li_at) < li_at + 2 || str_source.EndsWith(".")) return false;
			return true;
		}
		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. it's
		/// becomes it''s. Null or empty input yields an empty string.
		/// </summary>
		public string replace_char(string str_source)
		{
			//将字符型变量中的单引号替换后返回
			int li_i,li_j;
			string ls_temp_c="";
			string ls_temp="";
			if(str_source == null || (str_source == "" )) return "";

			
			li_j = str_source.Length;
			for(li_i = 0;li_i < li_j;li_i++)
			{
				ls_temp_c = str_source.Substring(li_i,1);
				if(ls_temp_c == "'") ls_temp_c = "''";
				ls_temp += ls_temp_c;
			}
			return ls_temp;

		}

		/// <summary>
		/// Escapes one character at a time: '&lt;', '&gt;' and '"' become entities, each space
		/// becomes &amp;nbsp;, a tab becomes four plain spaces and a carriage return becomes
		/// &lt;br&gt;. Line feeds, '!', '=' and every other character pass through unchanged.
		/// </summary>
		public string server_htmlencode2(string str_source)
		{
			//可替换HTML特殊字符 

			int li_i,li_j;
			string ls_temp_c="";
			string ls_temp="";
			if(str_source == null || (str_source == "" )) return "";

			
			li_j = str_source.Length;
			for(li_i = 0;li_i < li_j;li_i++)
			{
				ls_temp_c = str_source.Substring(li_i,1);
				
				char char_temp = Char.Parse(ls_temp_c);
				switch (char_temp)
				{
					case (char)60:
						ls_temp_c = "&lt;";
						break;
					case (char)62:
						ls_temp_c = "&gt;";
						break;
					case  (char)34:
						ls_temp_c = "&quot;";
						break;
					case  (char)32:
						ls_temp_c = "&nbsp;";
						break;
					case  (char)9:
						ls_temp_c = "    ";
						break;
					case  (char)13:
						ls_temp_c = "<br>";
						break;
					case  (char)33:
						break;
					case  (char)61:
						break;
				}
		
				ls_temp += ls_temp_c;
			}
			return ls_temp;

		}
		public string replace_null(string str_source)
		{
			//将传入的null值替换为字符串
			if(str_source == null) str_source = "";
			return str_source;

		}

		/// <summary>
		/// Tries the Convert call for the named type and treats any exception as false. A type name
		/// that matches no case skips every conversion and returns true.
		/// </summary>
		public bool check_datatype(  string ls_parm, string ls_leixing)
		{
            

			try
			{
				switch (ls_leixing)
				{
					case "datetime":
						System.Convert.ToDateTime(ls_parm);
						break;
					case "decimal":
						System.Convert.ToDecimal(ls_parm);
						break;
					case "double":
						System.Convert.ToDouble(ls_parm);
						break;
					case "int16":
						System.Convert.ToInt16(ls_parm);
						break;
					case "int32":
						System.Convert.ToInt32(ls_parm);
						break;
					case "int64":
						System.Convert.ToInt64(ls_parm);
						break;
				}
				return true;
			}
			//datatype为int,double,long,datetime时，
			//那么value可以做类型转换

			catch
			{
				return false;
				
			}

		
		}
		public string replace_zero(string ls_source)
		{
			if(ls_source=="" || ls_source == null) return "0";
			else return ls_source;
		
		}
		/// <summary>
		/// Parses the text with Convert.ToDateTime and rebuilds it with a zero-padded month and
		/// day, so month 3 and day 7 end in -03-07. Null input, text that is empty once &amp;nbsp;
		/// is removed, and any year-1900 date all return "", matching the 1900-1-1 value
		/// ChangeStrToDate stores for empty input.
		/// </summary>
		public string change_date(string ls_source)
		{
			//将YYYY/MM/DD格式的日期变为YYYY-MM-DD
			string ls_year = "";
			string ls_month = "";
			string ls_day = "";
			if(ls_source == null || (ls_source.Replace("&nbsp;","")=="")) return "";
			else if(System.Convert.ToDateTime(ls_source).Year.ToString() == "1900") return "";
			else
			{
				ls_year = System.Convert.ToDateTime(ls_source).Year.ToString();
				ls_month = System.Convert.ToDateTime(ls_source).Month.ToString();
				ls_day = System.Convert.ToDateTime(ls_source).Day.ToString();
				if(int.Parse(ls_month)<10) ls_month = "0"+ls_month;
				if(int.Parse(ls_day)<10) ls_day="0"+ls_day;
				return ls_year+"-"+ls_month+"-"+ls_day;
			}



		}

		/// <summary>
		/// Rounds by cutting the number's ToString text at the '.' and checking the next digit. For
		/// 2.345 with two places, the fraction "345" is longer than 2, "2.34" is kept, the digit 5
		/// adds 0.01, and the result is 2.35. For -2.345 the step is subtracted instead, giving
		/// -2.35.
		/// </summary>
		public double double_round(double ldb_source, int li_format)
		{
			//实现double类型的变量保留li_format个小数位，超过位的变量做四舍五入
			double ldb_return = 0;
			string ls_res = "";
			string ls_temp ="";
			double ls_tt = 0;
			int i =0;
			ls_res = ldb_source.ToString();
			if(ls_res.IndexOf(".") < 0) ldb_return = double.Parse(ls_res);
			else if(ls_res.Substring(ls_res.IndexOf(".")+1,ls_res.Length-1-ls_res.IndexOf(".")).Length <= li_format)
				ldb_return = double.Parse(ls_res);
			else
			{
				if(li_format ==0)
				{
					// With zero places, the first fractional digit decides the result: 2.6 becomes
					// 2 + 1 = 3.
					if(double.Parse(ls_res.Substring(ls_res.IndexOf(".")+1,1))>=5)
					{
						ldb_return = double.Parse(ls_res.Substring(0,ls_res.IndexOf(".")))+(ldb_source < 0 ? -1 : 1);
					}
					else
						ldb_return = double.Parse(ls_res.Substring(0,ls_res.IndexOf(".")));
				}

				else
				{
					// Builds one unit in the last kept place as text, e.g. "0.01" for two places.
					ls_temp ="0.";
					for(i=0;i<li_format;i++)
					{
						if(i < (li_format-1))
						{
							ls_temp = ls_temp+"0";
						}
						else 
							ls_temp = ls_temp+"1";
					}


					ls_tt = double.Parse(ls_temp);
					if(int.Parse(ls_res.Substring(ls_res.IndexOf(".")+li_format+1,1))>=5)
					{
						ldb_return = double.Parse(ls_res.Substring(0,ls_res.IndexOf(".")+li_format+1))+(ldb_source < 0 ? -ls_tt : ls_tt);
					}
					else
						ldb_return = double.Parse(ls_res.Substring(0,ls_res.IndexOf(".")+li_format+1));

				}
			}


			return ldb_return;
		}
		/// <summary>
		/// Multiplies by 100 and appends '%', so 0.25 gives "25%". Zero or negative input returns
		/// an empty string.
		/// </summary>
		public string change_bili(double ldb_bili)
		{
			//将double型变量变为比例字符串，如1.5变成150% 
			string ls_bili="";
			if(ldb_bili <= 0) ls_bili = "";
			else ls_bili = System.Convert.ToString(ldb_bili*100)+"%";
			
			return ls_bili;
		}

		public string format_string(string ls_source, string ls_format)
		{
			/*将输入字符串ls_source，根据格式字符串ls_format
			 * 前面添0后返回
			 * 格式如："000"，如果ls_source为"1" 就返回"001"
			 * 如果ls_source为"01" 就返回"001"
			 * 如果ls_source为"001" 就返回"001"
			 */
			string ls_return="";
			int li_i=0;
			if(ls_source == null || ls_source=="") ls_return="";
			else
			{
				// Only the length of ls_format matters. A source already at or above that length
				// comes back unchanged.
				if(ls_source.Length < ls_format.Length)
					for(li_i=0;li_i<ls_format.Length-ls_source.Length;li_i++)
						ls_return += "0";
				ls_return += ls_source;
			
			}
			return ls_return;

		}
		/// <summary>
		/// Null or empty input stores 1900-1-1 as a placeholder that change_date later shows as
		/// empty. Other text goes through DateTime.Parse, which throws if the text is not a date.
		/// </summary>
		public void ChangeStrToDate(string StrDate,ref DateTime DateReturn)
		{

			if(StrDate == "" || StrDate == null) DateReturn = System.DateTime.Parse("1900-1-1");
			else DateReturn = System.DateTime.Parse(StrDate);

		}
		#endregion
	}
}
