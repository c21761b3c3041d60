/*
 * Lists unresolved questions page by page, PageSize rows at a time, through a paging stored
 * procedure. Navigation uses first, previous, next and last buttons plus a jump-to-page box.
 * Page_Load sets FindCondition once. The paging handlers expect FindCondition and MyPage to keep
 * their values between requests: they recompute the page count from a count query, set which
 * buttons are enabled and call GridDataBind. GridDataBind fills the repeater, then rewrites each
 * item's literals with a link, an answer count and an optional marker.
 */
namespace PelviLin.zhidao
{
    using JalneMex.Service;
    using PelviLin.PririVik_Base;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// NoResolved 的摘要说明。
    /// </summary>
    public class NoResolved : FrontPage
    {
        protected AskHeader AskHeader1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;
        protected ImageButton ImageButton5;
        protected LinkButton LBtfir;
        protected LinkButton LBtlast;
        protected LinkButton LBtnex;
        protected LinkButton LBtpre;
        protected Literal Literal6;
        protected Panel Panel3;
        protected Repeater Repeater1;
        protected TextBox TextBox1;
        protected int PageSize = 10;

        protected void Go_TO_Click(object sender, ImageClickEventArgs e)
        {
            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;
            JudgeFunction function = new JudgeFunction();
            // Non-numeric input only raises an alert, and "0" does nothing at all; in both cases
            // all four buttons stay enabled.
            if (!function.CheckNumber(this.TextBox1.Text.Trim()))
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script language='javascript'>alert('输入数字!');</script>");
            }
            else if (this.TextBox1.Text.Trim() != "0")
            {
                // Page 1 has no previous page, so first and previous are disabled.
                if (this.TextBox1.Text.Trim() == "1")
                {
                    this.LBtpre.Enabled = false;
                    this.LBtfir.Enabled = false;
                    this.LBtlast.Enabled = true;
                    this.LBtnex.Enabled = true;
                }


                DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
                if (dv1.Count > 0)
                {

                    // The page count rounds up: 25 rows give (25-1)/10+1 = 3, and 0 rows give
                    // -1/10+1 = 1 because integer division truncates toward zero.
                    int sum = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                    // A request at or beyond the last page is clamped to it, e.g. 7 with 3 pages
                    // becomes 3, and next and last are disabled.
                    if (!(int.Parse(this.TextBox1.Text.Trim()) < sum))
                    {
                        this.TextBox1.Text = sum.ToString();
                        this.LBtlast.Enabled = false;
                        this.LBtnex.Enabled = false;
                        LBtpre.Enabled = true;
                        LBtfir.Enabled = true;
                    }

                }

                MyPage = int.Parse(this.TextBox1.Text.Trim());
                this.GridDataBind(FindCondition, MyPage.ToString());
                // The box is cleared after binding so the next jump starts empty.
                this.TextBox1.Text = "";



            }
        }

        #region GridDataBind
        private void GridDataBind(string condition, string PageIndex)
        {
            DataSet ds = new DataSet();

            // Name/value pairs passed to the paging procedure; PageIndex counts from 1, as
            // Page_Load passes "1" for the first page.
            string[][] ParaSql = new string[][]{
			  new string[]	{"tblName","HR_AskInfor,HR_AskClass" },
				new string[]{"strGetFields","*" },
			    new string[]{"fldName","HR_AskInfor.AskId" },
                new string[]{"PageSize",PageSize.ToString()},
				new string[]{"PageIndex",PageIndex},
				new string[]{"doCount","0" },
				new string[]{"OrderType","1"},
                new string[]{"strWhere",condition }
				};

            ds = this.GetCustomersData("dbo.PririVik_GetRecordFromPage", ParaSql);





            // A separate count query with the same condition drives the pager, independently of
            // the procedure's own result.
            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + condition, "HR_AskInfor");

            if (dv1.Count > 0)
            {

                // The pager panel is hidden when all rows fit on one page, i.e. the count is
                // PageSize or less.
                if (!(int.Parse(dv1[0]["count1"].ToString()) > PageSize))
                {
                    this.Panel3.Visible = false;
                }

                int sum = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                this.Literal6.Text = "总共&nbsp;<font color=red>" + sum.ToString() + "</font>&nbsp;页&nbsp;当前是第&nbsp;<font color=red>" + MyPage.ToString() + "</font>&nbsp;页&nbsp;&nbsp;";

            }



