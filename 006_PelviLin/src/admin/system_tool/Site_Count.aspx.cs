/*
 * Shows site statistics as counts in labels: member counts from HR_CompanyUser and listing counts
 * from HR_WareInfor. Page_Load first redirects users whose rights check returns 0. On the first
 * request it then runs eleven single-value COUNT queries, one after another through the same
 * DataView variable. Each query writes its count1 value into its own label. Postbacks run no
 * queries and leave the labels to view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.system_tool
{
    public class Site_Count : PririVik_Base.AdminPage
    {
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected Label Label1;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights check gets the full request URL, query string included, while DataRestore
            // passes only the path.
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // This empty view is replaced straight away by the first query's result.
                DataView dv = new DataView();
                // MemberType values 1 and 0 are counted together in one figure, and 2 is counted
                // apart in the next query.
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_CompanyUser where MemberType in(1,0)", "HR_CompanyUser");
                // A COUNT with no GROUP BY yields one row, so this check passes whenever a view
                // comes back.
                if (dv.Count > 0)
                {
                    Label1.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_CompanyUser where MemberType=2", "HR_CompanyUser");
                if (dv.Count > 0)
                {
                    Label2.Text = dv[0]["count1"].ToString();
                }
                // Some counts filter on the WareStyle column and others on WareType, so the
                // figures come from two different classifications of the same rows.
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareStyle='供应'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label3.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareStyle='求购'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label4.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType ='提供加工'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label5.Text = dv[0]["count1"].ToString();
                }
                // Two WareType values are counted together into one label, and the same pattern is
                // used for Label12.
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType in('寻求加工','紧急寻求加工')", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label7.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareStyle='合作'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label8.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType ='诚招代理加盟'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label9.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType ='愿做代理加盟'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label10.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType ='提供服务'", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label11.Text = dv[0]["count1"].ToString();
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where WareType in('寻求服务','紧急寻求服务')", "HR_WareInfor");
                if (dv.Count > 0)
                {
                    Label12.Text = dv[0]["count1"].ToString();
                }
                // Only the view from the last query is disposed here; each earlier one was simply
                // replaced by the next assignment.
                if (dv != null)
                {
                    dv.Dispose();
                }

            }
        }
    }
}
