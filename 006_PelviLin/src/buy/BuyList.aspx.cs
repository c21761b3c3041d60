/*
 * Shows a list of ware entries filtered by a listing type from the query string, plus an optional
 * three-level category path, a keyword, and area and date filters. On the first request Page_Load
 * sets ClassName from ClassId and builds a base WHERE clause in FindCondition. ClassBind then adds
 * keyword and category filters to it, fills the breadcrumb links and the child-category list with
 * per-category counts. GridDataBind runs the listing query and hands the bound grid to FormatData
 * for per-row display changes. The drop-down, save-button and paging handlers all go through
 * CompanyFilter, which adds province, city, day-range and text-box filters on top of FindCondition
 * before rebinding the grid. ClassId, BigId, MediumId, ClassName and KeyWord are kept in ViewState
 * so they survive postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelviLin.buy
{
    public partial class BuyList : PririVik_Base.FrontPage
    {
        /// <summary>
        /// Top-level category id from the query string, kept in ViewState. It reads as 1 when never
        /// set, so the MediumId and SmallId branches of ClassBind use 1 for links and name lookups
        /// when the URL has no BigId.
        /// </summary>
        public int BigId
        {
            set { ViewState["BigId"] = value; }
            get { return ViewState["BigId"] == null ? 1 : int.Parse(ViewState["BigId"].ToString()); }
        }
        /// <summary>
        /// Second-level category id, kept in ViewState with the same default of 1 when unset.
        /// </summary>
        public int MediumId
        {
            set { ViewState["MediumId"] = value; }
            get { return ViewState["MediumId"] == null ? 1 : int.Parse(ViewState["MediumId"].ToString()); }
        }

        /// <summary>
        /// Listing type from the ClassId query value, kept in ViewState with a default of 1. It is
        /// the first path segment of every category link built in ClassBind.
        /// </summary>
        public int ClassId
        {
            set { ViewState["ClassId"] = value; }
            get { return ViewState["ClassId"] == null ? 1 : int.Parse(ViewState["ClassId"].ToString()); }
        }


        /// <summary>
        /// Text matched against HR_WareInfor.WareStyle in every query. The default equals the text
        /// Page_Load assigns for ClassId 1, so an unset value and ClassId 1 filter the same rows.
        /// </summary>
        public string ClassName
        {
            set { ViewState["ClassName"] = value; }
            get { return ViewState["ClassName"] == null ? "供应" : ViewState["ClassName"].ToString(); }
        }

        /// <summary>
        /// Keyword from the query string, stored so it survives postbacks; it is an empty string
        /// when unset.
        /// </summary>
        public string KeyWord
        {
            set { ViewState["KeyWord"] = value; }
            get { return ViewState["KeyWord"] == null ? "" : ViewState["KeyWord"].ToString(); }
        }

        /// <summary>
        /// Category name plus " - ". The last ClassBind branch that runs for a category key sets
        /// it, and it stays empty when the URL has no category id.
        /// </summary>
        protected string SeoClass = "";
        /// <summary>
        /// An empty query string transfers the request to Buy.aspx, and Server.Transfer ends this
        /// page's processing. Otherwise binding happens only on the first request and only when a
        /// ClassId key is present; postbacks rely on the event handlers below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString.Count == 0)
            {
                Context.Server.Transfer("Buy.aspx");
            }
            else if (!Page.IsPostBack)
            {
             
                DropDownList Header = (DropDownList)Header1.FindControl("DropDownList1");
                Header.SelectedValue = "Buy";
                SeoQuery("3");
                if (ContactKey(Request.QueryString.AllKeys, "ClassId"))
                {
                    // int.Parse throws on a non-numeric ClassId. Values outside 1 to 6 match no
                    // case, so ClassName keeps its current value, which on a first request is the
                    // default.
                    ClassId = int.Parse(Request.QueryString["ClassId"].ToString());
                    switch (ClassId)
                    {
                        case 1:
                            ClassName = "供应";
                            break;
                        case 2:
                            ClassName = "求购";
                            break;
                        case 3:
                            ClassName = "合作";
                            break;
                        case 4:
                            ClassName = "加工";
                            break;
                        case 5:
                            ClassName = "代理";
                            break;
                        case 6:
                            ClassName = "服务";
                            break;
                    }
                    // FindCondition must start with "where" and join HR_CompanyInfor by user id,
                    // because GridDataBind appends it right after its from clause. ClassBind
                    // appends more "and" clauses to it, so it has to be set first.
                    FindCondition = "where HR_WareInfor.State in(3,4) and HR_CompanyInfor.userId=HR_WareInfor.UserId and HR_WareInfor.WareStyle='" + ClassName + "'";
                    // This total goes into Label13 unless ClassBind overwrites it with a
                    // category-level count. Unlike those counts, it also requires enddate on or
                    // after the current time, formatted with the server's culture.
                    DataView DataView4 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and enddate>='" + DateTime.Now.ToString() + "'", "HR_WareInfor");
                    Label13.Text = DataView4[0]["count1"].ToString();
                    // ClassBind must run before GridDataBind, because it adds the keyword and
                    // category filters to FindCondition that the grid query has to include.
                    ClassBind();
                    GridDataBind(FindCondition);
                    // Fills the province list with areas whose ParentID is 1, after a leading item
                    // of value "0".
                    CountryBind1(BaseDropDownList1, 1, "请选择省份");

                    Label17.Text = ClassName;
                    Label18.Text = ClassName;
                    Label19.Text = ClassName;
                    if (DataView4 != null)
                    {
                        DataView4.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Picks which categories to list from the category keys in the URL, sets the breadcrumb
        /// links and labels, and appends matching filters to FindCondition. Keys are checked in the
        /// order BigId, MediumId, SmallId, so each later branch overrides classSql, Label12,
        /// Label13 and SeoClass from an earlier one.
        /// </summary>
        private void ClassBind()
        {
            string classSql = "";
            // Starting with an empty view lets the final Dispose run even when no branch reassigns
            // DataView1.
            DataView DataView1 = new DataView();
            // Default list: top-level categories (ParentID 0) in ClassSort order.
            classSql = "select  * from HR_WareClass where ParentID=0  order by ClassSort";
            if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
            {
                KeyWord = Request.QueryString["KeyWord"].ToString();
                // Single quotes are doubled so the keyword stays inside the SQL string literal.
                // This first keyword clause matches titles only.
                FindCondition = FindCondition + " and HR_WareInfor.WareTitle like '%" + KeyWord.Replace("'", "''") + "%'";
            }
            if (ContactKey(Request.QueryString.AllKeys, "BigId"))
            {
                BigId = int.Parse(Request.QueryString["BigId"].ToString());
                // With BigId, the list shows the children of that category. Example:
                // ClassId=2&BigId=5 lists rows with ParentID 5, adds "and HR_WareInfor.BigId=5",
                // and points HyperLink7 at "~/Buy/2/5" followed by HRhtml.
                classSql = "select  * from HR_WareClass where ParentID=" + BigId.ToString() + " order by ClassSort";
                FindCondition = FindCondition + " and HR_WareInfor.BigId=" + BigId.ToString();
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                HyperLink7.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + HRhtml;
                // DataView1[0] expects the id to exist in HR_WareClass; an unknown id returns no
                // row and the indexer throws.
                HyperLink7.Text = DataView1[0]["Name"].ToString();
                Label12.Text = DataView1[0]["Name"].ToString();
                SeoClass = DataView1[0]["Name"].ToString() + " - ";
                // DataView1 is reused for the count, which replaces the total Page_Load put into
                // Label13.
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and BigId=" + BigId.ToString(), "HR_WareInfor");
                Label13.Text = DataView1[0]["count1"].ToString();
            }
            if (ContactKey(Request.QueryString.AllKeys, "MediumId"))
            {
                MediumId = int.Parse(Request.QueryString["MediumId"].ToString());
                // With MediumId, the list shows that category's children and the breadcrumb gets
                // two levels. Example: BigId=5&MediumId=12 lists ParentID 12, links HyperLink7 to
                // .../2/5 and HyperLink8 to .../2/5/12, and shows the name of 12 in Label12.
                classSql = "select  * from HR_WareClass where ParentID=" + MediumId.ToString() + " order by ClassSort";
                FindCondition = FindCondition + " and HR_WareInfor.MediumId=" + MediumId.ToString();
                //根据传输过来的BigID找对应的名称
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                HyperLink7.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + HRhtml;
                HyperLink7.Text = DataView1[0]["Name"].ToString();

                //根据传输过来的MediumId找对应的名称
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + MediumId.ToString(), "HR_WareClass");
                HyperLink8.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + HRhtml;
                HyperLink8.Text = DataView1[0]["Name"].ToString();
                Label12.Text = DataView1[0]["Name"].ToString();

                //生成SEO的Class关键字
                SeoClass = DataView1[0]["Name"].ToString() + " - ";
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where  State in(3,4) and  WareStyle='" + ClassName + "' and MediumId=" + MediumId.ToString(), "HR_WareInfor");
                Label13.Text = DataView1[0]["count1"].ToString();
            }
            if (ContactKey(Request.QueryString.AllKeys, "SmallId"))
            {
                int SmallId;
                SmallId = int.Parse(Request.QueryString["SmallId"].ToString());
                // With SmallId there is no deeper level, so the list holds just that one category,
                // selected by WareClassId.
                classSql = "select  * from HR_WareClass where WareClassId=" + SmallId.ToString() + " order by ClassSort";
                // SmallId is a local, not a ViewState property, so it is not remembered across
                // postbacks.
                FindCondition = FindCondition + " and HR_WareInfor.SmallId=" + SmallId.ToString();
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                HyperLink7.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + HRhtml;
                HyperLink7.Text = DataView1[0]["Name"].ToString();

                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + MediumId.ToString(), "HR_WareClass");
                HyperLink8.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + HRhtml;
                HyperLink8.Text = DataView1[0]["Name"].ToString();

                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + SmallId.ToString(), "HR_WareClass");
                HyperLink9.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + SmallId.ToString() + HRhtml;
                HyperLink9.Text = DataView1[0]["Name"].ToString();
                Label12.Text = DataView1[0]["Name"].ToString();
                SeoClass = DataView1[0]["Name"].ToString() + " - ";
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and SmallId=" + SmallId.ToString(), "HR_WareInfor");
                Label13.Text = DataView1[0]["count1"].ToString();
            }
            DataView DataView2;
            DataView2 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(classSql, "HR_WareClass");
            DataList1.DataSource = DataView2;
            DataList1.DataBind();
            string countSql;
            int i = 0;
            // DataList1 was bound to DataView2, so item i lines up with row i, and DataView2[i]
            // gives the category id for that item.
            for (i = 0; i < DataList1.Items.Count; i++)
            {
                // Default count for a top-level row: wares in state 3 or 4 whose BigId equals the
                // row's id and whose enddate has not passed. The ifs below replace this query and
                // the links, and the last one that matches wins.
                countSql = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and BigId=" + DataView2[i]["WareClassId"].ToString() + "  and enddate>='" + DateTime.Now.ToString() + "'";
                HyperLink OneLink = (HyperLink)DataList1.Items[i].FindControl("HyperLink1");
                HyperLink TwoLink = (HyperLink)DataList1.Items[i].FindControl("HyperLink2");
                OneLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                TwoLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
                {
                    KeyWord = Request.QueryString["KeyWord"].ToString();
                    string safeKeyWord = KeyWord.Replace("'", "''");
                    // This runs once per DataList item, so with N items the clause is appended N
                    // times to FindCondition, on top of the title-only clause added earlier. The
                    // grid query in Page_Load includes all of them.
                    FindCondition = FindCondition + " and ( HR_WareInfor.WareTitle like '%" + safeKeyWord + "%' or HR_WareInfor.WareKey like '%" + safeKeyWord + "%' or  HR_WareInfor.ShortContent like '%" + safeKeyWord + "%')";
                    countSql = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and BigId=" + DataView2[i]["WareClassId"].ToString() + " and ( HR_WareInfor.WareTitle like '%" + safeKeyWord + "%' or HR_WareInfor.WareKey like '%" + safeKeyWord + "%' or  HR_WareInfor.ShortContent like '%" + safeKeyWord + "%')  and enddate>='" + DateTime.Now.ToString() + "'";
                    // With a keyword, row links gain the BigId segment, which is the ViewState
                    // value, or 1 when the URL had no BigId.
                    OneLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                    TwoLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                }
                //这个路由访问的是二级分类
                if (ContactKey(Request.QueryString.AllKeys, "BigId"))
                {
                    // Rows here are second-level categories, so they are counted by MediumId.
                    countSql = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and MediumId=" + DataView2[i]["WareClassId"].ToString() + "  and enddate>='" + DateTime.Now.ToString() + "'";
                    OneLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                    TwoLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                }
                //这个路由访问的是三级分类
                if (ContactKey(Request.QueryString.AllKeys, "MediumId"))
                {
                    // Rows here are third-level categories, so they are counted by SmallId, and
                    // their links carry all three ids.
                    countSql = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + ClassName + "' and SmallId=" + DataView2[i]["WareClassId"].ToString() + "  and enddate>='" + DateTime.Now.ToString() + "'";
                    OneLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                    TwoLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                }
                if (ContactKey(Request.QueryString.AllKeys, "SmallId"))
                {
                    // With SmallId the single row is counted by SmallId. Its link uses the row's
                    // id as the last segment, which equals SmallId.
                    countSql = "select  count(*) from HR_WareInfor where State in(3,4) and   WareStyle='" + ClassName + "' and SmallId=" + DataView2[i]["WareClassId"].ToString() + "  and enddate>='" + DateTime.Now.ToString() + "'";
                    OneLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                    TwoLink.NavigateUrl = "~/Buy/" + ClassId.ToString() + "/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + DataView2[i]["WareClassId"].ToString() + HRhtml;
                }
                // The result is read by position because the count column has no name.
                DataView1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(countSql, "HR_WareClass");
                // A zero count leaves TwoLink with the text from the markup instead of showing
                // "(0)".
                if (DataView1[0][0].ToString() != "0")
                {
                    TwoLink.Text = "(" + DataView1[0][0].ToString() + ")";
                }
            }
            if (DataView2 != null)
            {
                DataView2.Dispose();
            }
            if (DataView1 != null)
            {
                DataView1.Dispose();
            }
        }
        /// <summary>
        /// Filters with the current selections first, then reloads the city list from areas whose
        /// ParentID is the chosen province id. The province value goes through int.Parse, so it
        /// must be numeric.
        /// </summary>
        protected void BaseDropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
            CountryBind1(BaseDropDownList2, int.Parse(BaseDropDownList1.SelectedValue), "请选择城市");
        }
        /// <summary>
        /// Builds a local copy of FindCondition plus any drop-down and text-box filters, then
        /// rebinds the grid. FindCondition itself is not changed here, so each call starts from the
        /// same base.
        /// </summary>
        private void CompanyFilter()
        {
            string filter = FindCondition;

            // "0" is the value of the leading item CountryBind1 adds, so it means nothing is
            // chosen. Passing the value through int.Parse keeps the appended text numeric.
            if (BaseDropDownList1.SelectedItem.Value != "0")
            {
                filter = filter + " and HR_CompanyInfor.ProvinceID=" + int.Parse(BaseDropDownList1.SelectedItem.Value).ToString();
            }
            if (BaseDropDownList2.SelectedItem.Value != "0")
            {
                filter = filter + " and HR_CompanyInfor.CityID=" + int.Parse(BaseDropDownList2.SelectedItem.Value).ToString();
            }
            if (BaseDropDownList3.SelectedItem.Value != "0")
            {
                // Keeps wares whose UpdateDate is at most the chosen number of days before today.
                // For a value of 7 the test is datediff(day, UpdateDate, getdate()) <= 7.
                filter = filter + " and datediff(day,HR_WareInfor.UpdateDate,getdate())<='" + int.Parse(BaseDropDownList3.SelectedItem.Value).ToString() + "'";
            }
            if (BaseTextBox1.Text.Trim() != "")
            {
                // This local hides the KeyWord property. It searches the title and short content
                // only, not WareKey.
                string KeyWord = BaseTextBox1.Text.Replace("'", "''");
                filter = filter + " and (HR_WareInfor.WareTitle like '%" + KeyWord + "%' or HR_WareInfor.ShortContent like '%" + KeyWord + "%')";
            }
            GridDataBind(filter);
        }
        /// <summary>
        /// Binds dropDown to the HR_AreaInfor rows under upId, showing Name with Id as the value,
        /// and passes an item with text first and value "0".
        /// </summary>
        private void CountryBind1(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
        {
            DataView DataView2 = new DataView();
            DataView2 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID=" + upId.ToString(), "HR_AreaInfor");
            dropDown.BindList(DataView2, "Name", "Id", new ListItem(first, "0"));
        }


        protected void BaseDropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
        }
        protected void BaseDropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
        }
        /// <summary>
        /// Reworks every bound grid row: it shortens text, builds the image link, highlights the
        /// keyword, and fills the member-years and member-type labels. Local names don't match
        /// control IDs: variable Label2 is control "Label4", Label4 is "Label2", Label5 is
        /// "Label1", and Label1 is "Label11".
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JalneMex.Service.JudgeFunction judgeFun = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                Label Label2 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
                // HTML is stripped before cutting to 50, so tags neither count toward the length
                // nor get cut in half.
                Label2.Text = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PririVik_Base.FrontPage.NoHTML(Label2.Text), 50);
                Label Label3 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                Label3.Text = judgeFun.FormatDate(Label3.Text).ToString();
                Label Label4 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label Label5 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                Label provice = (Label)EzBaseDataGrid1.Items[i].FindControl("Label7");

                HyperLink B = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                B.Text = SystemControls.SqlHelper.CommonService.Instance.GetSubString(B.Text, 20);
                Label Label1 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label11");
                // Control "Label2" holds the image file name; when it is blank, a 100 by 100
                // placeholder image is used instead. Control "Label11" holds the id used in the
                // detail URL.
                if (Label4.Text.Trim() != "")
                {
                    Label5.Text = "<a href='/BuyDetail/" + Label1.Text.Trim() + HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label4.Text.Trim() + "' ></a>";
                }
                else
                {
                    Label5.Text = "<a href='/BuyDetail/" + Label1.Text.Trim() + HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
                }
                B.NavigateUrl = "/BuyDetail/" + Label1.Text.Trim() + HRhtml;
                // Highlighting runs after the cut, so GetSubString does not split the inserted
                // markup.
                if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
                {
                    KeyWord = Request.QueryString["KeyWord"].ToString();
                    if (KeyWord != "")
                    {
                        Label2.Text = ReplaceColor(Label2.Text, KeyWord);
                        B.Text = ReplaceColor(B.Text, KeyWord);
                    }
                }
                Label userId = (Label)EzBaseDataGrid1.Items[i].FindControl("Label15");
                Label mType = (Label)EzBaseDataGrid1.Items[i].FindControl("Label16");
                Label Label6 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
                Label years = (Label)EzBaseDataGrid1.Items[i].FindControl("Label26");
                // Runs one query per row. datediff(year, ...) counts calendar-year boundaries, so
                // a BeginDate anywhere in the previous calendar year gives 1 + 1 = 2.
                // DataView20[0] expects the user to have an HR_CompanyUser row.
                DataView DataView20 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select datediff(year,HR_CompanyUser.BeginDate,getdate())+1 as years from HR_CompanyUser where UserId=" + userId.Text.ToString(), "HR_CompanyUser");
                years.Text = "第 " + DataView20[0]["years"].ToString() + " 年";
                Panel Panel1 = (Panel)EzBaseDataGrid1.Items[i].FindControl("Panel2");
                // Only a MemberType of "2" gets the HighMember text. Any other value gets the
                // fixed text and puts the icon_normal CSS class on Panel2.
                if (mType.Text.ToString() == "2")
                {
                    Label6.Text = HighMember + "会员";

                }
                else
                {
                    Label6.Text = "采购商";
                    Panel1.CssClass = "icon_normal";
                }
            }
        }
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            CompanyFilter();
        }

        /// <summary>
        /// Rebuilds the grid with the current filters, then reruns ClassBind. ClassBind reads the
        /// query string again, rebinds the category list and appends to FindCondition again.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            CompanyFilter();
            ClassBind();
        }
        /// <summary>
        /// The condition goes straight after "from HR_WareInfor,HR_CompanyInfor", so it must supply
        /// the where keyword and the join. The CityName and ProvinceName subqueries read
        /// HR_CompanyInfor from that outer from clause.
        /// </summary>
        private void GridDataBind(string condition)
        {
            string findSql;
            findSql = "select HR_WareInfor.ImageName1,HR_WareInfor.WareTitle,HR_WareInfor.UpdateDate,HR_WareInfor.ShortContent,HR_WareInfor.BuyNum,HR_WareInfor.WareId,HR_WareInfor.UserId,";
            findSql = findSql + "(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName,";
            findSql = findSql + "(select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,";
            findSql = findSql + "(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName,";
            findSql = findSql + "(select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as TrustLevel,";
            findSql = findSql + "(select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType, ";
            findSql = findSql + "(select qq from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as qq,";
            findSql = findSql + "(select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName, ";
            findSql = findSql + "(select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName ";
            // Newest updates come first.
            findSql = findSql + "from HR_WareInfor,HR_CompanyInfor " + condition + " order by HR_WareInfor.Updatedate  desc";

            DataView DataView6 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(findSql, "HR_WareInfor");
            EzBaseDataGrid1.DataSource = DataView6;
            EzBaseDataGrid1.DataBind();
            if (DataView6 != null)
            {
                DataView6.Dispose();
            }
            // FormatData reads controls inside the bound grid items, so it must run after
            // DataBind.
            FormatData();
        }
    }
}
