/*
 * Stateless helpers for turning raw values into display or query text: quote doubling, HTML-style
 * encoding, default and date strings, percentages, zero padding and decimal rounding. Each method
 * works alone on its argument, with no shared state and no required call order. The Visual Basic
 * Strings functions used here count positions from 1, so the character loops run from 1 to Len
 * inclusive.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;


namespace DataAccess
{
	/// <summary>
	///ClientTest 的摘要说明。
	/// </summary>
	public class ClientTest
	{
		public ClientTest()
		{
		}

		/// <summary>
		/// Returns "" for a database null or all-blank input; otherwise copies the text one
		/// character at a time and doubles every single quote, the form a SQL text literal uses for
		/// an embedded quote, so O'Neil becomes O''Neil.
		/// </summary>
		public Object replace_word(Object str)
		{
			int i;
			string strNew;
			if(Information.IsDBNull(str)|Strings.Trim(Convert.ToString(str))=="")
			{
				return "";
			}

			strNew="";
			string get_university;
			for(i=1;i<=Strings.Len(str);i++)
			{
				get_university=Strings.Mid(Convert.ToString(str),i,1);
				if(get_university=="'")
				{
					strNew=strNew+"''";
				}
				else
				{
					strNew=strNew+Strings.Mid(Convert.ToString(str),i,1);
				}
			}
			return strNew;
		}

		/// <summary>
		/// Builds a new string so each &amp; in the input is escaped exactly once and the generated
		/// entities are never re-scanned; \r becomes &lt;br&gt; while \n passes through unchanged.
		/// </summary>
		public Object htmlencode2(string str)
		{
			int i;
			string char_Renamed;
			string data_time;
			data_time="";
			for(i = 1; i <= Strings.Len(str); i++)
			{
				char_Renamed=Strings.Mid(str,Convert.ToInt32(i),1);
				if(char_Renamed=="<")
				{
					data_time=data_time+"&lt;";
				}
				else if(char_Renamed==">")
				{
					data_time=data_time+"&gt;";
				}
				else if(char_Renamed=="\r")
				{
					data_time=data_time+"<br>";
				}
				else if(char_Renamed=="\"")
				{
					data_time=data_time+"&quot;";
				}
				else if(char_Renamed=="&")
				{
					data_time=data_time+"&amp;";
				}
				else if(char_Renamed==" ")
				{
					// A space that is the first or last character, or that sits next to another
					// space or tab, becomes &nbsp; so runs survive HTML whitespace collapsing; for
					// "a  b" both spaces at positions 2 and 3 become &nbsp;, while the single
					// space in "a b" stays plain.
					if(Convert.ToInt32(i)+1<=Convert.ToInt32(Strings.Len(str))&&Convert.ToInt32(i)-1>0)
					{
						if(Strings.Mid(str,Convert.ToInt32(i)+1,1)==" "|Strings.Mid(str,Convert.ToInt32(i)+1,1)=="\t"|Strings.Mid(str,Convert.ToInt32(i)-1,1)==" "|Strings.Mid(str,Convert.ToInt32(i)-1,1)=="\t")
						{
							data_time=data_time+"&nbsp;";
						}
						else
						{
							data_time=data_time+" ";
						}
					}
					else
					{
						data_time=data_time+"&nbsp;";
					}
				}
				else if(char_Renamed=="\t")
				{
					// Each tab expands to four plain spaces, so a space beside a tab is still
					// emitted as &nbsp; by the branch above.
					data_time=data_time+"    ";
				}
				else
				{
					data_time=data_time+Strings.Mid(str,Convert.ToInt32(i),1);
				}
			}
			return data_time;
		}

		/// <summary>
		/// Both comparisons are evaluated, which is harmless because string == accepts null.
		/// </summary>
		public string replace_zero(string ls_source)
		{
			if(ls_source=="" | ls_source==null)
				return "0";
			else
				return ls_source;
	
		}

		/// <summary>
		/// Parses with Convert.ToDateTime under the current culture and returns year-month-day text
		/// with month and day padded to two digits, so month 3 becomes "03"; any date in year 1900
		/// is treated as blank and yields "".
		/// </summary>
		public string change_date(string ls_source)
		{
			string ls_month,ls_day,ls_year;
			string ls_ret="";

			ls_month="";
			ls_day="";
			ls_year="";
			if(ls_source==null | ls_source=="")
				return "";

			if(Convert.ToDateTime(ls_source).Year.ToString()=="1900")
				return "";

			ls_year=Convert.ToDateTime(ls_source).Year.ToString();
			ls_month=Convert.ToDateTime(ls_source).Month.ToString();
			ls_day=Convert.ToDateTime(ls_source).Day.ToString();

			if(Int32.Parse(ls_month)<10)
				ls_month="0" + ls_month;
			if(Int32.Parse(ls_day)<10)
				ls_day="0" + ls_day;
			
			string[] lsna_source;
			lsna_source=new string[]{ls_year,"-",ls_month,"-",ls_day};
			ls_ret=string.Concat(lsna_source);
												
			return ls_ret;
		}

        //转化系数串
        public string change_bili(double ldb_bili)
        {
            // Zero or negative ratios give ""; otherwise the ratio is scaled to a percentage, so
            // 0.25 gives "25%".
            string ls_bili = "";
            if (ldb_bili <= 0)
                ls_bili = "";
            else
                ls_bili = Convert.ToString(ldb_bili * 100) + "%";
            return ls_bili;
        }

		/// <summary>
		/// Left-pads ls_source with zeros up to the length of ls_format (only its length is used):
		/// "42" with "0000" gives "0042"; text already as long as the format is returned unchanged,
		/// and null or empty source gives "".
		/// </summary>
		public string format_string(string ls_source,string ls_format)
		{
			int i;
			string ls_ret="";
			i=0;

			if(ls_source==null | ls_source=="")
				ls_ret="";
			else
			{
				if(ls_source.Length<ls_format.Length)
				{
                    for (i = 1; i <= ls_format.Length - ls_source.Length; i++)
					{
						ls_ret = ls_ret + "0";
					}
					ls_ret = ls_ret + ls_source;
				}
				else
				{
					ls_ret=ls_source;
				}
			}

            return ls_ret;
		}


		/// <summary>
		/// Rounds to intI decimals, half away from zero, by editing the decimal text: 2.346 with
		/// intI 2 splits into "2" and "346", keeps "34", sees next digit 6 &gt;= 5, so intJ becomes
		/// 100 and the result is 2.34 + 0.01 = 2.35; for -2.346 the step is -0.01, giving -2.35.
		/// </summary>
		public double FormatData(double dbParm,int intI)
		{
			double intRound;
			int intMoveByte,intJ;
			string stSmall,stNumber,stNumberss;
			
			intRound = 0;
			intMoveByte = 0;
			intJ = 1;
			
			stNumber = dbParm.ToString();
			if(stNumber.IndexOf(".") > 0 )
			{
				string[] arrNumber;
				arrNumber = stNumber.Split('.');
				if (arrNumber.Length > 1)
				{
					if (arrNumber[1].Length > intI )
					{
						stSmall = arrNumber[1].Substring(0,intI);
						stNumberss = arrNumber[1].Substring(intI,arrNumber[1].Length - intI);
						stNumberss = stNumberss.Substring(0,1);
						if (int.Parse(stNumberss) >= 5)
						{
							for (intMoveByte = 1; intMoveByte <= intI; intMoveByte++)
								intJ = intJ * 10;
							intRound = double.Parse(arrNumber[0] + "." + stSmall) + (dbParm < 0 ? -1d : 1d)/intJ;
						} 
						else
						{
							intRound = double.Parse(arrNumber[0] + "." + stSmall);
						}
					} 
					else 
					{
						// Fewer fractional digits than intI need no rounding, so the value is
						// rebuilt as it was.
						intRound = double.Parse(arrNumber[0] + "." + arrNumber[1]);
					}
				} 
				
			} 
			else 
			{
				intRound = dbParm;
			}

			return intRound;
		}
	}
}
