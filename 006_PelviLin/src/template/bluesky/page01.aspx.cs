using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelviLin.template.bluesky
{
    /// <summary>
    /// Page01 的摘要说明。
    /// </summary>
    public class Page01 : Quatalin.SystemManage.FrontPage1
    {

        public  bool ContactKey(string[] parms, string  key)
        {
            int i = 0;
            for (i = 0; i < parms.Length; i++)
            {
                if (parms[i] == key)
                {
                    return true;
                }
            }

            return false;
        }

        protected int CompanyId = 0;
        protected string UserName = "";
        protected string TwoBack = "";
        protected string TwoConfirm = "0";
        protected string HRhtml = ".aspx";
        public string SiteName = "";
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            string MyStr = "select * From HR_OperateInfor";
            DataView MyView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(MyStr, "HR_OperateInfor");
            if (MyView.Count > 0)
            {
                if (MyView[0]["CreateHtml"].ToString() == "1")
                {
                    HRhtml = ".html";
                }
                else
                {
                    HRhtml = ".aspx";
                }
                if (MyView[0]["TwoConfirm"].ToString() == "1")
                {
                    TwoConfirm = MyView[0]["TwoConfirm"].ToString();
 
                    TwoBack = MyView[0]["TwoBack"].ToString();

                }

            }

            UserName = Request.QueryString["CompanyId"].ToString();
            DataView MyView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  * from HR_CompanyUser where UserName='" + UserName.Replace("'", "''") + "'", "HR_CompanyUser");
            if (MyView1.Count > 0)
            {
              
                CompanyId =int.Parse( MyView1[0]["UserId"].ToString());
            }


            MyView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
            if (MyView1.Count > 0)
            {

                SiteName = MyView1[0]["Url"].ToString();
            }
            String up = "update HR_CompanyUser set hitNum = IsNull(hitNum, 0) + 1 where userId=" + CompanyId.ToString();
            Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(up);


        }


        /// <summary>
        /// HTML截取字符串
        /// </summary>
        /// <param name="param">传入要截取的字符串，如果字符串中含有html语法，则按html处理</param>
        /// <param name="length">要截取的长度</param>
        /// <param name="end">指定末尾后缀</param>
        /// <returns></returns>
        public static string subStringHTML(string param, int length, string end)
        {
            string pattern = null;
            System.Text.RegularExpressions.MatchCollection m = null;
            int t = 0;
            int i = 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool b = false;//不含html
            bool bhtml = false;
            char[] ch = param.ToCharArray();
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

                if (t >= length)
                {
                    break;
                }
            }
            sb.Append(end);
            string tagval = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(sb.ToString(), "(>)[^<>]*(<?)", "$1$2", System.Text.RegularExpressions.RegexOptions.IgnoreCase), @"</?(area|base|basefont|body|br|col|colgroup|dd|dt|frame|head|hr|html|img|input|isindex|li|link|meta|option|p|param|tbody|td|tfoot|th|thead|tr)[^<>]*/?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase), @"<([a-zA-Z]+)[^<>]*>(.*?)</\1>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            pattern = @"<([a-zA-Z]+)[^<>]*>";
            m = System.Text.RegularExpressions.Regex.Matches(tagval, pattern);
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            foreach (System.Text.RegularExpressions.Match ma in m)
            {
                al.Add(ma.Result("$1"));
            }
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
