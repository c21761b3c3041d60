/*
 * Lists question records from HR_AskInfor in a paged admin grid and applies bulk actions to the
 * rows whose CheckBox1 is ticked. Page_Load checks rights, builds a WHERE clause in FindCondition
 * from the optional State and IsResolved query values, and calls GridDataBind. The search button,
 * the paging event and each bulk handler also rebind from FindCondition, so the active filter
 * stays in force after every action. GridDataBind runs the query, and FormatData then rewrites
 * each bound row's links and coded values into display text. Each bulk handler runs its statements
 * in one transaction and rolls all of them back if any statement throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using JalneMex.Web.UI.WebControls;
using JalneMex.XML;

namespace PelviLin.admin.other_setting
{
    public class Manage_Ask : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Grid whose items carry the per-row controls that the code finds by ID. Label1 holds the
        /// AskId and CheckBox1 the selection. HyperLink1, HyperLink3, Label9 and Literal3 are
        /// rewritten by FormatData, using the raw value in Literal2 to build one of the links.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.HyperLink HyperLink4;
        protected System.Web.UI.WebControls.HyperLink HyperLink5;
        protected System.Web.UI.WebControls.HyperLink HyperLink6;
        protected System.Web.UI.WebControls.HyperLink HyperLink7;
        protected System.Web.UI.WebControls.HyperLink HyperLink8;
        protected System.Web.UI.WebControls.Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;
        protected Quatalin.SystemManage.Controls.MyButton MyButton4;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        /// <summary>
        /// Search text for the title filter that SaveButton3_Click applies.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Rebinds with the current FindCondition when the grid changes page, so the filter carries
        /// over to the new page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// Post-processes the rows that GridDataBind has just bound. It reads the raw values the
        /// templates put into each item's controls and replaces them with links and labels, so it
        /// must run after DataBind has filled Items. The view is disposed at the end because
        /// nothing reads it after binding.
        /// </summary>
        private void FormatData(DataView dv) {
            int i = 0;

            JudgeFunction objAff = new JudgeFunction();

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                System.Web.UI.WebControls.HyperLink LabClickR = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                System.Web.UI.WebControls.Label LabNewsId = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                // Builds the question detail link from the AskId. For example, AskId 57 gives
                // /zhidao/Ask_Detail/57 followed by the HRhtml suffix.
                LabClickR.NavigateUrl = "/zhidao/Ask_Detail/" + LabNewsId.Text.ToString() + HRhtml;

                System.Web.UI.WebControls.Label LabState = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
                System.Web.UI.WebControls.Literal LabUrl = (System.Web.UI.WebControls.Literal)EzBaseDataGrid1.Items[i].FindControl("Literal2");

                System.Web.UI.WebControls.HyperLink LabUserId = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink3");

                System.Web.UI.WebControls.Literal LabIsHot = (System.Web.UI.WebControls.Literal)EzBaseDataGrid1.Items[i].FindControl("Literal3");
                // Literal3 carries the IsHot flag. Only the text "1" gets the hot-question label;
                // any other value, including empty, is cleared.
                if (LabIsHot.Text.ToString() == "1")
                {
                    LabIsHot.Text = "热点问题";
                }
                else{
                    LabIsHot.Text = "";
                }

                if (TwoConfirm == "1")
                {
                    LabUserId.NavigateUrl = "http://" + LabUrl.Text.ToString() + TwoBack;
                }
                else
                {
                    LabUserId.NavigateUrl = "~/" + LabUrl.Text.ToString() + HRhtml;
                }

                // Label9 holds the numeric State: 1 is pending review, 2 rejected, 3 approved and
                // 4 recommended, and 3 and 4 are the values MoreCheckEvent and MoreReEvent write.
                // Any other value is shown unchanged. Sequential ifs are enough because no
                // replacement text matches a later digit test.
                if (LabState.Text.ToString() == "1")
                {
                    LabState.Text = "待审";
                }
                if (LabState.Text.ToString() == "2")
                {
                    LabState.Text = "未通过";
                }
                if (LabState.Text.ToString() == "3")
                {
                    LabState.Text = "已审核";
                }
                if (LabState.Text.ToString() == "4")
                {
                    LabState.Text = "推荐";
                }
            }

            if (dv != null)
            {
                dv.Dispose();
            }        
        }
        /// <summary>
        /// Pastes the condition between the table name and ORDER BY, so the condition must begin
        /// with a space and "where", as Page_Load's " where AskId&gt;0" does. Rows come newest
        /// first by AskId descending. UserName and CompanyName are looked up by UserId in
        /// correlated subqueries.
        /// </summary>
        public void GridDataBind(string condition) {
            DataView dv = new DataView();

            string sqlstr = "";

            // Each subquery must return at most one row per UserId, or the query fails. A question
            // whose user has no matching row gets NULL in that column.
            sqlstr="select *,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_AskInfor.UserId) as UserName,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_AskInfor.UserId)as CompanyName from HR_AskInfor" + condition + " order by AskId desc";

            dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_AskInfor");

            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();

            // Formatting comes after DataBind because it walks the grid items that binding
            // creates.
            FormatData(dv); 
        }

        /// <summary>
        /// Sets State=3 on every ticked row. The loop only sees items in the grid as currently
        /// bound, so ticks apply to the page shown.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e) {
            int i=0;

            string sqlstr = "";

            DataSqlHelper.Instance.BeginTransaction();

            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked) {
                        System.Web.UI.WebControls.Label LabId = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                        sqlstr = "update HR_AskInfor set State=3 where AskId=" + LabId.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                    }
                }

                // Commit comes before the rebind so that the refreshed grid reads the committed
                // states.
                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);

            }
            catch (Exception e2)
            {
                // On any failure every update in the batch is undone and the exception text is
                // written into the response. The grid is not rebound in this case.
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e2);
            }
        }
        /// <summary>
        /// Deletes each ticked question and then its answers in HR_AnswerInfor with the same AskId.
        /// Because both deletes share one transaction, a failure leaves neither table partly
        /// cleared.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e) {
            int i = 0;

            string sqlstr = "";

            DataSqlHelper.Instance.BeginTransaction();

            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked)
                    {
                        System.Web.UI.WebControls.Label LabId = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                        sqlstr = "Delete from  HR_AskInfor  where AskId=" + LabId.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);

                        sqlstr = "Delete from  HR_AnswerInfor  where AskId=" + LabId.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                    }
                }

                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);
            }
            catch (Exception e2)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e2);
            }
        }
        /// <summary>
        /// Sets IsHot=1 on the ticked questions, which FormatData then shows with the hot-question
        /// label. It follows the same transaction pattern as MoreCheckEvent.
        /// </summary>
        protected void MoreHotEvent(object sender, EventArgs e) {
            int i = 0;

            string sqlstr = "";

            DataSqlHelper.Instance.BeginTransaction();

            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked) {
                        System.Web.UI.WebControls.Label LabId = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                        sqlstr = "update HR_AskInfor set IsHot=1 where AskId=" + LabId.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                    }
                }

                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);
            }
            catch (Exception e2)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e2);
            }
        }
        /// <summary>
        /// Sets State=4 on every ticked row, which FormatData shows as recommended. It follows the
        /// same transaction pattern as MoreCheckEvent.
        /// </summary>
        protected void MoreReEvent(object sender, EventArgs e) {
            int i = 0;

            string sqlstr = "";

            DataSqlHelper.Instance.BeginTransaction();

            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked) {
                        System.Web.UI.WebControls.Label LabId = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                        sqlstr = "update HR_AskInfor set State=4 where AskId=" + LabId.Text.ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sqlstr);
                    }
                }

                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);
            }
            catch (Exception e2)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e2);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights check runs on every request, postbacks included. CheckRights gets the
            // session user id and the page URL without its query string, and a result of 0
            // redirects to the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if(!Page.IsPostBack){
                // The filter is built only on the first request, and postbacks reuse
                // FindCondition. AskId>0 serves as a base clause so that every later part can
                // start with " and".
                FindCondition = " where AskId>0";

                if(Request.QueryString.Count==0){
                    FindCondition = " where AskId>0";
                }else{

                    if (this.ContactKey(Request.QueryString.AllKeys, "State"))
                    {
                        // Parsing and re-formatting puts a plain integer into the clause. For
                        // example, ?State=03 adds " and State=3", while a non-numeric value throws
                        // a FormatException.
                        FindCondition = FindCondition + " and State=" + int.Parse(Request.QueryString["State"].ToString()).ToString();
                    }

                    if (this.ContactKey(Request.QueryString.AllKeys, "IsResolved"))
                    {
                        FindCondition = FindCondition + " and IsResolved=" + int.Parse(Request.QueryString["IsResolved"].ToString()).ToString();
                    }
                }

                this.GridDataBind(FindCondition);
            }
        }

        /// <summary>
        /// Adds a title search to the current filter. Any earlier title clause is cut off first, so
        /// repeated searches replace each other instead of stacking. For example, " where
        /// AskId&gt;0 and State=1 and AskTitle like '%old%'" is cut back to " where AskId&gt;0 and
        /// State=1" before the new text is added. This relies on the title clause always being the
        /// last part of FindCondition. An empty box leaves both filter and grid unchanged, and
        /// doubled quotes keep the text inside the SQL literal.
        /// </summary>
        protected void SaveButton3_Click(object sender, EventArgs e) {
            string txt = TextBox1.Text.Trim();

            if (txt != "")
            {
                int titlePos = FindCondition.IndexOf(" and AskTitle like '%", StringComparison.Ordinal);
                if (titlePos >= 0)
                {
                    FindCondition = FindCondition.Substring(0, titlePos);
                }
                FindCondition = FindCondition + " and AskTitle like '%" + txt.Replace("'", "''") + "%'";

                this.GridDataBind(FindCondition);
            }
        }
    }
}
