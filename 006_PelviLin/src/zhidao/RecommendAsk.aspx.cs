/*
 * Lists recommended questions, ten per page, with the largest AskId first. The WHERE clause joins
 * each question to HR_AskClass through BigId and keeps only state 4. GridDataBind pages through
 * the HRb2b_GetRecordFromPage procedure and counts with the same join and condition for the page
 * label. For each row it then builds the title link, runs one more count for that question's
 * answers, and picks the status icons. The paging handlers recount over HR_AskInfor,HR_AskClass,
 * update MyPage and rebind, so FindCondition and MyPage must keep their values across postbacks.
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
    /// RecommendAsk 的摘要说明。
    /// </summary>
    public class RecommendAsk : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.ImageButton ImageButton5;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.LinkButton LBtfir;
        protected System.Web.UI.WebControls.LinkButton LBtlast;
        protected System.Web.UI.WebControls.LinkButton LBtnex;
        protected System.Web.UI.WebControls.LinkButton LBtpre;
        protected System.Web.UI.WebControls.Literal Literal6;
        protected AskHeader AskHeader1;
        protected PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
              
                // The combined State in(3,4) and state=4 tests leave only state 4 rows.
                FindCondition = " HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4) and  HR_AskInfor.state=4 ";
                GridDataBind(FindCondition, "1");

            }

        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="condition"></param>
        private void GridDataBind(string condition,string PageIndex)
        {
            // strGetFields "*" returns the columns of both joined tables, and the item template
            // reads them into the Literal controls looked up below.
            string[][] str = new string[][]{new string[]{"tblName","HR_AskInfor,HR_AskClass"},
										 new string[]{"strGetFields","*"},
										 new string[]{"fldName","HR_AskInfor.AskId"},
										 new string[]{"PageSize",PageSize.ToString()},
										 new string[]{"PageIndex",PageIndex},
										 new string[]{"doCount","0"},
										 new string[]{"OrderType","1"},//设置排序类型, 非0值则降序
										 new string[]{"strWhere",condition}
									 };

            DataSet dsPageContent = new DataSet();

            dsPageContent = this.GetCustomersData("dbo.HRb2b_GetRecordFromPage", str);


            // This count uses the same join and condition as the procedure, so the page total
            // matches the rows being paged.
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + condition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                // With PageSize 10, ten or fewer rows mean a single page, so the pager panel is
                // hidden.
                if (int.Parse(dv[0]["count1"].ToString()) <= PageSize)
                {
                    Panel3.Visible = false;
                }
                // This is a ceiling division: 11 rows give (11 - 1) / 10 + 1 = 2 pages. Zero rows
                // give 1.
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                Literal6.Text = "总共&nbsp;<font color=red>" + Count1.ToString() + "</font>&nbsp;页&nbsp;当前是第&nbsp;<font color=red>" + MyPage.ToString() + "</font>&nbsp;页&nbsp;&nbsp;";

            }

            Repeater1.DataSource = dsPageContent.Tables[0].DefaultView;
            Repeater1.DataBind();

            int i = 0;
            string Url = "";
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < ((Repeater)Repeater1).Items.Count; i++)
            {
                // Literal5 supplies the AskId used in the URL and in the answer count; Literal7
                // receives that count; Literal1 holds the title; Literal8 shows the gold icon
                // driven by Literal3.
                Literal l1 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal5");
                Literal l2 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal7");
                Literal l3 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal1");
                Literal l4 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal8");
                Literal l5 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal4");
                Literal l6 = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal3");

                Url = "/zhidao/Ask_Detail/" + l1.Text.ToString() + HRhtml;
                // The title is cut to 25 here, shorter than the 40 used on the ask list, and
                // HTML-encoded before it goes into the link.
                l3.Text = "<a href='" + Url + "' target='_blank' >" + HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(l3.Text.ToString(), 25)) + "</a>";
                // This runs one count query per row, so a full page adds ten database calls on top
                // of the paging call.
                DataView all = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + l1.Text.ToString());
                if (all.Count > 0)
                {
                    l2.Text = all[0]["count1"].ToString();
                }
                // Any Literal3 text other than "0", including an empty one, makes Literal8 and
                // Literal3 visible and shows the gold image.
                if (l6.Text.ToString() != "0")
                {
                    l4.Visible = true;
                    l6.Visible = true;

                    l4.Text = "<img src='imges/glod.gif' width='10' height='12' />";
                }
                Literal workState = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal9");
                Literal workImg = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal10");
                Literal isR = (Literal)((Repeater)Repeater1).Items[i].FindControl("Literal11");
                // Checks run in order and later ones overwrite earlier ones. For example, Literal9
                // "2" with Literal11 "0" ends with the unresolved icon, not the under-review icon.
                if (workState.Text.ToString() == "1" || workState.Text.ToString() == "2")
                {
                    workImg.Text = "<img src='imges/ico1.gif' alt='审核中的问题' width='15' height='13' />";
                }
                if (isR.Text.ToString() == "1")
                {
                    workImg.Text = "<img src='imges/ico5.gif' alt='已解决的问题' width='15' height='13' />";
                }
                if (isR.Text.ToString() == "0")
                {
                    workImg.Text = "<img src='imges/ico2.gif' alt='未解决的问题' width='15' height='13' />";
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

            // The total is recounted with the HR_AskClass join, so the last page matches what
            // GridDataBind counts.
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                MyPage = Count1;
                GridDataBind(FindCondition, MyPage.ToString());
            }
        }
        //下一页
        protected void LBtnex_Click(object sender, System.EventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                // Below the last page it advances one page; on the last page it only disables the
                // forward buttons and does not rebind.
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
             JalneMex.Service.JudgeFunction jf= new JalneMex.Service.JudgeFunction();
            if (!jf.CheckNumber(TextBox1.Text.Trim()))
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script language='javascript'>alert('输入数字!');</script>");
            }
            else
            {
                // An input of "0" does nothing, while "1" also disables the backward buttons
                // before binding.
                if (TextBox1.Text.Trim() != "0")
                {
                    if (TextBox1.Text.Trim() == "1")
                    {
                        LBtpre.Enabled = false;
                        LBtfir.Enabled = false;
                        LBtlast.Enabled = true;
                        LBtnex.Enabled = true;
                    }
                    DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
                    if (dv.Count > 0)
                    {
                        int Count1 = (int.Parse(dv[0]["count1"].ToString()) - 1) / PageSize + 1;
                        // Numbers at or above the page count are clamped, for example 9 with 2
                        // pages becomes 2 and disables the forward buttons.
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
        /// <summary>
        /// Sets both the procedure's page size and the page-count divisor, so it must stay above
        /// zero.
        /// </summary>
        protected int PageSize = 10;
    }
}
