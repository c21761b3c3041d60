/*
 * Admin page for reviewing company proof records. Each request first checks the signed-in user's
 * right to this page path and redirects to the error page when that check returns 0. The first
 * visit then binds the grid with the base join condition. GridDataBind queries HR_CompanyProof
 * joined to HR_CompanyInfor and hands off to FormatData, which turns bound labels into an image, a
 * review-state word and a link. The bulk approve and delete handlers walk the checked rows inside
 * one transaction and rebind only after commit. The search handler extends FindCondition with a
 * company-name filter.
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
using JalneMex.Web.Service;
using JalneMex.Service;
namespace PelviLin.admin.member_manage
{
    public partial class Proof_Manage : PririVik_Base.AdminPage
    {

        #region 页面载入事件
        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the scheme, host and path of the request URL are passed, so query strings do
            // not affect the check; the session must hold SysUserId.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // Supplies the WHERE that joins the two tables listed in GridDataBind; later
                // filters are added with "and".
                FindCondition = "where HR_CompanyProof.UserId=HR_CompanyInfor.UserId";
                GridDataBind(FindCondition);
            }
        }
        #endregion

        #region EzBaseDataGrid1_PageNavigate
        /// <summary>
        /// EzBaseDataGrid1_PageNavigate
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            // Paging rebinds with FindCondition as it stands.
            this.GridDataBind(FindCondition);
        }
        #endregion

        #region 数据格式化
        /// <summary>
        /// 数据格式化
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();
            // Reads the controls the grid produced during binding, so it must run after DataBind.
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                Label Label1 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                Label lbl1 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
                Label lbl2 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label7");
                HyperLink hl1 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
               
                // Label1 holds an image file name; an empty name falls back to the placeholder
                // picture, and both are shown at 100 by 100.
                string imagesrc = SiteName+"/UploadFiles/CompanyImages/" + Label1.Text.Trim();
                string nopic = SiteName + "/images/nopic3.gif";
                if (Label1.Text.Trim() != "")
                {
                    Label1.Text = "<image border=0 src='" + imagesrc + "' width=100 height=100></a>";
                }
                else
                {
                    Label1.Text = "<image src='" + nopic + "' width=100 height=100 border=0></a>";
                }
                // Only State 3 counts as reviewed; every other value, including empty, shows as
                // not reviewed, and MoreCheckEvent sets this same value.
                if (lbl1.Text == "3")
                { lbl1.Text = "已审核"; }
                else
                { lbl1.Text = "未审核"; }
                // TwoConfirm, TwoBack and HRhtml come from the base page: "1" gives an absolute
                // http link to the host named in Label7, otherwise an app-relative link.
                if (TwoConfirm == "1")
                {
                    hl1.NavigateUrl = "http://" + lbl2.Text.ToString() + TwoBack;
                }
                else
                { hl1.NavigateUrl = "~/" + lbl2.Text.ToString() + HRhtml; }

            }
        }
        #endregion

        #region 绑定DataGrid
        /// <summary>
        /// 绑定DataGrid
        /// </summary>
        /// <param name="condition">查询条件</param>
        private void GridDataBind(string condition)
        {
            string sql = "";

            // The condition must begin with WHERE; UserName is looked up per row by a subquery,
            // and rows are ordered by UserId.
            sql = "select HR_CompanyProof.*,HR_CompanyInfor.CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_CompanyProof.UserId) as UserName from HR_CompanyProof,HR_CompanyInfor " + condition + "   order by HR_CompanyProof.UserId";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyProof");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            // FormatData reads the grid items rather than the view, so the view can be released
            // before it runs.
            if (dv != null)
                dv.Dispose();
            FormatData();
        }
        #endregion

        #region 多选审核事件
        /// <summary>
        /// 多选审核事件
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i = 0;
            string strSql = "";
            // All statements share one transaction: any failure, including Label5 text that
            // long.Parse rejects, rolls back every row of this click and writes the exception to
            // the response without rebinding.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (chk.Checked)
                    {
                        Label expoid = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");

                        // Label5 holds the UserId, so approval sets State 3 on all proof rows of
                        // that user, not only the row shown.
                        strSql = "update HR_CompanyProof set State=3 where UserId=" + long.Parse(expoid.Text.Trim());

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();

                this.Response.Write(ex);
            }
        }
        #endregion

        #region 多选删除

        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string strSql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox chk = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (chk.Checked)
                    {
                        Label expoid = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");

                        // As with approval, every proof row of the checked user is removed, all in
                        // one transaction.
                        strSql = "Delete from  HR_CompanyProof  where UserId=" + long.Parse(expoid.Text.Trim());
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();

                this.Response.Write(ex);
            }
        
        }
        #endregion

        #region 搜索
        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            string keyWord = TextBox1.Text.Trim();
            if (keyWord != "")
            {
                // Appends to the existing condition instead of replacing it and doubles single
                // quotes in the keyword; an empty keyword leaves the grid unchanged.
                FindCondition = FindCondition + " and HR_CompanyInfor.CompanyName like '%" + keyWord.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }   
          
        }
        #endregion
    }
}
