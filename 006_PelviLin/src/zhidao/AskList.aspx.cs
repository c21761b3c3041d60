/*
 * Searches and pages the public question list. On the first load with a Resolved query value, it
 * builds a WHERE clause in FindCondition: questions in state 3 or 4 joined to their user, filtered
 * by IsResolved and, when given, by a keyword in the title or details. It then binds page 1.
 * GridDataBind fetches one page through the HRb2b_GetRecordFromPage procedure, runs a separate
 * count for the totals and page label, and turns each repeater row into an encoded, truncated
 * link. The first, last, next, previous and go-to handlers recount with the same FindCondition,
 * move MyPage and rebind, so they need FindCondition and MyPage to keep their values across
 * postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelviLin.zhidao
{
    /// <summary>
    /// AskList 的摘要说明。
    /// </summary>
    public class AskList : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.ImageButton ImageButton5;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.LinkButton LBtfir;
        protected System.Web.UI.WebControls.LinkButton LBtlast;
        protected System.Web.UI.WebControls.LinkButton LBtnex;
        protected System.Web.UI.WebControls.LinkButton LBtpre;
        protected System.Web.UI.WebControls.Literal Literal6;
        public string KeyWord
        {

            get
            {
                // A missing ViewState entry reads as an empty string, never null.
                return this.ViewState["KeyWord"] == null ? "" : this.ViewState["KeyWord"].ToString();
            }
            set
            {
                this.ViewState["KeyWord"] = value;
            }
        }
        protected AskHeader AskHeader1;
        protected PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;
        protected System.Web.UI.WebControls.Repeater Repeater1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The query value is copied on every request, so it replaces any KeyWord kept in
            // ViewState.
            if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
            {
                KeyWord = Request.QueryString["KeyWord"].ToString();


            }
            if (!this.Page.IsPostBack)
            {
                SeoQuery("11");
              
                string Type = "";
                FindCondition = " HR_AskInfor.UserId=HR_CompanyUser.UserID and HR_AskInfor.State in(3,4)";
                // Without a Resolved key nothing is bound on the first load, and the repeater
                // stays empty.
                if (ContactKey(Request.QueryString.AllKeys, "Resolved"))
                {
                    Type = Request.QueryString["Resolved"].ToString();
                    int resolved;
                    // TryParse yields 0 on failure, so "x" becomes "0" and only digits reach the
                    // script call and the SQL.
                    int.TryParse(Type, out resolved);
                    Type = resolved.ToString();
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change2('" + Type + "');</script>");
                    if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
                    {
                        // In a keyword search the pager panel is hidden here, and nothing in this
                        // class shows it again.
                        Panel3.Visible = false;
                        // Quotes are doubled, but % and _ are left as they are, so they act as
                        // LIKE wildcards inside the keyword.
                        string safeKeyWord = KeyWord.Replace("'", "''");
                        FindCondition = FindCondition + "and IsResolved=" + Type + " and ( HR_AskInfor.AskTitle like '%" + safeKeyWord + "%' or HR_AskInfor.AskDetails like '%" + safeKeyWord + "%')";

                    }
                    GridDataBind(FindCondition, "1");
                }
            }
        }



        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="condition"></param>
        private void GridDataBind(string condition, string PageIndex)
        {
            string sqlstr = "";
            // Answer comes from a correlated subquery on the answer that HR_AskInfor.AnswerId
            // points to, so it must find at most one row per question.
            string seld = " HR_AskInfor.AskId,HR_AskInfor.AskTitle,HR_AskInfor.BeginDate,HR_CompanyUser.UserName,(Select ShortContent from HR_AnswerInfor where HR_AnswerInfor.AnswerId=HR_AskInfor.AnswerId)  as Answer";

            // Name/value pairs passed to the paging procedure; OrderType "0" gives ascending AskId
            // order, and the WHERE text goes in unchanged as strWhere.
            string[][] str = new string[][]{new string[]{"tblName","HR_AskInfor,HR_CompanyUser"},
										 new string[]{"strGetFields",seld},
										 new string[]{"fldName"," HR_AskInfor.AskId"},
										 new string[]{"PageSize",PageSize.ToString()},
										 new string[]{"PageIndex",PageIndex},
										 new string[]{"doCount","0"},
										 new string[]{"OrderType","0"},//设置排序类型, 非0值则降序
										 new string[]{"strWhere",condition}
									 };

            DataSet dsPageContent = new DataSet();

            dsPageContent = this.GetCustomersData("dbo.HRb2b_GetRecordFromPage", str);
            // The condition starts with a space, so "where" joined straight to it still forms
            // valid SQL.
            sqlstr = "select count(*) as count1 from HR_AskInfor,HR_CompanyUser where" + condition;
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_AskInfor");
            if (dv.Count > 0)
            {
                // With 10 or fewer matching rows (PageSize 10) everything fits on one page, so the
                // pager is hidden.
                if (int.Parse(dv[0]["count1"].ToString()) <= PageSize)
                {
                    Panel3.Visible = false;
                }
                // This is a ceiling division: 23 rows give (23 - 1) / 10 + 1 = 3 pages. Zero rows
                // give -1 / 10 + 1 = 1, because integer division truncates toward zero.
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                Literal1.Text = dv[0]["count1"].ToString();
                Literal6.Text = "总共&nbsp;<font color=red>" + Count1.ToString() + "</font>&nbsp;页&nbsp;当前是第&nbsp;<font color=red>" + MyPage.ToString() + "</font>&nbsp;页&nbsp;&nbsp;";

            }

            Repeater1.DataSource = dsPageContent.Tables[0].DefaultView;
            Repeater1.DataBind();
            int i = 0;
            string Url = "";
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < ((Repeater)Repeater1).Items.Count; i++)
            {
                // Literal7 must hold the AskId and Literal2 the title, both filled by the item
                // template.
                Literal l1 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal7");
                Literal l2 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal2");

                Url = "/zhidao/Ask_Detail/" + l1.Text.ToString() + HRhtml;
                // The title is cut to 40 by the shared helper and then HTML-encoded, so markup in
                // a title shows as text inside the link.
                l2.Text = "<a href='" + Url + "' target='_blank' class='a01'>" + HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(l2.Text.ToString(), 40)) + "</a>";

                if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
                {
                    KeyWord = Request.QueryString["KeyWord"].ToString();
                    if (KeyWord != "")
                    {
                        // The keyword is encoded the same way as the title, so ReplaceColor
                        // compares the two in the same encoded form.
                        l2.Text = ReplaceColor(l2.Text, HttpUtility.HtmlEncode(KeyWord));
                    }
                }

            }




        }
        //首页 
        protected void LBtfir_Click(object sender, System.EventArgs e)
        {
            // Going to page 1 disables the first and previous buttons and re-enables the forward
            // ones.
            LBtpre.Enabled = false;
            LBtfir.Enabled = false;
            LBtlast.Enabled = true; ;
            LBtnex.Enabled = true;
            MyPage = 1;
            GridDataBind(FindCondition, MyPage.ToString());
        }
        //尾页
        protected void LBtlast_Click(object sender, System.EventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            LBtlast.Enabled = false;
            LBtnex.Enabled = false;

            // The total is recounted on every click rather than stored, so the last page follows
            // the current data.
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_CompanyUser where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                // The last page number equals the page count; with zero rows it is 1.
                MyPage = Count1;
                GridDataBind(FindCondition, MyPage.ToString());
            }

        }
        //下一页
        protected void LBtnex_Click(object sender, System.EventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_CompanyUser where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                // Below the last page it advances one page, for example 2 of 3 becomes 3. On the
                // last page it only disables the forward buttons and does not rebind.
                if (MyPage != Count1)
                {
                    MyPage++;
                    GridDataBind(FindCondition, MyPage.ToString());
                }
                else
                {
                    LBtlast.Enabled = false;
                    LBtnex.Enabled = false;

                }

            }

        }
        //上一页
        protected void LBtpre_Click(object sender, System.EventArgs e)
        {
            LBtlast.Enabled = true;
            LBtnex.Enabled = true;

            // On page 1 nothing is rebound; only the backward buttons are disabled.
            if (MyPage != 1)
            {
                MyPage--;
                GridDataBind(FindCondition, MyPage.ToString());
            }
            else
            {
                LBtfir.Enabled = false;
                LBtpre.Enabled = false;

            }

        }
        //转到指定页
  
        protected void Go_TO_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            LBtlast.Enabled = true;
            LBtnex.Enabled = true;
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
            if (!jf.CheckNumber(TextBox1.Text.Trim()))
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script language='javascript'>alert('输入数字!');</script>");
            }
            else
            {
                // An input of "0" does nothing at all, while "1" also disables the backward
                // buttons.
                if (TextBox1.Text.Trim() != "0")
                {
                    if (TextBox1.Text.Trim() == "1")
                    {
                        LBtpre.Enabled = false;
                        LBtfir.Enabled = false;
                        LBtlast.Enabled = true;
                        LBtnex.Enabled = true;
                    }
                    DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_CompanyUser where " + FindCondition, "HR_AskInfor");
                    if (dv.Count > 0)
                    {
                        int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                        // Numbers at or above the page count are clamped to it, for example 7 with
                        // 3 pages becomes 3. When the count query returns no row, the typed value
                        // is used unchanged.
                        if (int.Parse(TextBox1.Text.Trim()) >= Count1)
                        {
                            TextBox1.Text = Count1.ToString();

                            LBtlast.Enabled = false;
                            LBtnex.Enabled = false;
                            LBtpre.Enabled = true;
                            LBtfir.Enabled = true;
                        }
                    }
                    // The value is parsed after clamping, and the box is cleared once the page is
                    // bound.
                    MyPage = int.Parse(TextBox1.Text.Trim());
                    GridDataBind(FindCondition, MyPage.ToString());
                    TextBox1.Text = "";
                }
            }
        }

        protected void LinkButton1_Click(object sender, System.EventArgs e)
        {
            // Redirects to the resolved (1) list with the current KeyWord, which Page_Load then
            // reads back from the query string; LinkButton2 does the same for 0.
            Response.Redirect("/zhidao/AskList.aspx?Resolved=1&KeyWord=" + KeyWord);
        }

        protected void LinkButton2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("/zhidao/AskList.aspx?Resolved=0&KeyWord=" + KeyWord);
        }
        /// <summary>
        /// Drives both the procedure's page size and every page-count calculation, so it must stay
        /// above zero.
        /// </summary>
        protected int PageSize = 10;
    }
}
