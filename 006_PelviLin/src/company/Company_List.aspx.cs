/*
 * Lists companies in a paged grid, selected by a single SQL WHERE string that grows as filters are
 * added. On the first request Page_Load starts the condition with member state, the table join and
 * an expiry check. It then either adds a keyword match or has ClassBind add category and area
 * conditions from the query string, while ClassBind also fills the breadcrumb links, the count
 * label and the sub-category list. GridDataBind runs the joined query and hands the bound rows to
 * FormatData. Dropdown changes, the search button and grid paging all post back into
 * CompanyFilter, which appends the current selections to FindCondition and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
using SystemControls.SqlHelper;

namespace PelviLin.company
{
    public class Company_List : FrontPage
    {
        protected PelviLin.UserControl.Ad Ad32;
        protected PelviLin.UserControl.Ad Ad33;
        protected PelviLin.UserControl.Ad Ad34;
        protected PelviLin.UserControl.Ad Ad35;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected System.Web.UI.WebControls.HyperLink HyperLink7;
        protected System.Web.UI.WebControls.HyperLink HyperLink8;
        protected System.Web.UI.WebControls.HyperLink HyperLink9;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label12;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        /// <summary>
        /// 一级类别ID
        /// </summary>
        public int BigId
        {
            get
            {
                // Returns 1 when nothing has been stored yet, as on a first request with no BigId
                // key; a stored value is written back as text and read with int.Parse.
                return this.ViewState["BigId"] == null ? 1 : int.Parse(this.ViewState["BigId"].ToString());
            }
            set
            {
                this.ViewState["BigId"] = value;
            }
        }

        /// <summary>
        /// 城市Id
        /// </summary>
        public int CityId
        {
            get
            {
                // Like BigId, this falls back to 1 when ViewState holds nothing, so code that
                // reads CityId without a CityId key in the query string sees 1.
                return this.ViewState["CityId"] == null ? 1 : int.Parse(this.ViewState["CityId"].ToString());
            }
            set
            {
                this.ViewState["CityId"] = value;
            }
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWord
        {
            get
            {
                // An empty string stands for no keyword; Page_Load sets it only when the query
                // string carries a KeyWord key.
                return this.ViewState["KeyWord"] == null ? "" : this.ViewState["KeyWord"].ToString();
            }
            set
            {
                this.ViewState["KeyWord"] = value;
            }
        }

        /// <summary>
        /// 二级类别ID
        /// </summary>
        public int MediumId
        {
            get
            {
                // Falls back to 1 when unset, and ClassBind's SmallId branch builds its second
                // breadcrumb from this value, so a SmallId query without a MediumId key reads it
                // as 1.
                return this.ViewState["MediumId"] == null ? 1 : int.Parse(this.ViewState["MediumId"].ToString());
            }
            set
            {
                this.ViewState["MediumId"] = value;
            }
        }

        /// <summary>
        /// Set by ClassBind to the name of the last matched category or area followed by " - ", and
        /// left empty when no key matched.
        /// </summary>
        protected string SeoClass = "";

        protected void BaseDropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filtering runs before the city list is reloaded, so on this request it still reads
            // the city selection from before the province changed.
            CompanyFilter();
            // Refills the city dropdown with areas whose ParentID is the chosen province; the
            // placeholder item carries value "0", which CompanyFilter treats as no city filter.
            CountryBind1(this.BaseDropDownList2, int.Parse(this.BaseDropDownList1.SelectedValue), "请选择城市");
        }

        protected void BaseDropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
        }

        protected void BaseDropDownList3_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
        }
        protected void BaseDropDownList4_SelectedIndexChanged(object sender, EventArgs e)
        {
            CompanyFilter();
        }

        /// <summary>
        /// 类别信息捆绑
        /// </summary>
        private void ClassBind()
        {
            // The last matching query-string branch below decides this query, so with both BigId
            // and MediumId present the list shows MediumId's children; if no key matches it stays
            // empty.
            string wareclass = "";
            DataView dv = new DataView();

            // The four key checks are independent, not else-if: each matching branch adds to
            // FindCondition, while wareclass, the labels and the count are overwritten by later
            // branches.
            if (ContactKey(Request.QueryString.AllKeys, "BigId"))  //有一级分类查询条件
            {
                BigId = int.Parse(Request.QueryString["BigId"].ToString()); //获得大类ID

                // BigId=0 means no category is chosen, so the else branch lists the top-level
                // categories and counts all companies instead of filtering.
                if (BigId != 0)  //地区查询时，跳过
                {
                    wareclass = "select  * from HR_WareClass where ParentID=" + BigId.ToString() + " order by ClassSort";
                    // Appends to the condition that Page_Load started with "where", so every added
                    // piece must begin with " and ".
                    FindCondition += " and HR_CompanyInfor.BigId=" + BigId.ToString();

                    // Reads the category row by id to get its display name; dv[0] assumes the id
                    // exists and throws if the query returns no rows.
                    dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                    HyperLink7.NavigateUrl = "~/CompanyList/" + BigId.ToString () + this.HRhtml;
                    HyperLink7.Text = dv[0]["Name"].ToString();
                    Label11.Text = dv[0]["Name"].ToString();
                    SeoClass = dv[0]["Name"].ToString() + " - ";

                    // The count covers every company with this BigId and does not repeat the state
                    // and expiry conditions of FindCondition.
                    dv = DataSqlHelper.Instance .ExecuteDataView("select count(*) as count1 from HR_CompanyInfor where BigId=" + BigId.ToString(), "HR_CompanyInfor");
                    Label12.Text = dv[0]["count1"].ToString();
                }
                else
                {
                    wareclass = "select  * from HR_WareClass where ParentID=0  order by ClassSort";

                    dv = DataSqlHelper.Instance .ExecuteDataView("select count(*) as count1 from HR_CompanyInfor ", "HR_CompanyInfor");
                    Label12.Text = dv[0]["count1"].ToString();
                }
            }

            if (ContactKey(Request.QueryString.AllKeys, "CityId"))  //有地区查询条件
            {
                CityId = int.Parse(Request.QueryString["CityId"].ToString()); //获得地区ID
                // An area query lists the top-level categories; the loop below then counts each
                // one within this area.
                wareclass = "select  * from HR_WareClass where ParentID=0 ";  //一级分类
                // The id is matched against the province, city and town columns together, so one
                // CityId works at any of the three area levels.
                FindCondition += " and (HR_CompanyInfor.ProvinceID=" + CityId.ToString() + " or HR_CompanyInfor.CityID=" + CityId.ToString() + " or HR_CompanyInfor.TownID=" + CityId.ToString() + ")";

                HyperLink7.NavigateUrl = "Company_List.aspx?CityId=" + CityId.ToString ();
                dv= DataSqlHelper.Instance .ExecuteDataView("select * from HR_AreaInfor where id=" + CityId.ToString(), "HR_AreaInfor");
                HyperLink7.Text = dv[0]["Name"].ToString();
                Label11.Text = dv[0]["Name"].ToString();
                SeoClass = dv[0]["Name"].ToString() + " - ";

                dv =DataSqlHelper.Instance .ExecuteDataView("select count(*) as count1 from HR_CompanyInfor where (HR_CompanyInfor.ProvinceID=" + CityId.ToString() + " or HR_CompanyInfor.CityID=" + CityId.ToString() + " or HR_CompanyInfor.TownID=" + CityId.ToString() + ")", "HR_CompanyInfor");
                Label12.Text = dv[0]["count1"].ToString();
            }

            if (ContactKey(Request.QueryString.AllKeys, "MediumId"))  //有二级分类查询条件
            {
                // Example: BigId=5&MediumId=12 makes the BigId branch add "BigId=5", then this
                // branch adds "MediumId=12", lists the children of 12 and builds breadcrumbs
                // ~/CompanyList/5 and ~/CompanyList/5/12.
                MediumId = int.Parse(Request.QueryString["MediumId"].ToString()); //获得中类ID
                wareclass = "select  * from HR_WareClass where ParentID=" + MediumId.ToString() + " order by ClassSort"; //以MediumId为父类的三级分类

                FindCondition += " and HR_CompanyInfor.MediumId=" + MediumId.ToString(); //查询条件添加二级分类ID

                // BigId here comes from the earlier branch when the BigId key is present,
                // otherwise from the property's fallback of 1.
                dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                HyperLink7.NavigateUrl = "~/CompanyList/" + BigId.ToString() + this.HRhtml;
                HyperLink7.Text = dv[0]["Name"].ToString();

                dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + MediumId.ToString(), "HR_WareClass");
                HyperLink8.NavigateUrl = "~/CompanyList/" + BigId.ToString() +  "/" + MediumId.ToString() + this.HRhtml;
                HyperLink8.Text = dv[0]["Name"].ToString();

                Label11.Text = dv[0]["Name"].ToString();
                SeoClass = dv[0]["Name"].ToString() + " - ";

                dv =DataSqlHelper.Instance .ExecuteDataView("select count(*) as count1 from HR_CompanyInfor where MediumId=" + MediumId.ToString(), "HR_CompanyInfor");
                Label12.Text = dv[0]["count1"].ToString();
            }
            if (ContactKey(Request.QueryString.AllKeys, "SmallId"))  //有三级分类查询条件
            {
                int SmallId = int.Parse(Request.QueryString["SmallId"].ToString()); //获得小类ID
                // For a third-level query the list holds only the chosen category itself, since it
                // is selected by its own WareClassId rather than by ParentID.
                wareclass = "select  * from HR_WareClass where WareClassId=" + SmallId.ToString() + " order by ClassSort";

                FindCondition += " and HR_CompanyInfor.SmallId=" + SmallId.ToString(); //查询条件添加三级分类ID

                // The SmallId branch rebuilds the full three-level breadcrumb from BigId, MediumId
                // and SmallId and replaces anything the earlier branches set.
                dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + BigId.ToString(), "HR_WareClass");
                HyperLink7.NavigateUrl = "~/CompanyList/" + BigId.ToString() + this.HRhtml;
                HyperLink7.Text = dv[0]["Name"].ToString();

                dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + MediumId.ToString(), "HR_WareClass");
                HyperLink8.NavigateUrl = "~/CompanyList/" + BigId.ToString() +  "/" + MediumId.ToString() + this.HRhtml;
                HyperLink8.Text = dv[0]["Name"].ToString();

                dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_WareClass where WareClassId=" + SmallId.ToString(), "HR_WareClass");
                HyperLink9.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + SmallId.ToString() + this.HRhtml;
                HyperLink9.Text = dv[0]["Name"].ToString();
                Label11.Text = dv[0]["Name"].ToString();

                dv = DataSqlHelper.Instance .ExecuteDataView("select count(*) as count1 from HR_CompanyInfor where SmallId=" + SmallId.ToString(), "HR_CompanyInfor");
                Label12.Text = dv[0]["count1"].ToString();
            }

            // Binds the category rows chosen above; the same view is indexed by i in the loop, so
            // DataList item i matches dv[i].
            dv = DataSqlHelper.Instance .ExecuteDataView(wareclass, "HR_WareClass");
            DataList1.DataSource = dv;
            DataList1.DataBind();

            DataView countDv = null;
            // Each item gets a name link and a count link; both start at the list root and are
            // then pointed by the same branch order used above, so the last matching key wins.
            for (int i = 0; i < DataList1.Items.Count; i++)
            {
                string sql = "";
                System.Web.UI.WebControls.HyperLink link = (HyperLink)DataList1.Items[i].FindControl("HyperLink1");  //二级分类链接
                System.Web.UI.WebControls.HyperLink link2 = (HyperLink)DataList1.Items[i].FindControl("HyperLink2");  //二级分类数量链接
                link.NavigateUrl = "~/CompanyList" + this.HRhtml ;
                link2.NavigateUrl = "~/CompanyList" + this.HRhtml;

                if (ContactKey(Request.QueryString.AllKeys, "BigId"))  //有一级分类查询条件
                {
                    if (BigId != 0)  //地区查询时，跳过
                    {
                        // Under a chosen top category each listed row is a second-level category,
                        // so companies are counted by MediumId.
                        sql = "select  count(*) from HR_CompanyInfor where MediumId=" + dv[i]["WareClassId"].ToString();
                        link.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" +dv[i]["WareClassId"].ToString() + this.HRhtml;
                        link2.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                    }
                    else
                    {
                        // With BigId=0 the rows are top-level categories, so the count and link
                        // use BigId.
                        sql = "select  count(*) from HR_CompanyInfor where BigId=" + dv[i]["WareClassId"].ToString();
                        link.NavigateUrl = "~/CompanyList/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                        link2.NavigateUrl = "~/CompanyList/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                    }
                }

                if (ContactKey(Request.QueryString.AllKeys, "MediumId"))  //有二级分类查询条件
                {
                    // Rows are children of MediumId, so they are counted as third-level SmallId
                    // values and linked under the BigId/MediumId path.
                    sql = "select  count(*) from HR_CompanyInfor where SmallId=" + dv[i]["WareClassId"].ToString();
                    link.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                    link2.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                }

                if (ContactKey(Request.QueryString.AllKeys, "SmallId"))  //有三级分类查询条件
                {
                    sql = "select  count(*) from HR_CompanyInfor where SmallId=" + dv[i]["WareClassId"].ToString();
                    link.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                    link2.NavigateUrl = "~/CompanyList/" + BigId.ToString() + "/" + MediumId.ToString() + "/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                }

                if (ContactKey(Request.QueryString.AllKeys, "CityId"))  //有地区查询条件
                {
                    // Area counts keep the category and add the same province/city/town match, so
                    // a category shows only its companies in that area.
                    sql = "select  count(*) from HR_CompanyInfor  where BigId=" + dv[i]["WareClassId"].ToString() + " and (HR_CompanyInfor.ProvinceID=" + CityId.ToString() + " or HR_CompanyInfor.CityID=" + CityId.ToString() + " or HR_CompanyInfor.TownID=" + CityId.ToString() + ")";
                    link.NavigateUrl = "~/CompanyList/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                    link2.NavigateUrl = "~/CompanyList/" + dv[i]["WareClassId"].ToString() + this.HRhtml;
                }

                // Runs one count query per list item.
                countDv = DataSqlHelper.Instance .ExecuteDataView(sql, "HR_WareClass");
                // A zero count leaves the count link's text as the template set it, so only
                // categories that have companies show a number, e.g. "(7)".
                if (countDv[0][0].ToString() != "0")
                {
                    link2.Text = "(" + countDv[0][0].ToString() + ")";  //类别数量绑定
                }
            }
            // dv now refers to the category list bound above; earlier views assigned to it inside
            // the branches are not disposed here.
            if(dv!=null )dv .Dispose ();
            if (countDv != null) countDv.Dispose();
        }

        private void CompanyFilter()
        {
            // Starts from FindCondition so the page's base and category/area conditions stay in
            // force, then adds the current control values.
            string condition = FindCondition;

            // "0" is the value of the placeholder items added by CountryBind1, and it means no
            // filter; any other value goes through int.Parse, which throws on non-numeric text.
            if (this.BaseDropDownList1.SelectedItem.Value != "0")
            {
                condition = condition + " and HR_CompanyInfor.ProvinceID=" + int.Parse(this.BaseDropDownList1.SelectedItem.Value).ToString();
            }

            if (this.BaseDropDownList2.SelectedItem.Value != "0")
            {
                condition = condition + " and HR_CompanyInfor.CityID=" + int.Parse(this.BaseDropDownList2.SelectedItem.Value).ToString();
            }

            if (this.BaseDropDownList3.SelectedItem.Value != "0")
            {
                // Business model is compared as text, with single quotes doubled inside the SQL
                // literal.
                condition = condition + " and HR_CompanyInfor.BusinessModel='" + this.BaseDropDownList3.SelectedItem.Value.ToString ().Replace("'", "''") + "'";
            }

            if (this.BaseDropDownList4.SelectedItem.Value != "0")
            {
                // Member type lives on HR_CompanyUser, which the grid query joins through the base
                // condition.
                condition = condition + " and HR_CompanyUser.MemberType=" + int.Parse(this.BaseDropDownList4.SelectedItem.Value).ToString();
            }

            // A blank or all-space search box adds nothing; otherwise the untrimmed text, quotes
            // doubled, must appear in the company name or in the products, e.g. "ab" adds
            // "CompanyName like '%ab%' or SaleProduct like '%ab%'".
            if (this.BaseTextBox1.Text.Trim()!="")
            {
                string defile1 = this.BaseTextBox1.Text.Replace("'", "''");
                condition += " and (HR_CompanyInfor.CompanyName like '%" + defile1 + "%' or HR_CompanyInfor.SaleProduct like '%"+defile1+"%')";
            }
            GridDataBind(condition);
        }

        /// <summary>
        /// 地区下拉列表绑定
        /// </summary>
        /// <param name="dropDown">下拉列表</param>
        /// <param name="upId">父Id</param>
        private void CountryBind1(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
        {
            //SQL中查询对应父类Id的分类
            DataView dv = new DataView();
            // Loads the areas whose ParentID is upId; Page_Load passes 1 to get the provinces, and
            // the province handler passes the chosen province id to get its cities.
            dv = DataSqlHelper.Instance .ExecuteDataView("select * from HR_AreaInfor where ParentID=" + upId.ToString(), "HR_AreaInfor");

            //数据绑定
            dropDown.BindList(dv, "Name", "Id", new System.Web.UI.WebControls.ListItem(first, "0"));//first是列表开始的表示文字

            if (dv != null) dv.Dispose();
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Paging rebinds the grid with the filters read again from the controls, so the page
            // being viewed keeps the dropdown and text box selections.
            CompanyFilter();
        }

        /// <summary>
        /// 单元格数据格式化
        /// </summary>
        private void FormatData()
        {
            for (int i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label lblTitle = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                // Strips markup with NoHTML before cutting to 50, so the limit applies to visible
                // text, not to tag characters.
                lblTitle.Text = CommonService.Instance.GetSubString(NoHTML(lblTitle.Text), 50);

                Label lblIsTop = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label lblMemberType = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label9");
                System.Web.UI.WebControls.Panel panel = (Panel)this.EzBaseDataGrid1.Items[i].FindControl("Panel1");

                // Member type "2" rows get the top icon and the left_item01 style; all other rows
                // hide the icon label and use left_item02.
                if (lblMemberType.Text.Trim() == "2")
                {
                    lblIsTop.Text = "<image src='/images/ding.gif'>";
                    panel.CssClass = "left_item01";
                }
                else
                {
                    lblIsTop.Visible = false;
                    panel.CssClass = "left_item02";
                }

                Label lblShortComanyIntro = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label4");
                lblShortComanyIntro.Text = CommonService.Instance.GetSubString(NoHTML(lblShortComanyIntro.Text), 20);

                Label qqid = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label15");
                Label hidetext = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label7");
                HyperLink hyperLink5 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink5");

                // A non-empty Label7 value turns the link into an external chat link built from
                // that value and SiteName2.
                if (hidetext.Text.Trim() != "")
                {
                    hyperLink5.NavigateUrl = "http://wpa.qq.com/msgrd?V=1&Uin=" + hidetext.Text.ToString() + "&Site=" + SiteName2 + "&Menu=yes";
                    hyperLink5.ImageUrl = "http://wpa.qq.com/pa?p=1:" + hidetext.Text.ToString() + ":8' alt='点击交流'>";
                }
                else
                {
                    // Without that value the link becomes an "online message" link to the
                    // company's guestbook, on its own host when TwoConfirm is "1", else under
                    // ~/Guestbook.
                    hyperLink5.Text = "在线留言";
                    if (this.TwoConfirm == "1")
                    {
                        hyperLink5.NavigateUrl = "http://" + qqid.Text.ToString() + this.TwoBack + "/Guestbook/" + qqid.Text.ToString() + this.HRhtml;
                    }
                    else
                    {
                        hyperLink5.NavigateUrl = "~/Guestbook/" + qqid.Text.ToString() + this.HRhtml;
                    }
                }
                Label lblUserId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label6");
                Label lblBusinessModel = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label10");

                HyperLink hyperLink3 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink3");
                HyperLink hyperLink4 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink4");
                HyperLink hyperLink6 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink6");
                HyperLink hyperLinke = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink10");

                Label lblMemberType1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label14");
                Label lblMemberType2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label13");
                Label lblyears = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label26");

                // Runs one query per grid row; datediff counts calendar-year boundaries and then
                // adds 1, so a member whose BeginDate falls in an earlier year, two boundaries
                // back, shows "第 3 年" and one who began this year shows "第 1 年".
                DataView yearsdv = DataSqlHelper.Instance.ExecuteDataView("select datediff(year,HR_CompanyUser.BeginDate,getdate())+1 as years from HR_CompanyUser where UserId=" + lblUserId.Text.ToString(), "HR_CompanyUser");
                lblyears.Text = "第 " + yearsdv[0]["years"].ToString() + " 年";

                Panel panel2 = (Panel)this.EzBaseDataGrid1.Items[i].FindControl("Panel2");

                // Type "2" gets HighMember plus "会员", any other type gets "普通会员" and the
                // icon_normal style on Panel2.
                if (lblMemberType1.Text.ToString() == "2")
                {
                    lblMemberType2.Text = HighMember + "会员";
                }
                else
                {
                    lblMemberType2.Text = "普通会员";
                    panel2.CssClass = "icon_normal";
                }
                
                if (this.TwoConfirm == "1")
                {
                    hyperLink3.NavigateUrl = "http://" + qqid.Text.ToString() + this.TwoBack;
                    hyperLink4.NavigateUrl = "http://" + qqid.Text.ToString() + this.TwoBack;
                    hyperLink6.NavigateUrl = "http://" + qqid.Text.ToString() + this.TwoBack;
                    hyperLinke.NavigateUrl = "http://" + qqid.Text.ToString() + this.TwoBack;
                }
                else
                {
                    hyperLink3.NavigateUrl = "~/" + qqid.Text.ToString() + this.HRhtml;
                    hyperLink4.NavigateUrl = "~/Product/" + qqid.Text.ToString() + this.HRhtml;
                    hyperLink6.NavigateUrl = "~/Guestbook/" + qqid.Text.ToString() + this.HRhtml;
                    hyperLinke.NavigateUrl = "~/Contact/" + qqid.Text.ToString() + this.HRhtml;
                }
            }
        }

        private void GridDataBind(string condition)
        {
            // condition must start with "where" and carry the join between the two tables in the
            // FROM list; sorting puts IsTop rows first, then higher MemberType, then the latest
            // BeginDate.
            string searchSql = "select HR_CompanyInfor.CompanyName,HR_CompanyInfor.UserId,HR_CompanyInfor.BusinessModel,HR_CompanyInfor.ShortComanyIntro,HR_CompanyInfor.SaleProduct,HR_CompanyInfor.qq,HR_CompanyUser.UserName,HR_CompanyUser.Template,HR_CompanyUser.IsTop,HR_CompanyUser.MemberType, (select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName, (select name from HR_AreaInfor where HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName from HR_CompanyInfor,HR_CompanyUser " + condition + " order by HR_CompanyUser.IsTop desc, HR_CompanyUser.MemberType desc ,HR_CompanyUser.BeginDate desc";

            DataView searchDv = DataSqlHelper.Instance .ExecuteDataView(searchSql, "HR_WareInfor");
            this.EzBaseDataGrid1.DataSource = searchDv;
            this.EzBaseDataGrid1.DataBind();

            // Disposing the view here is fine for FormatData, which works only on the grid items
            // already created by DataBind.
            if (searchDv != null) searchDv.Dispose();
            FormatData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A request with no query-string parameters is handed to Company.aspx, and the return
            // stops the rest of this page's load.
            if (Request.QueryString.Count == 0)
            {
                Context.Server.Transfer("Company.aspx");
                return;
            }

            if (!Page.IsPostBack)  //第一次加载
            {
                DropDownList drop1 = (DropDownList)Header1.FindControl("DropDownList1");
                // Sets the header's search-type dropdown to "Company".
                drop1.SelectedValue = "Company";

                this.SeoQuery("9");

                // Base condition: companies whose user has State 3 or 4, joined on UserId, and
                // whose EndDate is not before now; DateTime.Now.ToString() writes the date in the
                // server's current culture format.
                FindCondition = "where HR_CompanyUser.State in(3,4) and HR_CompanyInfor.userId=HR_CompanyUser.UserId and HR_CompanyUser.EndDate>='" + DateTime.Now.ToString() + "'";

                // A keyword search binds only the grid: no category list, counts or breadcrumbs
                // are built and the province dropdown is not filled.
                if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))  //关键字
                {
                    KeyWord = Request.QueryString["KeyWord"].ToString();
                    FindCondition = FindCondition + " and HR_CompanyInfor.CompanyName like '%" + KeyWord.Replace("'", "''") + "%'";

                    GridDataBind(FindCondition);  //信息数据绑定
                }
                else
                {
                    // ClassBind must run before GridDataBind because it appends the category and
                    // area conditions to FindCondition.
                    ClassBind(); //类别数据绑定

                    GridDataBind(FindCondition);  //信息数据绑定

                    CountryBind1(this.BaseDropDownList1, 1, "请选择省份");
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // The search button reruns the same filter as the dropdown changes, picking up the
            // text box contents.
            this.CompanyFilter();
        }

    }
}
