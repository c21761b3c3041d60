/*
 * Lists the signed-in member's saved questions in a paged grid and lets the member remove entries.
 * On the first request, Page_Load counts the member's HR_AskCollection rows for the HyperLink2
 * label. It then stores a join-and-user filter in the inherited FindCondition and binds the grid.
 * On later postbacks, paging and delete commands rebind through GridDataBind with that same stored
 * filter. Every bind ends in FormatData, which turns each row's literals into icons, links, answer
 * counts and date or countdown text.
 */
namespace PelviLin.Member
{
    using JalneMex.Service;
    using PelviLin.PririVik_Base;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Manage_AskCollection : MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HtmlHead Head1;
        protected HyperLink HyperLink2;

        /// <summary>
        /// Cell 0 holds the collection row's Id, which is spliced into the DELETE. Only the
        /// "DeleteR" command deletes, but every command rebinds, so the grid always shows the table
        /// as it now stands.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            string cmdText = e.Item.Cells[0].Text;
            if (e.CommandName == "DeleteR")
            {
                cmdText = "Delete from  HR_AskCollection  where Id=" + cmdText;
                DataSqlHelper.Instance.ExecuteNonQuery(cmdText);
            }
            this.GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// Rebinding with the stored FindCondition keeps every page inside the same member's rows.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// Must run after DataBind, because the grid's Items and their templated controls exist
        /// only once bound. Each control is found by ID and cast, so a template missing any of
        /// these IDs throws.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            DataView view = new DataView();
            JudgeFunction function = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Literal literal = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal1");
                // A value of "0" stays as plain text; any other value is wrapped with the icon and
                // a unit suffix.
                if (literal.Text.ToString() != "0")
                {
                    literal.Text = "<img src='images/glod.gif' width='10' height='12' /><span class='font12_red'> " + literal.Text.ToString() + "分</span>";
                }
                Literal literal2 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal5");
                Literal literal3 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal4");
                literal3.Text = function.FormatDate(literal3.Text).ToString();
                HyperLink link = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                // Literal5 supplies the question id for both the detail URL and the answer-count
                // query below.
                link.NavigateUrl = "/zhidao/Ask_Detail/" + literal2.Text.Trim() + this.HRhtml;
                Literal literal4 = (Literal)this.EzBaseDataGrid1.Items[i].FindControl("Literal2");
                // Runs one query per row. count(*) returns a single row even when there are no
                // answers, so Literal2 then shows "0".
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
                // The four checks run in order with no early exit, so a later match overwrites an
                // earlier one. For example, Literal8 "1" with Literal6 "0" ends with the ico2 icon
                // and the countdown text, not the ico1 icon.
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
                    // Replaces the date text with the day count taken from Literal9.
                    literal3.Text = "离问题结束还有" + literal9.Text.ToString() + "天";
                }
                if ((literal6.Text.ToString() == "1") && (literal7.Text.ToString() == "0"))
                {
                    literal5.Text = "<img src='images/ico5.gif' alt='关闭的问题' width='15' height='13' />";
                    literal3.Text = function.FormatDate(literal3.Text).ToString();
                }
            }
            // view is reassigned for each row, so this disposes only the last row's result.
            if (view != null)
            {
                view.Dispose();
            }
        }

        private void GridDataBind(string condition)
        {
            // The two tables are listed without a join, so the condition must supply both the
            // WHERE keyword and the join. SubDate is the number of days from now until enddate: an
            // end date three days ahead gives 3, and a past one gives a negative value. The most
            // recent collection entries come first.
            string cmdText = "select HR_AskInfor.AskId,HR_AskInfor.UserId,HR_AskInfor.AskTitle,HR_AskInfor.Add_Cents,HR_AskInfor.State,HR_AskInfor.BeginDate,HR_AskInfor.EndDate,HR_AskInfor.IsResolved,HR_AskInfor.AnswerId,datediff(day,getdate(),HR_AskInfor.enddate) as SubDate,HR_AskCollection.Id from HR_AskCollection, HR_AskInfor " + condition + " order by HR_AskCollection.Id desc";
            DataView source = DataSqlHelper.Instance.ExecuteDataView(cmdText, "HR_AskCollection");
            this.EzBaseDataGrid1.DataSource = source;
            this.EzBaseDataGrid1.DataBind();
            this.FormatData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first request; on postbacks the event handlers rebind
            // it. Session["FrontUserId"] must be set, or ToString throws.
            if (!this.Page.IsPostBack)
            {
                string str = "select  count(*) as count1 from HR_AskCollection where UserId=" + this.Session["FrontUserId"].ToString();
                DataView view = new DataView();
                view = DataSqlHelper.Instance.ExecuteDataView(str, "HR_AskCollection");
                this.HyperLink2.Text = "问题收藏(" + view[0]["count1"].ToString() + ")";
                this.FindCondition = " where HR_AskCollection.AskId=HR_AskInfor.AskId and HR_AskCollection.UserId=" + this.Session["FrontUserId"].ToString();
                this.GridDataBind(this.FindCondition);
                if (view != null)
                {
                    view.Dispose();
                }
            }
        }
    }
}