            this.Repeater1.DataSource = ds.Tables[0].DefaultView;
            this.Repeater1.DataBind();


            int i = 0;
            string Link = "";
            JalneMex.Service.JudgeFunction fun = new JalneMex.Service.JudgeFunction();
            // Each item's literals arrive holding bound values; Literal5 supplies the question id
            // used for both the link and the answer count.
            for (i = 0; i < Repeater1.Items.Count; i++)
            {
                Literal lit_ID = (Literal)Repeater1.Items[i].FindControl("Literal5");
                Literal lit_Hf = (Literal)Repeater1.Items[i].FindControl("Literal7");

                Literal lit_title = (Literal)Repeater1.Items[i].FindControl("Literal1");
                Literal lit_zuiJia = (Literal)Repeater1.Items[i].FindControl("Literal8");

                Literal lit_JiFen = (Literal)Repeater1.Items[i].FindControl("Literal4");
                Literal lit_Jifen = (Literal)Repeater1.Items[i].FindControl("Literal3");

                Link = "/zhidao/Ask_Detail/" + lit_ID.Text.ToString() + this.HRhtml;

                // The title is cut to 25 characters, HTML-encoded, and wrapped in the detail link.
                lit_title.Text = "<a href='" + Link + "' target='_blank' >" + Server.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(lit_title.Text.ToString(), 25)) + "</a>";

                // One count query runs per listed question, reusing dv1 for its result.
                dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + lit_ID.Text.ToString());


                if (dv1.Count > 0)
                    lit_Hf.Text = dv1[0]["count1"].ToString();

                // A value in Literal3 other than "0" shows that literal and the marker image in
                // Literal8.
                if (lit_Jifen.Text.ToString() != "0")
                {
                    lit_zuiJia.Visible = true;
                    lit_Jifen.Visible = true;
                    lit_zuiJia.Text = "<img src='imges/glod.gif' width='10' height='12' />";
                }


            }
        }



        #endregion

        #region 按钮

        protected void LBtfir_Click(object sender, EventArgs e)
        {
            this.LBtpre.Enabled = false;
            this.LBtfir.Enabled = false;
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;

            // Always rebinds page 1, whatever the current page.
            MyPage = 1;
            this.GridDataBind(FindCondition, MyPage.ToString());



        }

        protected void LBtlast_Click(object sender, EventArgs e)
        {
            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;
            this.LBtlast.Enabled = false;
            this.LBtnex.Enabled = false;

            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv1.Count > 0)
            {
                int sum = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;

                // Jumps to the computed last page; with no count row nothing is rebound.
                MyPage = sum;
                this.GridDataBind(FindCondition, MyPage.ToString());

            }






        }



        protected void LBtnex_Click(object sender, EventArgs e)
        {
            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;

            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv1.Count > 0)
            {
                int sum = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                // Next advances only while below the last page; at the last page it disables next
                // and last instead.
                if (!(MyPage == sum))
                {
                    MyPage++;
                    this.GridDataBind(FindCondition, MyPage.ToString());
                }
                else
                {
                    this.LBtlast.Enabled = false;
                    this.LBtnex.Enabled = false;
                }

            }




        }



        protected void LBtpre_Click(object sender, EventArgs e)
        {
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;
            // Previous steps back only above page 1; on page 1 it disables first and previous
            // instead.
            if (!(MyPage == 1))
            {
                MyPage--;
                this.GridDataBind(FindCondition, MyPage.ToString());
            }
            else
            {
                this.LBtfir.Enabled = false;
                this.LBtpre.Enabled = false;
            }


        }



        ///<summary>
        ///页面加载
        ///<summary>
        #endregion


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change(NoResolved);</script>");



                // Questions must join their class through BigId, have state 3 or 4 and IsResolved
                // 0. This text follows "where" in every count query and is passed as strWhere.
                FindCondition = " HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4) and  HR_AskInfor.IsResolved=0  "; //问题查看状态

                this.GridDataBind(FindCondition, "1");

            }

        }
    }
}
