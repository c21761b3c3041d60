/*
 * Pages through resolved questions, ten per page. GridDataBind fetches one page of HR_AskInfor
 * joined to HR_AskClass under FindCondition through the dbo.HRb2b_GetRecordFromPage procedure and
 * binds it to Repeater1. Page_Load sets FindCondition and shows page 1. The first, previous, next,
 * last and go-to handlers then change MyPage, toggle the four LinkButtons and rebind. Handlers
 * that need the last page recount the rows with the same join and condition.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
  
using System.Timers;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

using System.Data.SqlClient;

namespace PelviLin.zhidao
{
    /// <summary>
    /// Resolved 的摘要说明
    /// </summary>
    public partial class Resolved : PelviLin.PririVik_Base.FrontPage
    {
        /// <summary>
        /// Rows per page, sent to the paging procedure and used in every page-count formula (count
        /// - 1) / PageSize + 1.
        /// </summary>
        protected int PageSize = 10;

        /// <summary>
        /// Jumps to the page typed in TextBox1. All four buttons are enabled first, then the checks
        /// below disable the ones that do not apply to the target page.
        /// </summary>
        protected void Go_TO_Click(object sender, ImageClickEventArgs e)
        {

            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;

            JalneMex.Service.JudgeFunction judge = new JalneMex.Service.JudgeFunction();
            // Non-numeric input only raises a browser alert; the grid is not rebound.
            if (judge.CheckNumber(TextBox1.Text.Trim()) == false)
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script language='javascript'>alert('输入数字!');</script>");
            }
            else
            {
                if (TextBox1.Text.Trim() != "0")
                {
                    //如果是第一页，“首页”、“前一页”两个链接不可用
                    if (TextBox1.Text.Trim() == "1")
                    {
                        this.LBtpre.Enabled = false;
                        this.LBtfir.Enabled = false;
                        this.LBtlast.Enabled = true;
                        this.LBtnex.Enabled = true;

                    }
                    DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
                    if (dv1.Count > 0)
                    {
                        // Pages past the end are clamped. With 25 rows, zdy = (25 - 1) / 10 + 1 =
                        // 3, so entering 7 shows page 3 and disables Next and Last.
                        int zdy = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                        if (int.Parse(TextBox1.Text.Trim()) >= zdy)
                        {
                            TextBox1.Text = zdy.ToString();
                            this.LBtlast.Enabled = false;
                            this.LBtnex.Enabled = false;
                            this.LBtpre.Enabled = true;
                            this.LBtfir.Enabled = true;
                        }

                    }

                    MyPage  = int.Parse(TextBox1.Text.Trim());
                    this.GridDataBind(FindCondition, MyPage.ToString());
                    TextBox1.Text = "";
                }
            }
        }

        #region "绑定数据源sql"
        private void GridDataBind(string condition, string PageIndex)
        {
            // Name/value pairs handed to GetCustomersData for the paging procedure. Because
            // doCount is 0 it returns no total, so the count query below is run separately.
            string[][] parms = new string[][]{
new string[]{"tblName","HR_AskInfor,HR_AskClass"},    //表名
new string[]{"strGetFields","*"},    //需要返回的列
new string[]{"fldName","HR_AskInfor.AskId"},     //主索引字段
new string[]{"PageSize",PageSize.ToString()} ,     //页尺寸
new string[]{"PageIndex",PageIndex}  ,//页码
new string[]{"doCount","0"}   ,       //0 不进行总数统计 1 进行总数统计 ，当为1 时ReturnRecordCount必须为一个存在的参数名
new string[]{"OrderType","1"}  ,        //设置排序类型, 非 0 值则降序
new string[]{"strWhere",condition}       //查询条件 (注意: 不要加 where)
                                      };
            DataSet ds = new DataSet();
            ds = GetCustomersData("dbo.HRb2b_GetRecordFromPage", parms);
            // Uses the same join and condition as the page query, so the total matches what the
            // paging handlers compute. Panel3 is hidden when everything fits on one page, i.e. 10
            // or fewer rows.
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + condition, "HR_AskInfor");
            if (dv1.Count > 0)
            {
                if (int.Parse(dv1[0]["count1"].ToString()) <= PageSize)
                {
                    this.Panel3.Visible = false;

                }
                // Integer division truncates toward zero, so an empty result still reports one
                // page: 0 rows gives (-1) / 10 + 1 = 1, 10 rows gives 1, and 11 rows gives 2.
                int zdy = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;

                this.Literal6.Text = "总共&nbsp;<font color=red>" + zdy.ToString() + "</font>&nbsp;页&nbsp;当前是第&nbsp;<font color=red>" + MyPage.ToString() + "</font>&nbsp;页&nbsp;&nbsp;";

            }
            Repeater1.DataSource = ds.Tables[0].DefaultView;
            Repeater1.DataBind();
            int i = 0;
            string NewUrl = "";
            JalneMex.Service.JudgeFunction com = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < this.Repeater1.Items.Count; i++)
            {
                Literal Label4 = (Literal)this.Repeater1.Items[i].FindControl("Literal5");
                Literal Label2 = (Literal)this.Repeater1.Items[i].FindControl("Literal7");
                Literal Label8 = (Literal)this.Repeater1.Items[i].FindControl("Literal1");
                Literal labans = (Literal)this.Repeater1.Items[i].FindControl("Literal8");
                Literal labyb = (Literal)this.Repeater1.Items[i].FindControl("Literal4");
                Literal labzh = (Literal)this.Repeater1.Items[i].FindControl("Literal3");
                NewUrl = "/zhidao/Ask_Detail/" + Label4.Text.ToString() + this.HRhtml;

                // The title in Literal1 is shortened to 25 by GetSubString and HTML-encoded before
                // it is wrapped in the detail link.
                Label8.Text = "<a href='" + NewUrl + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(Label8.Text.ToString(), 25)) + "</a>";
                //回答数 0
                dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + Label4.Text.ToString());
                // The count query just above runs once per item, so a full page issues 10 extra
                // queries; its result replaces Literal7's text as the answer count.
                if (dv1.Count > 0)
                {
                    Label2.Text = dv1[0]["count1"].ToString();
                }

                // A non-zero bound value in Literal3 makes Literal3 and Literal8 visible and puts
                // the gold image into Literal8; otherwise both stay as the template set them.
                if (labzh.Text.ToString() != "0")
                {
                    labans.Visible = true;
                    labzh.Visible = true;
                    labans.Text = "<img src='imges/glod.gif' width='10' height='12' />";
                }
            }
        }
        #endregion

        
      
        protected void LBtfir_Click(object sender, EventArgs e)
        {
            //控制上一页超级链接的状态
            this.LBtpre.Enabled = false;
            this.LBtfir.Enabled = false;
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;
            MyPage = 1;
            this.GridDataBind(FindCondition, MyPage.ToString());
        }
        protected void LBtlast_Click(object sender, EventArgs e)
        {
            //控制下一页超级链接的状态
            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;
            this.LBtlast.Enabled = false;
            this.LBtnex.Enabled = false;
            // The last page is recomputed from a fresh count, so rows added since the previous
            // request are included.
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv1.Count > 0)
            {
                int zdy = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                MyPage = zdy;
                this.GridDataBind(FindCondition, MyPage.ToString());
            }
        }

        protected void LBtnex_Click(object sender, EventArgs e)
        {
            //控制下一页超级链接的状态
            this.LBtpre.Enabled = true;
            this.LBtfir.Enabled = true;
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv1.Count > 0)
            {
                int zdy = (int.Parse(dv1[0]["count1"].ToString()) - 1) / PageSize + 1;
                // Next advances only while MyPage differs from the last page. Landing on the last
                // page keeps Next enabled, and the following click reaches the else branch and
                // disables Next and Last.
                if (MyPage != zdy)
                {
                    MyPage = MyPage + 1;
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
            //控制下一页超级链接的状态
            this.LBtlast.Enabled = true;
            this.LBtnex.Enabled = true;
            // Mirrors Next: at page 1 a click rebinds nothing and only disables First and
            // Previous.
            if (MyPage != 1)
            {
                MyPage = MyPage - 1;
                this.GridDataBind(FindCondition, MyPage.ToString());
            }
            else
            {
                this.LBtfir.Enabled = false;
                this.LBtpre.Enabled = false;
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Resolved);</script>");
                // Selects questions with State 3 or 4 and IsResolved 1. It has no leading WHERE
                // because the count queries prepend "where" themselves and the procedure's
                // strWhere takes the condition bare.
                FindCondition = " HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4) and   HR_AskInfor.IsResolved=1  ";
                GridDataBind(FindCondition, "1");
            }

        }
    }
}
