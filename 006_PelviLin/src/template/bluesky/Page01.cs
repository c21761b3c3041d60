/*
 * Serves as the base page for the bluesky company template pages. On init it reads the first
 * HR_OperateInfor row to choose the link extension in HRhtml and the TwoConfirm/TwoBack settings.
 * It then finds the company whose HR_CompanyUser.UserName equals the CompanyId query value, reads
 * the site Url from HR_BaseInfor into SiteName, and adds one to that company's hitNum. Derived
 * pages such as Honor read CompanyId, SiteName and HRhtml in their Page_Load, which runs after
 * OnInit has filled them.
 */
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

        /// <summary>
        /// Does an exact, case-sensitive linear scan with ==, so a null entry never matches a
        /// non-null key. For example, {"Resolved","KeyWord"} with "KeyWord" returns true at i = 1.
        /// </summary>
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
        /// <summary>
        /// TwoConfirm stays "0" and TwoBack stays empty unless the settings row has TwoConfirm
        /// equal to "1".
        /// </summary>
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
                // Only the first settings row counts; if HR_OperateInfor is empty, HRhtml keeps
                // ".aspx".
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

            // The CompanyId query value is matched against UserName, not against the numeric
            // UserId; CompanyId stays 0 when no user row matches.
            UserName = Request.QueryString["CompanyId"].ToString();
            // Single quotes are doubled so the name stays inside the SQL string literal.
            DataView MyView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  * from HR_CompanyUser where UserName='" + UserName.Replace("'", "''") + "'", "HR_CompanyUser");
            if (MyView1.Count > 0)
            {
              
                // UserId must hold an integer text, or int.Parse throws here.
                CompanyId =int.Parse( MyView1[0]["UserId"].ToString());
            }


            MyView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
            if (MyView1.Count > 0)
            {

                SiteName = MyView1[0]["Url"].ToString();
            }
            // This runs even when no company matched, in which case it targets userId=0. IsNull
            // counts a NULL hitNum as 0, so the first visit stores 1.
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
            return SystemControls.SqlHelper.CommonService.Instance.subStringHTML(param, length, end);
        }

    }
}
