/*
 * Lists questions from HR_AskInfor joined with HR_AskClass, ten per page, with pager buttons and a
 * go-to-page box. On the first request Page_Load builds FindCondition from the Resolved, BigId and
 * MediumId query values, writes the subcategory links and binds page 1. Every later action reuses
 * FindCondition and MyPage from the earlier request, recounts the matching rows to get the page
 * count and calls GridDataBind. GridDataBind fetches one page through the
 * dbo.PririVik_GetRecordFromPage procedure, then fills each repeater row's link, answer count and
 * icons.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PelviLin.PririVik_Base;
using DictionaryEntry = System.Collections.DictionaryEntry;
using PelviLin;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;
using SystemControls;
using JalneMex.BaseCom;
using JalneMex.Service;

namespace PelviLin.zhidao
{
    public partial class AskClassList : FrontPage
    {
        /// <summary>
        /// Rows per page, passed to the paging procedure and used in every page-count calculation.
        /// </summary>
        protected int PageSize = 10;
        protected string SeoClass = "";

        /// <summary>
        /// Kept in ViewState so it survives postbacks; reads 1 when never set.
        /// </summary>
        public int BigId
        {
            get { return ViewState["BigId"] == null ? 1 : int.Parse(ViewState["BigId"].ToString()); }
            set { ViewState["BigId"] = value; }
        }
        public int MediumId
        {
            get { return ViewState["MediumId"] == null ? 1 : int.Parse(ViewState["MediumId"].ToString()); }
            set { ViewState["MediumId"] = value; }
        }

 
        protected void Go_TO_Click(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // All four pager buttons start enabled, and the branches below disable the ones that
            // do not apply to the requested page.
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            LBtlast.Enabled = true;
            LBtnex.Enabled = true;
            JudgeFunction jf = new JudgeFunction();
            // Non-numeric input only shows an alert; the grid and the current page stay as they
            // are.
            if (!jf.CheckNumber(TextBox1.Text.Trim()))
            {
                this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script language='javascript'>alert('输入数字!');</script>");
            }
            else
            {

                // A request for page 0 is ignored.
                if (TextBox1.Text.Trim() != "0")
                {
                    if (TextBox1.Text.Trim() == "1")
                    {
                        LBtpre.Enabled = false;
                        LBtfir.Enabled = false;
                        LBtlast.Enabled = true;
                        LBtnex.Enabled = true;
                    }
                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
                    if (dv.Count > 0)
                    {
                        // Page count is the row count divided by PageSize, plus one; 25 matching
                        // rows give 25/10 + 1 = 3 pages. A larger typed number is clamped to that
                        // count.
                        int PageCount = (int.Parse(dv[0]["count1"].ToString()) / PageSize) + 1;
                        if (int.Parse(TextBox1.Text.Trim()) >= PageCount)
                        {
                            TextBox1.Text = PageCount.ToString();
                            LBtlast.Enabled = false;
                            LBtnex.Enabled = false;
                            LBtpre.Enabled = true;
                            LBtfir.Enabled = true;
                        }
                    }
                    MyPage = int.Parse(TextBox1.Text.Trim());
                    GridDataBind(FindCondition, MyPage.ToString());
                    TextBox1.Text = "";
                }
            }
        }
        private void GridDataBind(string condition, string PageIndex)
        {
            string qq = "1";
            // Name/value pairs for the paging procedure: the joined tables, all columns, AskId as
            // the key field, page size and index, no total count, order type 1 and the filter
            // without its where keyword.
            string[][] parameter = {  
                                   new string[]{"tblName", "HR_AskInfor,HR_AskClass"},                                      // 表名
                                   new string[]{"strGetFields", "*"},                             // 返回字段
                                   new string[]{"fldName", "HR_AskInfor.AskId"},
                                   new string[]{"PageSize", PageSize.ToString()},                                            // 页尺寸 
                                   new string[]{"PageIndex", PageIndex},                                            // 页码  
                                   new string[]{"doCount", "0"},                                            // 返回记录总数  
                                   new string[]{"OrderType", "1"},                                           //返回排序方式
                                   new string[]{"strWhere", condition}                       // 查询条件 (注意: 不要加 where)
                            };
            DataSet ds = new DataSet();
            ds = GetCustomersData("dbo.PririVik_GetRecordFromPage", parameter);
            // A second count query drives the page summary, and Panel3 is hidden when at most
            // PageSize rows match.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + condition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                if (!(int.Parse(dv[0]["count1"].ToString()) > PageSize))
                {
                    Panel3.Visible = false;
                }
                int PageCount = (int.Parse(dv[0]["count1"].ToString()) / PageSize) + 1;
                // The summary shows MyPage rather than the PageIndex argument, so callers set
                // MyPage before binding.
                Literal6.Text = "总共&nbsp;<font color=red>" + PageCount.ToString() + "</font>&nbsp;页&nbsp;当前是第&nbsp;<font color=red>" + MyPage.ToString() + "</font>&nbsp;页&nbsp;&nbsp;";
            }
            // Resolved in the query string picks the status icon for every row: "1" or absent
            // shows ico5, and anything else shows ico4.
            if (ContactKey(Request.QueryString.AllKeys, "Resolved"))
            {
                qq = Request.QueryString["Resolved"].ToString();
            }
            Repeater1.DataSource = ds.Tables[0].DefaultView;
            Repeater1.DataBind();
            int j = 0;
            string url = "";
            JudgeFunction jf = new JudgeFunction();
            // For each row, Literal5 carries the question's AskId from binding. The loop uses it
            // for the detail link and for one answer-count query per row.
            for (j = 0; j < Repeater1.Items.Count; j++)
            {
                Literal lit1 = (Literal)Repeater1.Items[j].FindControl("Literal5");
                Literal lit2 = (Literal)Repeater1.Items[j].FindControl("Literal7");

                Literal lit4 = (Literal)Repeater1.Items[j].FindControl("Literal1");
                Literal lit9 = (Literal)Repeater1.Items[j].FindControl("Literal8");
                Literal lit3 = (Literal)Repeater1.Items[j].FindControl("Literal4");
                Literal lit5 = (Literal)Repeater1.Items[j].FindControl("Literal3");

                Literal lit6 = (Literal)Repeater1.Items[j].FindControl("Literal9");
                url = "/zhidao/Ask_Detail/" + lit1.Text.ToString() + HRhtml;
                // The title is cut to 25 with GetSubString and HTML-encoded before being wrapped
                // in the detail link.
                lit4.Text = "<a href='" + url + "' target='_blank' >" + HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(lit4.Text.ToString(), 25)) + "</a>";
                DataView AnswerDv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AnswerInfor where AskId=" + lit1.Text.ToString());
                if (AnswerDv.Count > 0)
                {
                    lit2.Text = AnswerDv[0]["count1"].ToString();
                }
                // A Literal3 value other than "0" shows it and puts the gold icon in Literal8.
                if (lit5.Text.ToString() != "0")
                {
                    lit9.Visible = true;
                    lit5.Visible = true;
                    lit9.Text = "<img src='/zhidao/imges/glod.gif' width='10' height='12' />";
                }
                if (qq == "1")
                {
                    lit6.Text = "<img src='/zhidao/imges/ico5.gif' width='15' height='13' />";
                }
                else
                {
                    lit6.Text = "<img src='/zhidao/imges/ico4.gif' width='15' height='13' />";
                }


            }
        }

        protected void LBtfir_Click(object sender, EventArgs e)
        {
            // Goes to page 1, so first and previous are disabled.
            LBtpre.Enabled = false;
            LBtfir.Enabled = false;
            LBtlast.Enabled = true;
            LBtnex.Enabled = true;
            MyPage = 1;
            GridDataBind(FindCondition, MyPage.ToString());
        }

        protected void LBtlast_Click(object sender, EventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            LBtlast.Enabled = false;
            LBtnex.Enabled = false;
            // The last page is the same count-based page count used by the go-to box; nothing is
            // rebound if the count query returns no row.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int PageCount = (int.Parse(dv[0]["count1"].ToString()) / PageSize) + 1;
                MyPage = PageCount;
                GridDataBind(FindCondition, MyPage.ToString());
            }
        }

        protected void LBtnex_Click(object sender, EventArgs e)
        {
            LBtpre.Enabled = true;
            LBtfir.Enabled = true;
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor,HR_AskClass where " + FindCondition, "HR_AskInfor");
            if (dv.Count > 0)
            {
                int PageCount = (int.Parse(dv[0]["count1"].ToString()) / PageSize) + 1;
                // Already at the last page, nothing is rebound and only next and last are
                // disabled. The click that reaches the last page leaves them enabled.
                if (MyPage != PageCount)
                {
                    MyPage = MyPage + 1;
                    GridDataBind(FindCondition, MyPage.ToString());
                }
                else
                {
                    LBtlast.Enabled = false;
                    LBtnex.Enabled = false;
                }
            }
        }

        protected void LBtpre_Click(object sender, EventArgs e)
        {
            LBtlast.Enabled = true;
            LBtnex.Enabled = true;
            // Likewise at page 1: a click made while MyPage is already 1 disables first and
            // previous without rebinding.
            if (MyPage != 1)
            {
                MyPage = MyPage - 1;
                GridDataBind(FindCondition, MyPage.ToString());
            }
            else
            {
                LBtfir.Enabled = false;
                LBtpre.Enabled = false;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // All filtering and link building happen on the first request only; postbacks depend
            // on the FindCondition set here.
            if (!Page.IsPostBack)
            {
                SeoQuery("11");
                string qq = "";
                // Base filter: joins each question to its top class through BigId and keeps states
                // 3 and 4.
                FindCondition = "HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4)";
                // BigId and MediumId are read only when Resolved is present. Without it the page
                // lists every question in those states.
                if (ContactKey(Request.QueryString.AllKeys, "Resolved"))
                {
                    qq = Request.QueryString["Resolved"].ToString();
                    int resolved;
                    // A Resolved value that is not an integer becomes "1" before it goes into the
                    // script call and the SQL filter; "abc" gives "1", and "0" stays "0".
                    qq = int.TryParse(qq, out resolved) ? resolved.ToString() : "1";
                    this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change2('" + qq + "');</script>");
                    if (ContactKey(Request.QueryString.AllKeys, "BigId"))
                    {
                        BigId = int.Parse(Request.QueryString["BigId"].ToString());
                        DataView dv12 = DataSqlHelper.Instance.ExecuteDataView("select Name from HR_AskClass where Id=" + BigId.ToString(), "HR_AskClass");
                        if (dv12.Count > 0)
                        {
                            Literal10.Text = dv12[0]["Name"].ToString();
                            // The class name also prefixes the SEO title fragment, as "Name - ".
                            SeoClass = dv12[0]["Name"].ToString() + " - ";
                        }
                        FindCondition = FindCondition + "and HR_AskInfor.IsResolved=" + qq + " and HR_AskInfor.BigId=" + BigId.ToString();
                        DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from  HR_AskClass where ParentID=" + BigId.ToString() + " order by ClassSort", "HR_AskClass");
                        int f = 0;
                        string url = "";
                        // Each child class of BigId, ordered by ClassSort, becomes a list item
                        // linking to /zhidao/AskClassList/{Resolved}/{BigId}/{child Id}. The
                        // child's question count in states 3 and 4, regardless of Resolved, is
                        // shown in parentheses only when non-zero. For child 12 with 7 questions,
                        // Resolved 0 and BigId 5, the link is /zhidao/AskClassList/0/5/12.aspx
                        // followed by (7).
                        for (f = 0; f < dv.Count; f++)
                        {
                            url = "/zhidao/AskClassList/" + qq + "/" + BigId.ToString() + "/" + dv[f]["Id"].ToString() + HRhtml;
                            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from  HR_AskInfor where State in(3,4) and MediumId=" + dv[f]["Id"].ToString(), "HR_AskInfor");
                            if (dv1[0]["count1"].ToString() != "0")
                            {
                                string cli1 = Literal8.Text;
                                Literal8.Text = cli1 + "<li><a href='" + url + "'  >" + dv[f]["Name"].ToString() + "</a>(" + dv1[0]["count1"].ToString() + ")</li>";
                            }
                            else
                            {
                                string cli1 = Literal8.Text;
                                Literal8.Text = cli1 + "<li><a href='" + url + "'>" + dv[f]["Name"].ToString() + "</a></li>";
                            }
                            url = "";
                        }
                        // The two links switch the same class between resolved value 1 and 0.
                        HyperLink1.NavigateUrl = "/zhidao/AskClassList/1/" + BigId.ToString() + HRhtml;
                        HyperLink2.NavigateUrl = "/zhidao/AskClassList/0/" + BigId.ToString() + HRhtml;
                    }
                    // MediumId narrows the filter to one subclass, and the two status links then
                    // include it. BigId in those links is 1 when no BigId was given.
                    if (ContactKey(Request.QueryString.AllKeys, "MediumId"))
                    {
                        MediumId = int.Parse(Request.QueryString["MediumId"].ToString());
                        FindCondition = FindCondition + "and HR_AskInfor.IsResolved=" + qq + " and HR_AskInfor.MediumId=" + MediumId.ToString();
                        HyperLink1.NavigateUrl = "/zhidao/AskClassList/1/" + BigId.ToString() + "/" + MediumId + HRhtml;
                        HyperLink2.NavigateUrl = "/zhidao/AskClassList/0/" + BigId.ToString() + "/" + MediumId + HRhtml;
                    }
                }
                // Always binds page 1 with whatever filter was built above.
                GridDataBind(FindCondition, "1");

            }
        }


    }
}
