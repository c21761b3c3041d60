/*
 * Lists news items in a paged grid, choosing which items to show from the query string. On the
 * first request Page_Load marks the header's search dropdown as News and calls SelectData; paging
 * calls SelectData again and rebinds the two AutoNews side lists. SelectData builds one SQL query
 * from whichever query-string keys are present, binds it to the grid, then rewrites each row's
 * title link. For a BigId request it also walks the news-class tree with GetChildS, fills the
 * breadcrumb links and sets SEO text.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using JalneMex.Service;
using PelviLin.HRb2b_Base;

namespace PelviLin.news
{
    public class NewsList : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.AutoIndexNews AutoIndexNews1;
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected PelviLin.UserControl.AutoNews AutoNews2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        protected Panel Panel1;
        protected PelviLin.UserControl.WareClassForPrice WareClassForPrice1;

        /// <summary>
        /// 栏目名称前缀(SEO)
        /// </summary>
        protected string SeoClass = "";

        /// <summary>
        /// 新闻大类
        /// </summary>
        public int BigId
        {
            get
            {
                // Kept in ViewState so it survives postbacks, and read back as 1 when nothing was
                // stored.
                return this.ViewState["BigId"] == null ? 1 : int.Parse(this.ViewState["BigId"].ToString());
            }
            set
            {
                this.ViewState["BigId"] = value;
            }

        }

        /// <summary>
        /// 栏目信息
        /// </summary>
        public int NewsKind
        {
            get
            {
                // Reads back as 1 when ViewState holds no value.
                return this.ViewState["NewsKind"] == null ? 1 : int.Parse(this.ViewState["NewsKind"].ToString());
            }
            set
            {
                this.ViewState["NewsKind"] = value;
            }

        }

        /// <summary>
        /// 关键词
        /// </summary>
        public string KeyWord
        {
            get
            {
                // Reads back as an empty string when ViewState holds no value.
                return this.ViewState["KeyWord"] == null ? "" : this.ViewState["KeyWord"].ToString();
            }
            set
            {
                this.ViewState["KeyWord"] = value;
            }

        }

        /// <summary>
        /// The grid's rows are not stored between requests, so the query is rebuilt from the same
        /// query string before the page changes.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            SelectData();

            AutoNews1.GridDataBind();
            AutoNews2.GridDataBind();
        }


        /// <summary>
        /// 获取上级的所有子ID
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="childList"></param>
        private void GetChildS(string parentId, ArrayList childList)
        {
            // A list created here is visible only inside this call and its recursion, not to the
            // caller.
            if (childList == null)
                childList = new ArrayList();

            // Only the first call finds the list empty, so the starting id is added once.
            // Recursive calls pass the filled list. For tree 5 → 7 → 9 and starting id 5, the
            // result is [5, 7, 9].
            if (childList.Count == 0)
                childList.Add(parentId.ToString());

            string sql = "select * from HR_NewsClass where ParentID=" + parentId.ToString();
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
            for (int i = 0; i < dv.Count; i++)
            {
                childList.Add(dv[i]["Id"].ToString());

                // Looks for grandchildren first, so recursion happens only for children that have
                // subclasses of their own.
                sql = "select * from HR_NewsClass where ParentID=" + dv[i]["Id"].ToString();
                DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
                if (dv1.Count > 0)
                    GetChildS(dv[i]["Id"].ToString(), childList);
            }

            if (dv != null) dv.Dispose();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request. Later rebinding comes from the paging handler.
            if (!this.Page.IsPostBack)
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(News);</script>");
                // Expects the header to hold a DropDownList1 that contains a "News" item.
                DropDownList dpDown = (DropDownList)Header1.FindControl("DropDownList1");
                dpDown.SelectedValue = "News";

                SeoQuery("10");

                SelectData();
            }
        }

        private void SelectData()
        {
            string sql = "";
            string strFilter = "";
            DataView dv = new DataView();

            // The branches run in order and each one replaces sql, so the last matching key wins.
            // With both BigId and KeyWord present, the keyword query is used. When no key matches,
            // sql stays empty.
            if (ContactKey(Request.QueryString.AllKeys, "Filter"))
            {
                // The stored filter is added straight after "NewsId>0", so it must begin with its
                // own connective, such as " and ...".
                strFilter = Session["NewsFilter"] == null ? "" : Session["NewsFilter"].ToString();//本会话的搜索条件
                sql = "select * from HR_NewsInfor where NewsId>0  " + strFilter + " order by BeginDate desc";

                WareClassForPrice1.NewsClassID = "0";
            }

            if (ContactKey(Request.QueryString.AllKeys, "NewsKind"))
            {
                strFilter = Request.QueryString["NewsKind"].ToString();
                WareClassForPrice1.NewsClassID = "0";
                int newsKind;
                // TryParse leaves 0 when the text is not a number, so "abc" queries NewsKind=0.
                int.TryParse(strFilter, out newsKind);
                sql = "select * from HR_NewsInfor where NewsId>0  and NewsKind=" + newsKind.ToString() + " order by BeginDate desc";
            }

            if (ContactKey(Request.QueryString.AllKeys, "BigId"))
            {
                // int.Parse throws on a BigId that is not numeric.
                BigId = int.Parse(Request.QueryString["BigId"].ToString());
                WareClassForPrice1.NewsClassID = BigId.ToString();
                DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("Select * from HR_NewsClass where id=" + BigId.ToString(), "HR_NewsClass");
                if (dv1.Count > 0)
                {
                    // The breadcrumb shows the current class in HyperLink2 and its parent class in
                    // HyperLink3.
                    HyperLink2.Text = dv1[0]["Name"].ToString();
                    HyperLink2.NavigateUrl = "/NewsList/" + BigId.ToString() + HRhtml;
                    SeoClass = dv1[0]["Name"].ToString() + " - ";
                    dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("Select * from HR_NewsClass where ID=" + dv1[0]["ParentID"].ToString(), "HR_NewsClass");
                    if (dv1.Count > 0)
                    {
                        HyperLink3.Text = dv1[0]["Name"].ToString();
                        HyperLink3.NavigateUrl = "/NewsList/" + dv1[0]["id"].ToString() + HRhtml;
                    }
                }

                // Panel1 is shown only when the selected class has direct subclasses.
                if (Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("Select * from HR_NewsClass where ParentID=" + BigId.ToString(), "HR_NewsClass").Count > 0)
                {
                    Panel1.Visible = true;
                }
                else
                {
                    Panel1.Visible = false;
                }

                //获取子栏目
                ArrayList childList = new ArrayList();
                GetChildS(BigId.ToString(), childList);
                string tmpNewsClassid = "";
                // Joins the ids with commas for the IN clause, so [5, 7, 9] becomes "5,7,9".
                for (int i = 0; i < childList.Count; i++)
                {
                    if (i == 0)
                        tmpNewsClassid = childList[i].ToString();
                    else
                        tmpNewsClassid = tmpNewsClassid + "," + childList[i].ToString();
                }

                // Items whose state is 1 or 2 are left out. Items in the class and in all of its
                // subclasses are included.
                sql = "select * from HR_NewsInfor where state not in(1,2) and NewsClassId in (" + tmpNewsClassid + ") order by BeginDate desc";
            }

            if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
            {
                KeyWord = Request.QueryString["KeyWord"].ToString();
                WareClassForPrice1.NewsClassID = "0";
                // Apostrophes are doubled so the keyword stays inside the SQL string literal.
                // Unlike the other branches, this query has no ordering.
                sql = "select * from HR_NewsInfor where  HR_NewsInfor.NewsTitle like '%" + KeyWord.Replace("'", "''") + "%'";
            }

            dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();

            int i1 = 0;
            JudgeFunction jf = new JudgeFunction();

            // After binding, each row's title link is built from the text of its Label2. A Label2
            // of "123" gives "/News/123" followed by HRhtml.
            for (i1 = 0; i1 < EzBaseDataGrid1.Items.Count; i1++)
            {
                Label lbNewsHtml = (Label)EzBaseDataGrid1.Items[i1].FindControl("Label2");

                HyperLink lkNewsName = (HyperLink)EzBaseDataGrid1.Items[i1].FindControl("HyperLink1");

                lkNewsName.NavigateUrl = "/News/" + lbNewsHtml.Text.ToString() + HRhtml;
            }

            if (dv != null) dv.Dispose();
        }

    }
}
