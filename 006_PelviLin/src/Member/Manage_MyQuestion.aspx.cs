/*
 * Shows the signed-in member's own questions in a paged grid with three filter links, and lets the
 * member delete a question that has no answers yet. On the first request, Page_Load labels the
 * links with counts for all, expired-unresolved and State=1 questions. It then picks a filter from
 * the optional State query value, stores it in the inherited FindCondition and binds. Later paging
 * and delete postbacks rebind through GridDataBind with that stored filter, and every bind ends in
 * FormatData. Every request also registers a startup call to a client-side Change function
 * carrying the selected filter.
 */
namespace PelviLin.Member
{
    using JalneMex.Service;
    using PelviLin.PririVik_Base;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;
    using System.Web.UI.WebControls;

    public class Manage_MyQuestion : MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        protected HyperLink HyperLink4;

        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cell 0 carries the question's AskId, which is spliced into both queries below.
            string str = e.Item.Cells[0].Text;
            string cmdText = "";
            if (e.CommandName == "DeleteR")
            {
                // Deletion is refused when any HR_AnswerInfor row refers to the question. The
                // early return also skips the rebind, so the grid stays as it was.
                DataView view = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + str, "HR_AskInfor");
                if ((view.Count > 0) && (view[0]["count1"].ToString() != "0"))
                {
                    this.RegisterMessageBox("该问题已经有回答，不允许删除，请联系系统管理员！");
                    return;
                }
                // Only the question row itself is removed.
                cmdText = "Delete from  HR_AskInfor  where AskId=" + str;
                DataSqlHelper.Instance.ExecuteNonQuery(cmdText);
            }
            // Reached for every command except a refused delete.
            this.GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// Rebinding with the stored FindCondition keeps the chosen filter while paging.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// Must run after DataBind, since row controls exist only once bound. Each control is found
        /// by ID and cast, so a missing ID throws.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            DataView view = new DataView();
            JudgeFunction function = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Literal literal = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal1");
                if (literal.Text.ToString() != "0")
                {
                    literal.Text = "<img src='images/glod.gif' width='10' height='12' /><span class='font12_red'> " + literal.Text.ToString() + "分</span>";
                }
                Literal literal2 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal5");
                Literal literal3 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal4");
                literal3.Text = function.FormatDate(literal3.Text).ToString();
                HyperLink link = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                link.NavigateUrl = "/zhidao/Ask_Detail/" + literal2.Text.Trim() + this.HRhtml;
                Literal literal4 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal2");
                // count(*) always yields one row, so a question with no answers shows "0".
                view = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + literal2.Text.ToString(), "HR_AskInfor");
                if (view.Count > 0)
                {
                    literal4.Text = view[0]["count1"].ToString();
                }
                Literal literal5 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal3");
                Literal literal6 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal6");
                Literal literal7 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal7");
                Literal literal8 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal8");
                Literal literal9 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal9");
                // The checks run in sequence without exiting, so the last match wins. For example,
                // Literal8 "2" with Literal6 "1" and Literal7 "0" ends with the ico5 icon.
                if ((literal8.Text.ToString() == "1") || (literal8.Text.ToString() == "2"))
                {
                    literal5.Text = "<img src='images/ico1.gif' alt='审核中的问题' width='15' height='13' />";
                    literal3.Text = function.FormatDate(literal3.Text).ToString();
                }
                if ((literal6.Text.ToString() == "1") && (literal7.Text.ToString() != "0"))
                {
                    literal5.Text = "<img src='images/ico4.gif' alt='已解决的问题' width='15' height='13' />";
                    literal3.Text = function.FormatDate(literal3.Text).ToString();
                }
                if (literal6.Text.ToString() == "0")
                {
                    literal5.Text = "<img src='images/ico2.gif' alt='未解决的问题' width='15' height='13' />";
                    // For open questions, the date is replaced by the day count from Literal9.
                    literal3.Text = "离问题结束还有" + literal9.Text.ToString() + "天";
                }
                if ((literal6.Text.ToString() == "1") && (literal7.Text.ToString() == "0"))
                {
                    literal5.Text = "<img src='images/ico5.gif' alt='关闭的问题' width='15' height='13' />";
                    literal3.Text = function.FormatDate(literal3.Text).ToString();
                }
            }
            // Only the view from the last row is disposed here.
            if (view != null)
            {
                view.Dispose();
            }
        }

        private void GridDataBind(string condition)
        {
            // Reads a single table, so the condition must begin with WHERE. SubDate counts days
            // from now to enddate, for example 3 for an end date three days ahead and negative
            // once it has passed. The newest AskId comes first.
            string cmdText = "select AskId,UserId,AskTitle,Add_Cents,State,BeginDate,EndDate,IsResolved,AnswerId,datediff(day,getdate(),enddate) as SubDate from  HR_AskInfor " + condition + " order by HR_AskInfor.AskId desc";
            DataView source = DataSqlHelper.Instance.ExecuteDataView(cmdText, "HR_AskInfor");
            this.EzBaseDataGrid1.DataSource = source;
            this.EzBaseDataGrid1.DataBind();
            this.FormatData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first request; postbacks rely on the event handlers.
            // Session["FrontUserId"] must be set, or ToString throws.
            if (!this.Page.IsPostBack)
            {
                string str = "select  count(*) as count1 from HR_AskInfor where UserId=" + this.Session["FrontUserId"].ToString();
                DataView view = new DataView();
                view = DataSqlHelper.Instance.ExecuteDataView(str, "HR_AskInfor");
                this.HyperLink2.Text = "全部提问(" + view[0]["count1"].ToString() + ")";
                // A question counts as expired when it is unresolved and its end date is before
                // now. DateTime.Now.ToString() uses the current culture's format, so the database
                // must be able to parse that literal for the comparison to hold.
                view = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_AskInfor where IsResolved=0 and UserId=" + this.Session["FrontUserId"].ToString() + " and enddate<'" + System.DateTime.Now.ToString() + "'", "HR_AskInfor");
                this.HyperLink3.Text = "过期提问(" + view[0]["count2"].ToString() + ")";
                view = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_AskInfor where State=1 and UserId=" + this.Session["FrontUserId"].ToString(), "HR_AskInfor");
                this.HyperLink4.Text = "审核中的提问(" + view[0]["count2"].ToString() + ")";
                // The links select filters: no State shows all questions, State=0 shows expired
                // ones and State=1 shows those under review.
                this.HyperLink2.NavigateUrl = "Manage_MyQuestion.aspx";
                this.HyperLink3.NavigateUrl = "Manage_MyQuestion.aspx?State=0";
                this.HyperLink4.NavigateUrl = "Manage_MyQuestion.aspx?State=1";
                if (this.ContactKey(base.Request.QueryString.AllKeys, "State"))
                {
                    // int.Parse throws FormatException on a non-numeric State, which fails the
                    // page.
                    int num = int.Parse(base.Request.QueryString["State"].ToString());
                    // Any non-zero value filters on that state number; for example, State=1 adds "
                    // and state=1". Zero selects the expired filter instead.
                    if (num != 0)
                    {
                        this.FindCondition = " where HR_AskInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and state=" + num.ToString();
                    }
                    else
                    {
                        // No leading space is needed, because the query text in GridDataBind
                        // already ends with one before the condition.
                        this.FindCondition = "where IsResolved=0 and HR_AskInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and enddate<'" + System.DateTime.Now.ToString() + "'";
                    }
                    // The raw query text is passed to the script. So "01" filters as state 1 but
                    // sends '01' to Change, while a postback sends the reparsed '1'.
                    string strOpenId = base.Request.QueryString["State"].ToString();
                    base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('" + strOpenId + "');</script>");
                }
                else
                {
                    this.FindCondition = " where HR_AskInfor.UserId=" + this.Session["FrontUserId"].ToString();
                }
                this.GridDataBind(this.FindCondition);
                // Only the last of the three count views is disposed.
                if (view != null)
                {
                    view.Dispose();
                }
            }
            else if (this.ContactKey(base.Request.QueryString.AllKeys, "State"))
            {
                string str3 = int.Parse(base.Request.QueryString["State"].ToString()).ToString();
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('" + str3 + "');</script>");
            }
            else
            {
                // With no State value, the client is sent '3'.
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('3');</script>");
            }
        }
    }
}
