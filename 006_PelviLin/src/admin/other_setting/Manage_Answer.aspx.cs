/*
 * Lists HR_AnswerInfor rows in a paged admin grid and lets an administrator search, bulk-approve,
 * bulk-delete or send rows back for re-checking. Page_Load builds a WHERE clause in FindCondition
 * from optional State and IsOK query values. Every later action rebinds the grid with that clause.
 * GridDataBind runs the query and then calls FormatData to fill in the links in each grid row. The
 * bulk actions read the checked rows from the rendered grid, so they act only on the rows of the
 * current page.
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
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.other_setting
{
    public class Manage_Answer : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected HyperLink HyperLink4;
        protected HyperLink HyperLink5;
        protected HyperLink HyperLink6;
        protected HyperLink HyperLink7;
        protected Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;
        protected Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected TextBox TextBox1;

        /// <summary>
        /// 页面导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// 数据格式化
        /// </summary>
        /// <param name="dv"></param>
        private void FormatData(DataView dv)
        {
            int i;
            JudgeFunction JF = new JudgeFunction();

            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink hlArticle = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label lblAnswerId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                // The question link is built from the id in Label1 plus the site page suffix in
                // HRhtml.
                hlArticle.NavigateUrl = "/zhidao/Ask_Detail/"
                    + lblAnswerId.Text.ToString() + this.HRhtml;

                Literal l2 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal2");

                HyperLink hlCompanyName = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink3");

                if (TwoConfirm == "1")
                {

                    hlCompanyName.NavigateUrl = "http://" + l2.Text.ToString()
                        + this.TwoBack;
                }
                else
                {
                    hlCompanyName.NavigateUrl = "~/" + l2.Text.ToString()
                  + this.HRhtml;
                }
            }
            // The grid has already copied what it needs during DataBind, so the view can be
            // released here.
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// condition must start with a space and a WHERE clause, for example " where AnswerId&gt;0
        /// and State=1", because it is joined directly between the table name and ORDER BY.
        /// </summary>
        public void GridDataBind(string condition)
        {
            DataView dv = new DataView();
            string SQLSTR = "";
            // The three subqueries add the question title, user name and company name for each
            // answer. Each one returns NULL when no matching row exists. Rows are ordered by
            // AnswerId descending, so the newest answers come first.
            SQLSTR = "select *,"
               + "(select AskTitle from HR_AskInfor where HR_AskInfor.AskId=HR_AnswerInfor.AskId)as AskTitle,"
            + "(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AnswerInfor.UserId) as UserName,"
            + "(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_AnswerInfor.UserId)as CompanyName"
            + " from HR_AnswerInfor" + condition + " order by AnswerId desc";

            dv = DataSqlHelper.Instance.ExecuteDataView(SQLSTR, "HR_AnswerInfor");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }
     
        /// <summary>
        /// 多行审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i;
            string sql = "";

            // All updates share one transaction. If any statement throws, the rollback undoes the
            // rows already changed, and the exception text is written to the response.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cb.Checked)
                    {
                        // The answer id for the update is read from Label2, not from the Label1
                        // used for the links.
                        Label lblAnswerId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        sql = "update HR_AnswerInfor set State=3 where AnswerId="
                            + lblAnswerId.Text.ToString() + "";

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql); 
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                // The grid is rebound only after a successful commit. After a rollback, the old
                // rows stay on screen.
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }

        }

        /// <summary>
        /// 多行删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i;
            string sql = "";

            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cb.Checked)
                    {
                        Label lblAnswerId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        sql = "Delete from  HR_AnswerInfor  where AnswerId="
                            + lblAnswerId.Text.ToString() + "";

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }

        }

        /// <summary>
        /// 多行重新审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MoreReEvent(object sender, EventArgs e)
        {
            int i;
            string sql = "";

            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cb.Checked)
                    {
                        Label lblAnswerId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        sql = "update HR_AnswerInfor set State=4 where AnswerId="
                            + lblAnswerId.Text.ToString() + "";

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);  
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights are checked on the path alone, so the State and IsOK filters do not affect
            // permission.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!this.IsPostBack)
            {
                // The always-true base clause gives the extra filters a WHERE to attach to with
                // "and".
                this.FindCondition = " where AnswerId>0";
                if (this.Request.QueryString.Count == 0)
                { 
                    this.FindCondition = " where AnswerId>0";
                }
                else
                {
                    // Each filter is added only if its key is present. For example,
                    // ?State=2&IsOK=1 gives " where AnswerId>0 and State=2 and IsOK=1". A value
                    // that is not a number makes int.Parse throw.
                    if (this.ContactKey(this.Request.QueryString.AllKeys, "State"))
                    {
                        this.FindCondition = this.FindCondition
                           + " and State=" + int.Parse(this.Request.QueryString["State"].ToString()).ToString() + "";
                    }
                    if (this.ContactKey(this.Request.QueryString.AllKeys, "IsOK"))
                    {
                        this.FindCondition = this.FindCondition
                           + " and IsOK=" + int.Parse(this.Request.QueryString["IsOK"].ToString()).ToString() + "";
                    }
                }
                this.GridDataBind(this.FindCondition);
            }
        }
        /// <summary>
        /// Content search. An empty box leaves the grid unchanged.
        /// </summary>
        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string strName = this.TextBox1.Text.Trim();
            if (strName != "")
            {
                // The content clause is always appended last. Cutting the condition at its start
                // removes the earlier search term, so repeated searches replace the term instead
                // of stacking.
                int pos = this.FindCondition.IndexOf(" and Content like '%");
                if (pos >= 0)
                {
                    this.FindCondition = this.FindCondition.Substring(0, pos);
                }
                // Single quotes are doubled so that the term stays inside the SQL string literal.
                // For example, O'Neil becomes '%O''Neil%'.
                this.FindCondition = this.FindCondition
                               + " and Content like '%" + strName.Replace("'", "''") + "%'";
                this.GridDataBind(this.FindCondition);
            }
        }
    }
}
