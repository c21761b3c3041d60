/*
 * Lists the questions the signed-in member has answered, filtered by a tab picked through the
 * State query value, and lets the member remove an answer. Page_Load builds a WHERE clause in
 * FindCondition from the session user id and the tab. GridDataBind joins answers to their
 * questions with that clause and binds the grid, and FormatData then rewrites each bound row's
 * literals and links. The grid's command and paging handlers rebind with FindCondition, so it must
 * hold the clause before they run. A startup script calls the client function Change with the
 * active tab on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.UI.WebControls.EzDataGrid;
namespace PelviLin.Member
{
    public class Manage_MyAnswer : PelviLin.PririVik_Base.MemberPage
    {
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        protected HyperLink HyperLink4;

        #region "处理数据网格控件事件处理代码"
        /// <summary>
        /// DataGrid命令事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // The question id is read from the second cell of the clicked row, so the grid's
            // column layout must keep it there.
            string strId = e.Item.Cells[1].Text;
            string condition = "";
            if (e.CommandName == "DeleteR")//删除选择的记录
            {
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + strId, "HR_AnswerInfor");//首先判断是否有回答
                if (dv.Count > 0 && dv[0]["count1"].ToString() == "0")
                {
                    this.RegisterMessageBox("该问题已经有回答，不允许删除，请联系系统管理员！");
                    return;
                }
                else
                {
                    // The delete matches both the clicked question's AskId and the session user's
                    // UserId, so only the member's own answers to that question are removed.
                    condition = "Delete from  HR_AnswerInfor  where AskId=" + strId + " and UserId=" + this.Session["FrontUserId"].ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(condition);
                }
            }
            // Every command, not only DeleteR, ends with a rebind using the current filter, so the
            // grid reflects the table after the change.
            GridDataBind(FindCondition);
        }
        /// <summary>
        /// Paging keeps the filter chosen on first load by rebinding with FindCondition.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }
        protected void EzBaseDataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region "格式化数据网格内容"
        /// <summary>
        /// 绑定前格式化数据
        /// </summary>
        private void FormatData()
        {
            // Runs after DataBind because it reads and rewrites the controls inside each bound
            // item, which exist only once the grid has been bound.
            JalneMex.Service.JudgeFunction MyFun = new JalneMex.Service.JudgeFunction();
            int i = 0;
            DataView dv = new DataView();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                #region 格式化分数显示
                Literal LblCount = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal1")));
                // A score of "0" keeps its plain text; any other value, say 20, becomes a gold
                // icon followed by "20分" in red.
                if (LblCount.Text.ToString() != "0")
                {
                    LblCount.Text = "<img src='images/glod.gif' width='10' height='12' /><span class='font12_red'> " + LblCount.Text.ToString() + "分</span>";
                }
                #endregion
                Literal id = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal5")));
                Literal adddate = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal4")));
                adddate.Text = MyFun.FormatDate(adddate.Text).ToString();


                HyperLink wordTitle = ((HyperLink)(EzBaseDataGrid1.Items[i].FindControl("HyperLink1")));//格式化提问标题，使之唯一显示提问详细页面              
                // The detail link is the fixed path, then the question id from Literal5, then the
                // HRhtml suffix.
                wordTitle.NavigateUrl ="/zhidao/Ask_Detail/" + id.Text.Trim() + HRhtml;

                Literal AnswerCount = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal2")));//获取回答个数
                // The answer count is queried once for every row, so a page of 20 rows issues 20
                // extra count queries.
                dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + id.Text.ToString(), "HR_AnswerInfor");
                if (dv.Count > 0)
                {
                    AnswerCount.Text = dv[0]["count1"].ToString();
                }


                //格式化图标和显示
                Literal state = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal3")));
                Literal AskState = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal6")));
                Literal IsResolved = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal7")));
                Literal ResultState = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal8")));
                Literal SubDate = ((Literal)(EzBaseDataGrid1.Items[i].FindControl("Literal9")));
                // The four status checks run in order, and each later match overwrites the icon
                // and date text set by an earlier one. A row under review (ResultState 1) whose
                // question is still open (AskState 0) therefore ends up with the open icon and the
                // countdown.
                if (ResultState.Text.ToString() == "1" || ResultState.Text.ToString() == "2")
                {
                    state.Text = "<img src='images/ico1.gif' alt='审核中的问题' width='15' height='13' />";
                    adddate.Text = MyFun.FormatDate(adddate.Text).ToString();
                }
                if (AskState.Text.ToString() == "1" && IsResolved.Text.ToString() != "0")
                {
                    state.Text = "<img src='images/ico4.gif' alt='已解决的问题' width='15' height='13' />";
                    adddate.Text = MyFun.FormatDate(adddate.Text).ToString();
                }
                if (AskState.Text.ToString() == "0")
                {
                    state.Text = "<img src='images/ico2.gif' alt='未解决的问题' width='15' height='13' />";
                    // For open questions the date column shows the days left from SubDate, which
                    // the query computes as datediff in days from now to EndDate; an EndDate five
                    // days ahead gives 5.
                    adddate.Text = "离问题结束还有" + SubDate.Text.ToString() + "天";
                }
                if (AskState.Text.ToString() == "1" && IsResolved.Text.ToString() == "0")
                {
                    state.Text = "<img src='images/ico5.gif' alt='关闭的问题' width='15' height='13' />";
                    adddate.Text = MyFun.FormatDate(adddate.Text).ToString();
                }


            }
            if (dv != null)
                dv.Dispose();
        }
        #endregion

        #region "DataGrid重新绑定数据"
        private void GridDataBind(string condition)
        {
            // The condition must begin with its own WHERE and supply the join between the two
            // tables, because the FROM lists them with a comma and no join predicate. Results come
            // newest question id first.
            string strSql = "select HR_AskInfor.AskId,HR_AnswerInfor.UserId,HR_AnswerInfor.IsOk,HR_AnswerInfor.State ,HR_AskInfor.AnswerId,HR_AnswerInfor.AddDate,HR_AskInfor.AskTitle,HR_AskInfor.Add_Cents,HR_AskInfor.State as AskState,HR_AskInfor.BeginDate,HR_AskInfor.EndDate,HR_AskInfor.IsResolved,datediff(day,getdate(),HR_AskInfor.enddate) as SubDate from  HR_AnswerInfor,HR_AskInfor " + condition + " order by HR_AnswerInfor.AskId desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_AnswerInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            // Formatting follows binding because it works on the grid items that DataBind just
            // created.
            FormatData();
        }
        #endregion

        #region "Page_Load事件"
        protected void Page_Load(object sender, EventArgs e)
        {
            string State;
            if (!this.Page.IsPostBack)
            {
                //显示该用户的回答总个数
                string strSql = "select  count(*) as count1 from HR_AnswerInfor where UserId=" + this.Session["FrontUserId"].ToString();
                DataView dv = new DataView();
                dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_AnswerInfor");
                HyperLink2.Text = "全部回答(" + dv[0]["count1"].ToString() + ")";
                //已采纳的回答总个数
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_AnswerInfor where IsOK='已采纳' and UserId=" + this.Session["FrontUserId"].ToString(), "HR_AnswerInfor");
                HyperLink3.Text = "已采纳回答(" + dv[0]["count2"].ToString() + ")";
                // The third tab counts answers with State 1, the same state the State=1 link
                // filters the grid by.
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_AnswerInfor where State=1 and UserId=" + this.Session["FrontUserId"].ToString(), "HR_AnswerInfor");
                HyperLink4.Text = "审核中的回答(" + dv[0]["count2"].ToString() + ")";

                // The tab links map to query values: none for all answers, 0 for accepted answers
                // and 1 for answers under review.
                HyperLink2.NavigateUrl = "Manage_MyAnswer.aspx";
                HyperLink3.NavigateUrl = "Manage_MyAnswer.aspx?State=0";
                HyperLink4.NavigateUrl = "Manage_MyAnswer.aspx?State=1";
                if (this.ContactKey(this.Request.QueryString.AllKeys, "State"))
                {
                    int tag = int.Parse(this.Request.QueryString["State"].ToString());
                    // Any non-zero tag filters on HR_AnswerInfor.State equal to it, so ?State=1
                    // lists answers under review. Tag 0 switches to the accepted filter on IsOK
                    // instead of matching State 0.
                    if (tag != 0)
                        FindCondition = " where HR_AskInfor.AskId=HR_AnswerInfor.AskId and HR_AnswerInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and HR_AnswerInfor.State=" + tag;
                    else
                        FindCondition = "where HR_AskInfor.AskId=HR_AnswerInfor.AskId and HR_AnswerInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and IsOK='已采纳'";


                    State = tag.ToString();
                    // The tag is passed to the client Change call under key qjp; a second
                    // registration with the same type and key would be ignored.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + State + "');</script>");
                }
                else
                {
                    FindCondition = " where HR_AskInfor.AskId=HR_AnswerInfor.AskId and HR_AnswerInfor.UserId=" + this.Session["FrontUserId"].ToString();
                }

                GridDataBind(FindCondition);
                if (dv != null)
                    dv.Dispose();
            }
            else
            {
                int stateValue;
                // On postback the filter is not rebuilt here; only the client Change call is
                // registered again, with the State value if it parses as an integer.
                if (this.ContactKey(this.Request.QueryString.AllKeys, "State") && int.TryParse(this.Request.QueryString["State"], out stateValue))
                {
                    State = stateValue.ToString();
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + State + "');</script>");
                }
                else
                {
                    // Without a usable State value the client call gets '3', a value that none of
                    // the tab links use.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('3');</script>");
                }
            }
        }
        #endregion
    }
}
