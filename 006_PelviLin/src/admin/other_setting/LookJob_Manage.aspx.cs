/*
 * Lists HR_PersonUser rows in a paged grid and applies batch actions to the checked rows. The
 * WHERE text is kept in the base page's FindCondition. Page_Load sets it from the optional State
 * query value, and the search button appends or replaces a ForPost filter. Paging, the searches
 * and each batch action all rebind through GridDataBind, which then calls FormatData to set each
 * row's link and status text.
 */
namespace PelviLin.admin.other_setting
{
    using JalneMex.Service;
    using JalneMex.Web.UI.WebControls.EzDataGrid;
    using PelviLin.HRb2b_Base;
    using Quatalin.SystemManage.Controls;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class LookJob_Manage : PelviLin.PririVik_Base.AdminPage
    {
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected HyperLink HyperLink4;
        protected HyperLink HyperLink5;
        protected HyperLink HyperLink6;
        protected HyperLink HyperLink7;
        protected Label Label6;
        protected MyButton MyButton1;
        protected MyButton MyButton2;
        protected MyButton MyButton3;
        protected Panel Panel1;
        protected SaveButton SaveButton3;
        protected TextBox TextBox1;

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(base.FindCondition);
        }

        /// <summary>
        /// Runs after DataBind because it edits the rendered grid rows. Each row must contain
        /// HyperLink1, Label1 and Label9, or the cast or the member access fails.
        /// </summary>
        private void FormatData(DataView dv)
        {
            JudgeFunction function = new JudgeFunction();
            for (int i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink link = (HyperLink) this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label label = (Label) this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                link.NavigateUrl = "/Job/Qz_View.aspx?PersonId=" + label.Text.ToString();
                Label label2 = (Label) this.EzBaseDataGrid1.Items[i].FindControl("Label9");
                // Swaps the numeric status code for display text: 1 pending, 2 rejected, 3
                // approved, 4 recommended. Any other code is left as the number.
                if (label2.Text.ToString() == "1")
                {
                    label2.Text = "待审";
                }
                if (label2.Text.ToString() == "2")
                {
                    label2.Text = "未通过";
                }
                if (label2.Text.ToString() == "3")
                {
                    label2.Text = "通过";
                }
                if (label2.Text.ToString() == "4")
                {
                    label2.Text = "推荐";
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// condition must begin with " where" or be empty, since it is spliced directly between the
        /// table name and the ORDER BY clause.
        /// </summary>
        public void GridDataBind(string condition)
        {
            DataView dataView = new DataView();
            string strSQL = "";
            strSQL = "select * from HR_PersonUser" + condition + " order by PersonId desc";
            dataView = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_PersonUser");
            this.EzBaseDataGrid1.DataSource = dataView;
            this.EzBaseDataGrid1.DataBind();
            this.FormatData(dataView);
        }

        /// <summary>
        /// Sets State=3 for every checked row inside one transaction. Any exception rolls back all
        /// of those updates, writes the exception to the response and skips the rebind.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i = 0;
            string str = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    if (((CheckBox) this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1")).Checked)
                    {
                        Label label = (Label) this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                        str = "update HR_PersonUser set State=3 where PersonId=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(base.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(ex);
            }
        }

        /// <summary>
        /// Deletes the checked rows, using the same transaction, rollback and rebind pattern as
        /// MoreCheckEvent.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string str = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    if (((CheckBox) this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1")).Checked)
                    {
                        Label label = (Label) this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                        str = "Delete from  HR_PersonUser  where PersonId=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(base.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(ex);
            }
        }

        /// <summary>
        /// Sets State=4 for the checked rows, again in one transaction that rolls back together.
        /// </summary>
        protected void MoreReEvent(object sender, EventArgs e)
        {
            int i = 0;
            string str = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    if (((CheckBox) this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1")).Checked)
                    {
                        Label label = (Label) this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                        str = "update HR_PersonUser set State=4 where PersonId=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(base.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(ex);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (base.CheckRights(this.Session["SysUserId"].ToString(), base.Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                base.Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!base.Page.IsPostBack)
            {
                // Every condition starts from " where PersonId>0", so later clauses can always
                // begin with " and". The Count==0 branch only sets the same value again.
                base.FindCondition = " where PersonId>0";
                if (base.Request.QueryString.Count == 0)
                {
                    base.FindCondition = " where PersonId>0";
                }
                else if (base.ContactKey(base.Request.QueryString.AllKeys, "State"))
                {
                    // For example, ?State=2 gives " where PersonId>0 and State=2". A State value
                    // that is not a number makes int.Parse throw.
                    base.FindCondition = base.FindCondition + " and State=" + int.Parse(base.Request.QueryString["State"].ToString()).ToString();
                }
                this.GridDataBind(base.FindCondition);
            }
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string str = this.TextBox1.Text.Trim();
            // An empty box changes nothing, so an existing text filter cannot be cleared this way.
            if (str != "")
            {
                // The ForPost clause is always appended last, so cutting at its start removes the
                // previous search while keeping any State filter. Example: "... and State=2 and
                // ForPost like '%a%'" becomes "... and State=2" before the new text is added.
                int pos = base.FindCondition.IndexOf(" and ForPost like '%");
                if (pos >= 0)
                {
                    base.FindCondition = base.FindCondition.Substring(0, pos);
                }
                // Single quotes in the search text are doubled so they stay inside the SQL string
                // literal.
                base.FindCondition = base.FindCondition + " and ForPost like '%" + str.Replace("'", "''") + "%'";
                this.GridDataBind(base.FindCondition);
            }
        }
    }
}
