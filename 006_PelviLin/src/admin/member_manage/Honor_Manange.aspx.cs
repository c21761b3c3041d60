/*
 * Lists company honor records joined with their company name and owning user name, and lets an
 * admin search, approve or delete them. On first load the page stores a join condition in
 * FindCondition. Search and paging rebind from that stored condition. Each bind is followed by
 * FormatData, which rewrites the grid's cell text into image markup, state text and link URLs.
 * Bulk approve and bulk delete act on the checked rows inside one transaction and then rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.admin.member_manage
{
    /// <summary>
    /// Honor_Manange 的摘要说明
    /// </summary>
    public partial class Honor_Manange : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Rebinds with the stored FindCondition, so moving between pages keeps any search filter
        /// already appended.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }


        /// <summary>
        /// Runs after every DataBind and edits the already-bound items in place. Label1 holds an
        /// image file name, Label6 holds a state code and Label7 feeds the row's hyperlink URL.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JalneMex.Service.JudgeFunction com = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label Label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                Label Label9 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label6");
                Label Label10 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label7");
                HyperLink hey1 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                string imgurl = SiteName + "/UploadFiles/Company/" + Label3.Text.Trim();
                string imgurl1 = SiteName + "/images/nopic3.gif";
                // A blank trimmed file name falls back to the nopic3.gif placeholder. For example
                // "a.jpg" becomes SiteName + "/UploadFiles/Company/a.jpg" shown at 100x100.
                if (Label3.Text.Trim() != "")
                {
                    Label3.Text = "<image border=0 src='" + imgurl + "' width=100 height=100></a>";
                }
                else
                {
                    Label3.Text = "<image src='" + imgurl1 + "' width=100 height=100 border=0></a>";
                }
                // Only codes 1 and 3 are translated; any other state value is shown as stored.
                if (Label9.Text == "1")
                {
                    Label9.Text = "未审核";
                }
                if (Label9.Text == "3")
                {
                    Label9.Text = "已审核";
                }

                if (this.TwoConfirm == "1")
                {
                    hey1.NavigateUrl = "http://" + Label10.Text.ToString() + this.TwoBack;
                }
                else
                {
                    hey1.NavigateUrl = "~/" + Label10.Text.ToString() + this.HRhtml;
                }
            }
        }

        #region "绑定数据源sql"
        private void GridDataBind(string condition)
        {
            string sql = "";
            // The condition must start with "where" and carry the join between the two tables. The
            // correlated subquery adds each row's UserName, and rows come back ordered by UserId.
            sql = "select HR_CompanyHonors.*,HR_CompanyInfor.CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_CompanyHonors.UserId) as UserName from HR_CompanyHonors,HR_CompanyInfor " + condition + "   order by HR_CompanyHonors.UserId";

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyHonors");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            // The view can be disposed here because FormatData reads the grid items, not the view.
            if (dv != null)
                dv.Dispose();
            FormatData();
        }
        #endregion

        #region "审核会员"
        /// <summary>
        /// Approves every checked row by setting State to 3, the value FormatData shows as
        /// reviewed. Label5 holds the HonorId.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";
            // All updates share one transaction. Any exception rolls them all back and writes the
            // exception to the response, and the grid is not rebound.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cheb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cheb.Checked)
                    {
                        Label Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                        sql = "update HR_CompanyHonors set State=3 where HonorId=" + Label2.Text.ToString();
                      
                     
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                // Commits before rebinding so the grid reads the new state values.
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(FindCondition);
            }
            catch (Exception ee)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ee);
            }
        }
        #endregion

        #region "删除基本信息"
        /// <summary>
        /// Follows the approve pattern but deletes each checked honor row by its Label5 HonorId.
        /// Failure rolls back every delete.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cheb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cheb.Checked)
                    {
                        Label Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                        sql = "Delete from  HR_CompanyHonors  where HonorId=" + Label2.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(FindCondition);
            }
            catch (Exception ee)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ee);
            }

        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights are checked against the URL path without its query string. A result of 0
            // redirects to the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // The base join condition is set only on the first request. Postbacks reuse
                // whatever FindCondition holds.
                FindCondition = "where HR_CompanyHonors.UserId=HR_CompanyInfor.UserId";
                GridDataBind(FindCondition);
            }

        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string keyword = this.TextBox1.Text.Trim();
            if(keyword!="")
            {
                // Each search appends another AND clause instead of replacing the last one, so
                // repeated searches narrow the list further. Single quotes are doubled so the
                // keyword stays inside the string literal, for example O'Neil becomes '%O''Neil%'.
                // An empty keyword leaves the grid as it is.
                FindCondition = FindCondition + " and HR_CompanyInfor.CompanyName like '%" + keyword.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }
        }
    }
}
