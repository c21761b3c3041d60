/*
 * Lists job postings from HR_JobInfor in an admin grid and lets the admin mark checked rows as
 * state 3 or 4 or delete them. Page_Load checks rights, then on first load builds a SQL WHERE
 * fragment in FindCondition, optionally narrowed by a State query value, and binds the grid. The
 * title search, the paging handler and the three bulk handlers all rebind with that same
 * FindCondition. Bulk handlers read each checked row's job ID from Label1 and run one statement
 * per row inside one transaction. After each bind, FormatData sets each row's view link and
 * replaces the state code with text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JalneMex.Service;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.other_setting
{
    public class Job_Magage : PelviLin.PririVik_Base.AdminPage
    {      
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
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

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // A user for whom CheckRights returns 0 is sent to the error page; Response.Redirect
            // with one argument ends the current request.
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            if (!IsPostBack)
            {
                // The base clause JobID>0 lets every later filter simply append text beginning
                // with " and".
                FindCondition = " where JobID>0";
                if (Request.QueryString.Count == 0)
                {
                    FindCondition = " where JobID>0";

                }
                else
                {
                    // The State value goes through int.Parse, so only an integer reaches the SQL
                    // and a non-numeric value throws. For example, ?State=3 gives " where JobID>0
                    // and State=3".
                    if (ContactKey(Request.QueryString.AllKeys, "State"))
                    {
                        FindCondition = FindCondition + " and State=" + int.Parse(Request.QueryString["State"].ToString());
                    }
                }
                GridDataBind(FindCondition);
            }
        }

        /// <summary>
        /// Paging rebinds with the current FindCondition so the active filters stay applied on
        /// other pages.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string FindStr = TextBox1.Text.Trim();
            if (FindStr != "")
            {
                //根据职位名称查询
                int pos = FindCondition.IndexOf(" and JobTitle like '%");
                // Any earlier title clause is cut off from where it starts, so a new search
                // replaces the old term instead of stacking. This works because the title clause
                // is only ever appended last. Example: " where JobID>0 and State=1 and JobTitle
                // like '%a%'" is truncated to " where JobID>0 and State=1" before the new term is
                // added.
                if (pos >= 0)
                {
                    FindCondition = FindCondition.Substring(0, pos);
                }
                // Single quotes are doubled so the term stays inside the SQL string literal. A
                // blank search does nothing and keeps the previous filter.
                FindCondition = FindCondition + " and JobTitle like '%" + FindStr.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }
        }

        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            //审核 通 过 
            int i = 0;
            string CommandString = "";
            // The transaction opens before the loop so all checked rows change together or not at
            // all. On any exception it rolls back, writes the exception to the response and skips
            // the rebind.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++) //Loop through the rows on the page
                {
                    CheckBox CB = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (CB.Checked)
                    {
                        Label LB = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                        // The job ID is taken from the text of the row's Label1.
                        CommandString = "update HR_JobInfor set State=3 where JobID=" + LB.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(CommandString);
                    }
                }


                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);

            }

        }

        /// <summary>
        /// Deletes every checked row, using the same transaction pattern as MoreCheckEvent.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string CommandString = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++) //Loop through the rows on the page
                {
                    CheckBox CB = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (CB.Checked)
                    {
                        Label LB = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                        CommandString = "Delete from  HR_JobInfor  where JobID=" + LB.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(CommandString);
                    }
                }


                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        /// <summary>
        /// Sets State=4 on every checked row, in one transaction.
        /// </summary>
        protected void MoreReEvent(object sender, EventArgs e)
        {
            int i = 0;
            string CommandString = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++) //Loop through the rows on the page
                {
                    CheckBox CB = (CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (CB.Checked)
                    {
                        Label LB = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                        CommandString = "update HR_JobInfor set State=4 where JobID=" + LB.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(CommandString);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }
        #endregion

        #region Funcions and Methors
        /// <summary>
        /// The condition is concatenated right after the table name, so it must be empty or begin
        /// with " where". Rows are returned newest first by JobID.
        /// </summary>
        public void GridDataBind(string condition)
        {          
            DataView dv = new DataView();
            string SqlCommand = "";
            SqlCommand = "select * from HR_JobInfor" + condition + " order by JobID desc";
            dv = DataSqlHelper.Instance.ExecuteDataView(SqlCommand, "HR_JobInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            // FormatData has to run after DataBind because it edits the row controls that DataBind
            // creates.
            FormatData(dv);
        }

        private void FormatData(DataView dv)
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();           
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++) //Loop through the rows on the page
            {
                HyperLink LB = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label ID = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");             
                LB.NavigateUrl = "/Job/Zp_View.aspx?JobId=" + ID.Text.ToString();
                Label st = (Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
                // Codes 1 to 4 are replaced with display text and any other value is left as is.
                // The checks are separate ifs, but the replacement text is never a digit, so no
                // later branch matches again.
                if (st.Text.ToString() == "1")
                {
                    st.Text = "待审";
                }
                if (st.Text.ToString() == "2")
                {
                    st.Text = "未通过";
                }
                if (st.Text.ToString() == "3")
                {
                    st.Text = "通过";
                }
                if (st.Text.ToString() == "4")
                {
                    st.Text = "推荐";
                }
            }
            // The view is disposed here, so callers must not use dv after FormatData returns.
            if(dv!=null)
                dv.Dispose ();
        }
        #endregion

}
}
