/*
 * A single CommonService, created on first access to Instance, offers site helpers. It truncates
 * text by display width, reads the upload image limit, scans a SystemPanel's inputs for words
 * listed in HR_OperateInfor, counts records, and truncates HTML while closing the tags it cut
 * through. Its database calls go through DataSqlHelper.Instance.ExecuteDataView and read only the
 * first row and first column of the result.
 */
using System.Data;
using System.Web.UI;
using JalneMex;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;


namespace SystemControls.SqlHelper
{
	/// <summary>
	/// CommonService 的摘要说明。
	/// 网站常用的服务:截取字符串,上传图片大小,敏感字符检查,记录数
	/// </summary>
	public class CommonService
	{
		private CommonService()
		{}
		/// <summary>
		/// The private constructor leaves Instance as the only way to get the object.
		/// </summary>
		private static CommonService instance=null;
		public static CommonService Instance
		{
			get
			{
				if(instance==null)  
				{
					instance=new CommonService();
				}
				return instance;
			}
		}

		/// <summary>
		/// 截取字符串:汉字算两个字符,超过长度时截断并加"..."
		/// </summary>
		/// <param name="text">要截取的字符串</param>
		/// <param name="length">最多显示的长度</param>
		/// <returns></returns>
		public string GetSubString(string text,int length)
		{
			if(text==null)
				return "";
			int width=0;
			for(int i=0;i<text.Length;i++)
			{
				// Characters above 255 count as width 2 and all others as 1. With length 5, "ab中文"
				// passes 5 at 文 and returns "ab中...", so the suffix is added beyond the limit.
				width=width+(text[i]>255?2:1);
				if(width>length)
				{
					return text.Substring(0,i)+"...";
				}
			}
			return text;
		}

		/// <summary>
		/// 获得上传图片的大小(字节)
		/// </summary>
		/// <returns></returns>
		public int GetUploadImageSize()
		{
			string sql="select ImageSize from HR_UploadInfor";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_UploadInfor");
			// No row or an empty ImageSize gives 0, and a non-numeric value makes int.Parse throw.
			if(dv.Count>0 && dv[0][0].ToString()!="")
			{
				return int.Parse(dv[0][0].ToString());
			}
			else
				return 0;
		}

		/// <summary>
		/// 检查容器中各控件的输入是否含有敏感字符(HR_OperateInfor.SqlHidden,以"|"分隔)
		/// </summary>
		/// <param name="panel">要保存的容器</param>
		/// <returns>含有敏感字符时返回true</returns>
		public bool PromiteSql(SystemPanel panel)
		{
			string sql="select SqlHidden from HR_OperateInfor";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_OperateInfor");
			// No row or an empty word list means no input is reported.
			if(dv.Count==0 || dv[0][0].ToString()=="")
				return false;
			// Words are lowercased and matched as substrings of each lowercased ControlText. Only
			// the panel's direct child controls are scanned, and the first hit returns true.
			string[] words=dv[0][0].ToString().ToLower().Split('|');
			foreach(Control control in panel.Controls)
			{
				if(control is IEzControl && ((IEzControl)control).ControlText!=null)
				{
					string text=((IEzControl)control).ControlText.ToLower();
					for(int i=0;i<words.Length;i++)
					{
						if(text.IndexOf(words[i])>=0)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 取得表中符合条件的记录数
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="condition">条件,如 where Id=1</param>
		/// <returns>记录数</returns>
		public int GetNum(string tableName,string condition)
		{
			// The condition is appended as raw SQL text, so GetNum("T", "where Id=1") runs select
			// count(*) from T where Id=1.
			string sql="select count(*) from "+tableName+" "+condition;
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,tableName);
			if(dv.Count>0)
			{
				return int.Parse(dv[0][0].ToString());
			}
			else
				return 0;
		}

        /// <summary>
        /// HTML截取字符串
        /// </summary>
        /// <param name="param">传入要截取的字符串，如果字符串中含有html语法，则按html处理</param>
        /// <param name="length">要截取的长度</param>
        /// <param name="end">指定末尾后缀</param>
        /// <returns></returns>
        public string subStringHTML(string param, int length, string end)
        {
            string pattern = null;
            System.Text.RegularExpressions.MatchCollection m = null;
            int t = 0;
            int i = 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool b = false;//不含html
            bool bhtml = false;
            // A null param throws here.
            char[] ch = param.ToCharArray();
            // Only text outside tags and entities is counted. t rises by 1 per visible character,
            // plus 1 when the system's default encoding needs several bytes for it. A '>' closing
            // a tag subtracts 1, which cancels the increment it then receives once b is cleared.
            // An entity such as &amp; counts once, at its ';'.
            for (i = 0; i < ch.Length; i++)
            {
                char c = ch[i];
                if (c == '<')
                {
                    b = true;
                }
                else if (c == '&')
                {
                    bhtml = true;
                }
                else if (c == '>' && b == true)
                {
                    t = t - 1;
                    b = false;
                }
                else if (c == ';' && bhtml == true)
                {
                    bhtml = false;
                }

                if (b == false && bhtml == false)
                {
                    t = t + 1;
                    if (System.Text.Encoding.Default.GetBytes(c.ToString()).Length > 1)
                    {
                        t = t + 1;
                    }
                }
                sb.Append(c);

                // The loop stops after the character that reaches length, and end is appended
                // whether or not anything was cut.
                if (t >= length)
                {
                    break;
                }
            }
            sb.Append(end);
            // Removes the text after each tag, then void tags such as br and img, then complete
            // <x>...</x> pairs, so only opening tags left unclosed by the cut remain. For example,
            // "<b>ab..." reduces to "<b>", and the loop below turns the result into
            // "<b>ab...</b>".
            string tagval = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(sb.ToString(), "(>)[^<>]*(<?)", "$1$2", System.Text.RegularExpressions.RegexOptions.IgnoreCase), @"</?(area|base|basefont|body|br|col|colgroup|dd|dt|frame|head|hr|html|img|input|isindex|li|link|meta|option|p|param|tbody|td|tfoot|th|thead|tr)[^<>]*/?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase), @"<([a-zA-Z]+)[^<>]*>(.*?)</\1>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            pattern = @"<([a-zA-Z]+)[^<>]*>";
            m = System.Text.RegularExpressions.Regex.Matches(tagval, pattern);
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            foreach (System.Text.RegularExpressions.Match ma in m)
            {
                al.Add(ma.Result("$1"));
            }
            // Closing tags are appended in reverse order of opening, so nested tags close
            // innermost first.
            for (i = al.Count - 1; i >= 0; i = i - 1)
            {
                sb.Append("</");
                sb.Append(al[i]);
                sb.Append(">");
            }

            return sb.ToString();
        }
	}
}
