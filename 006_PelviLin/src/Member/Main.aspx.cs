/*
 * Fills the member home summary on first load. SelectData reads the site URL and the logged-in
 * user's HR_CompanyUser row to show AccountCent and a personal page link. It then counts that
 * user's rows in HR_WareInfor, HR_NewsInfor and HR_JobInfor into Label2, Label3 and Label4. Every
 * query is keyed on Session["FrontUserId"].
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

namespace PelviLin.Member
{
    public class Main :  PririVik_Base.MemberPage
    {
        protected HtmlForm form1;
        protected HyperLink HyperLink1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                SelectData();
            }
        }

        private void SelectData()
        {
            #region 域名
            // dvDo is used only for the link text in the branch where TwoConfirm is not "1".
            string strDo = "select url from HR_BaseInfor";
            DataView dvDo = DataSqlHelper.Instance.ExecuteDataView(strDo, "SMT_BaseInfor");
            #endregion


            // The session value is joined into the SQL as text; ToString throws if FrontUserId is
            // missing from the session.
            string strSql = "select * from HR_CompanyUser where userId=" + Session["FrontUserId"].ToString();
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_CompanyUser");
            if (dv.Count > 0)
            {
                Label1.Text = dv[0]["AccountCent"].ToString();
                if (TwoConfirm == "1")
                {
                    HyperLink1.NavigateUrl = "http://" + dv[0]["UserName"].ToString() + TwoBack;
                    HyperLink1.Text = "http://" + dv[0]["UserName"].ToString() + TwoBack;
                }
                else
                {

                    HyperLink1.NavigateUrl = "~/" + dv[0]["UserName"].ToString() + HRhtml;
                  HyperLink1.Text = dvDo[0]["Url"].ToString() + dv[0]["UserName"].ToString() + HRhtml;
                }
            }

            // count(*) returns one row even when the user has no rows, so the label shows 0 rather
            // than staying blank.
            dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_WareInfor where UserId=" + Session["FrontUserId"].ToString(), "HR_WareInfor");
            if (dv.Count > 0)
            {
                Label2.Text = dv[0]["count1"].ToString();
            }
            dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_NewsInfor where UserId=" + Session["FrontUserId"].ToString(), "HR_NewsInfor");
            if (dv.Count > 0)
            {
                Label3.Text = dv[0]["count1"].ToString();
            }
            dv = DataSqlHelper.Instance.ExecuteDataView("Select isnull(count(*),0) as count1 from HR_JobInfor where UserId=" + Session["FrontUserId"].ToString(), "HR_JobInfor");
            if (dv.Count > 0)
            {
                Label4.Text = dv[0]["count1"].ToString();
            }



            if (dvDo != null)
            {
                dvDo.Dispose();
            }
            if (dv != null)
            {
                dv.Dispose();
            }
            
        }
    }
}
