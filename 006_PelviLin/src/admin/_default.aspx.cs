/*
 * Fills the admin home summary on the first load. It does this only when the SysUserName session
 * entry holds a non-empty value. It shows the name, a fixed role label, and today's date and
 * weekday from the database server. It also shows three member counts from HR_CompanyUser. When
 * the session value is missing or empty, every label keeps its markup text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;
namespace PelviLin.admin
{
    public class _default : PelviLin.PririVik_Base.AdminPage
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {

                if (Session["SysUserName"] != null && Session["SysUserName"].ToString() != "")
                {
                    Label1.Text = Session["SysUserName"].ToString() ;
                    Label2.Text = "管理员" ;
                    // Date and weekday both come from getdate() on SQL Server, so the database
                    // clock decides the day. Style 120 cut to 10 characters gives yyyy-mm-dd.
                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("select CONVERT(varchar(10),getdate(),120) as date1 ,DATEPART(dw,getdate()) as date2", "date1 ");
                    string day = "";
                    // DATEPART(dw) depends on the session's DATEFIRST setting. With the default of
                    // 7, 1 is Sunday and 7 is Saturday. Any other string leaves day empty, so only
                    // "星期" follows the date.
                    switch (dv[0]["date2"].ToString())
                    {
                        case "1":
                            day = "日";
                            break;
                        case "2":
                            day = "一";
                            break;
                        case "3":
                            day = "二";
                            break;
                        case "4":
                            day = "三";
                            break;
                        case "5":
                            day = "四";
                            break;
                        case "6":
                            day = "五";
                            break;
                        case "7":
                            day = "六";
                            break;

                    }
                    Label3.Text = dv[0]["date1"].ToString() + "   星期" + day;
                    // Label6 counts MemberType 0 or 1, Label5 counts MemberType 2, and Label4
                    // counts all rows. Each query reuses dv.
                    dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_CompanyUser where MemberType in(0,1)", "HR_CompanyUser");
                    if (dv.Count > 0)
                    {
                        Label6.Text = dv[0]["count1"].ToString();
                    }
                    dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_CompanyUser where MemberType=2", "HR_CompanyUser");
                    if (dv.Count > 0)
                    {
                        Label5.Text = dv[0]["count1"].ToString();
                    }
                    dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_CompanyUser ", "HR_CompanyUser");
                    if (dv.Count > 0)
                    {
                        Label4.Text = dv[0]["count1"].ToString();
                    }


                }
            }
        }
    }
}
