/*
 * Shows the signed-in member's ware posts for one state tab and lets the member filter, delete,
 * refresh, expire or renew them. On first load Page_Load counts posts per state for the tab links,
 * turns the State query value into a WHERE clause held in FindCondition and binds the grid.
 * GridDataBind appends a condition to a fixed select ordered by UpdateDate descending, and
 * FormatData then rewrites each bound row's image and edit links. The grid and button events
 * rebuild the condition from FindCondition plus the current dropdown and keyword, while the bulk
 * handlers run their per-row SQL in one transaction and then rebind with FindCondition alone.
 * Every write also matches UserId from Session["FrontUserId"], so rows of other users are left
 * untouched.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using System.Data.SqlClient;

namespace PelviLin.Member
{
    public partial class Manage_WarePassed : PelviLin.PririVik_Base.MemberPage
    {
        /// <summary>
        /// Re-runs the search with the dropdown and keyword taken as they are now.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            WareFilter();
        }
        /// <summary>
        /// Starts from FindCondition and appends optional clauses before binding. For example, with
        /// style 供应 and keyword a'b, the result is FindCondition + " and WareStyle='供应' and WareKey
        /// like '%a''b%'", because single quotes are doubled. On postback this relies on
        /// FindCondition still holding the tab condition, since Page_Load only assigns it on the
        /// first request.
        /// </summary>
        private void WareFilter()
        {
            string newWare = FindCondition;
            // The option whose value is 所有信息 adds no style clause, so every style in the current
            // tab is shown.
            if (BaseDropDownList1.SelectedValue.Trim() != "所有信息")
            {
                newWare = FindCondition + " and WareStyle='" + BaseDropDownList1.SelectedValue.Trim().Replace("'", "''") + "'";
            }
            // An empty keyword adds no WareKey clause.
            if (BaseTextBox2.Text != "")
            {
                string Keyword = BaseTextBox2.Text.Replace("'", "''");
                newWare = newWare + " and WareKey like '%" + Keyword + "%'";
            }
            GridDataBind(newWare);

        }

        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cell 1 must hold the numeric WareId. int.Parse throws here before any SQL runs if it
            // does not.
            int WareID = int.Parse(e.Item.Cells[1].Text);
            string Tablename = e.Item.Cells[2].Text;
            string sql = "";

            // DeleteR removes the post outright. RepeatR only sets UpdateDate to the server time,
            // which moves the post to the top of the list because GridDataBind sorts by UpdateDate
            // descending.
            if (e.CommandName == "DeleteR")
            {
                sql = "Delete from  HR_WareInfor  where WareId=" + WareID + " and UserId=" + this.Session["FrontUserId"].ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            if (e.CommandName == "RepeatR")
            {
                sql = "update HR_WareInfor set UpdateDate=GetDate() where WareId=" + WareID + " and UserId=" + this.Session["FrontUserId"].ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            // Rebinds with the dropdown and keyword still applied, so the grid reflects the change
            // without losing the filter.
            WareFilter();
        }
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Paging rebinds through WareFilter so the filters stay in effect on the new page.
            WareFilter();
        }
        /// <summary>
        /// Must run after DataBind because it walks the generated grid items. It relies on the
        /// template controls: Label5 holds the WareId, Label3 the image file name, Label2 the date,
        /// label1 the ware style, Label4 receives the thumbnail HTML, HyperLink1 the detail link
        /// and HyperLink6 the edit link.
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                //**************************显示图片******************************************
                System.Web.UI.WebControls.Label Label5 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                System.Web.UI.WebControls.Label Label3 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                System.Web.UI.WebControls.Label Label2 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                // Replaces the raw date text with the JudgeFunction.FormatDate result.
                Label2.Text = jf.FormatDate(Label2.Text).ToString();
                System.Web.UI.WebControls.Label Label4 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
                System.Web.UI.WebControls.Label label1 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("label1");
                System.Web.UI.WebControls.HyperLink HyperLink1 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                // Rows whose style is 求购 link to the buy detail pages, and every other style links
                // to the sell detail pages. Both links end with HRhtml after the WareId.
                if (label1.Text.ToString() == "求购")
                {
                    // A non-empty image name shows the cut image from /UploadFiles/WareCut/. A
                    // blank name falls back to the fixed placeholder picture.
                    if (Label3.Text.Trim() != "")
                    {
                        Label4.Text = "<a href='" + "/BuyDetail.aspx/" + Label5.Text.ToString() + HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label3.Text.Trim() + "' ></a>";
                    }
                    else
                    {
                        Label4.Text = "<a href='" + "/BuyDetail.aspx/" + Label5.Text.ToString() + HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=80 height=100 border=100></a>";
                    }
                    HyperLink1.NavigateUrl = "~/BuyDetail/" + Label5.Text.ToString() + HRhtml;
                }
                else
                {
                    if (Label3.Text.Trim() != "")
                    {
                        Label4.Text = "<a href='" + "/SellDetail/" + Label5.Text.ToString() + HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label3.Text.Trim() + "' ></a>";
                    }
                    else
                    {
                        Label4.Text = "<a href='" + "/SellDetail/" + Label5.Text.ToString() + HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=80 height=100 border=100></a>";
                    }
                    HyperLink1.NavigateUrl = "~/SellDetail/" + Label5.Text.ToString() + HRhtml;
                }
                //**************************显示图片******************************************
                //**************************修改类型******************************************

                System.Web.UI.WebControls.HyperLink HyperLink6 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink6");
                // Picks the edit page from the style text. 供应 and 求购 share Add_Product.aspx, and a
                // style matching none of these tests keeps whatever NavigateUrl the template gave
                // HyperLink6.
                if (label1.Text.ToString() == "供应" || label1.Text.ToString() == "求购")
                {
                    HyperLink6.NavigateUrl = "Add_Product.aspx?WareId=" + Label5.Text.ToString();
                }
                if (label1.Text.ToString() == "代理")
                {
                    HyperLink6.NavigateUrl = "Add_Proxy.aspx?WareId=" + Label5.Text.ToString();
                }
                if (label1.Text.ToString() == "合作")
                {
                    HyperLink6.NavigateUrl = "Add_Cooperation.aspx?WareId=" + Label5.Text.ToString();
                }
                if (label1.Text.ToString() == "加工")
                {
                    HyperLink6.NavigateUrl = "Add_Processing.aspx?WareId=" + Label5.Text.ToString();
                }
                if (label1.Text.ToString() == "服务")
                {
                    HyperLink6.NavigateUrl = "Add_Service.aspx?WareId=" + Label5.Text.ToString();
                }
                //**************************修改类型******************************************
            }
            // The grid items were already built by DataBind, so disposing the view here does not
            // clear the rendered rows.
            if (dv != null) { dv.Dispose(); }
        }
        /// <summary>
        /// Expires every checked row by setting EndDate to one day before now. The row then matches
        /// the enddate &lt; now test used by the expired tab and the State=0 condition, and it
        /// drops out of the other tabs. All updates share one transaction: if any row fails, for
        /// example when Label5 is not numeric, every update is rolled back and the exception text
        /// is written to the response.
        /// </summary>
        protected void GoOldEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1"); //获取CheckBox组件  
                    System.Web.UI.WebControls.Label Label5 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label5"); //获取单行的内码  
                    if (CheckBox1.Checked)
                    {
                        string gotime;
                        DateTime myTime = System.DateTime.Now;
                        // Round-tripping through the default string format drops the fractional
                        // seconds before the day is subtracted.
                        myTime = System.Convert.ToDateTime(myTime.ToString());
                        myTime = myTime.AddDays(-1);
                        gotime = myTime.ToString();
                        sql = "update HR_WareInfor set EndDate='" + gotime + "' where WareId=" + int.Parse(Label5.Text.ToString()) + " and UserId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                // Rebinds with FindCondition only, so any dropdown or keyword filter is not
                // reapplied after the bulk action.
                GridDataBind(FindCondition);
            }
            catch (Exception e1)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e1);
            }
        }
        /// <summary>
        /// DataGrid数据绑定
        /// </summary>
        private void GridDataBind(string condition)
        {
            string sql = "select HR_WareInfor.ImageName1,HR_WareInfor.WareId,HR_WareInfor.WareStyle,HR_WareInfor.WareTitle,HR_WareInfor.EndDate,HR_WareInfor.WareId, (select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as companyName from HR_WareInfor left join HR_CompanyInfor  on HR_WareInfor.UserId =HR_CompanyInfor.userId " + condition + " order by HR_WareInfor.UpdateDate desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        /// <summary>
        /// Deletes all checked rows of this user in one transaction. The commit and rollback rules
        /// match GoOldEvent.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1"); //获取CheckBox组件  
                    System.Web.UI.WebControls.Label Label5 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label5"); //获取单行的内码  
                    if (CheckBox1.Checked)
                    {
                        sql = "Delete from  HR_WareInfor  where WareId=" + int.Parse(Label5.Text.ToString()) + " and UserId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception e1)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e1);
            }
        }

        /// <summary>
        /// Renews all checked rows: UpdateDate becomes the server time and EndDate becomes 365 days
        /// from today, inside one transaction that rolls back entirely on any failure.
        /// </summary>
        protected void MoreRepeatEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";
            string SqlEndDate;
            System.Web.UI.WebControls.CheckBox CheckBox1;
            System.Web.UI.WebControls.Label Label5;
            // Today has a zero time part, so a renewal made at any hour of day D ends at 00:00 of
            // D+365.
            DateTime dates = System.DateTime.Today;
            dates = dates.AddDays(365);
            SqlEndDate = dates.ToString();
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1"); //获取CheckBox组件  
                    Label5 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label5"); //获取单行的内码  
                    if (CheckBox1.Checked)
                    {
                        sql = "update HR_WareInfor set UpdateDate=GetDate(),EndDate='" + SqlEndDate + "' where WareId=" + int.Parse(Label5.Text.ToString()) + " and UserId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception e1)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(e1);
            }
        }

        /// <summary>
        /// Page_Load builds the tab counts and base condition only on the first request. Postbacks
        /// just re-register the client script, because a startup script is emitted only for the
        /// response in which it is registered.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string sql1 = "select  count(*) as count1 from HR_WareInfor where state in(3,4) and UserId=" + this.Session["FrontUserId"].ToString() + " and enddate>='" + System.DateTime.Now.ToString() + "'";
            DataView dvs = new DataView();
            dvs = DataSqlHelper.Instance.ExecuteDataView(sql1, "HR_WareInfor");
            DataView dv = new DataView();
            // The four counts match the four tab conditions. Published means state 3 or 4 and not
            // expired, under review means state 1, rejected means state 2, and expired means
            // enddate before now whatever the state.
            if (!Page.IsPostBack)
            {
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_WareInfor where state in(3,4) and UserId=" + this.Session["FrontUserId"].ToString() + " and enddate>='" + System.DateTime.Now.ToString() + "'", "HR_WareInfor");
                HyperLink2.Text = "已发布上网(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_WareInfor where state=1 and UserId=" + this.Session["FrontUserId"].ToString() + " and enddate>='" + System.DateTime.Now.ToString() + "'", "HR_WareInfor");
                HyperLink3.Text = "审核中(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_WareInfor where state=2 and UserId=" + this.Session["FrontUserId"].ToString() + " and enddate>='" + System.DateTime.Now.ToString() + "'", "HR_WareInfor");
                HyperLink4.Text = "审核未通过(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_WareInfor where UserId=" + this.Session["FrontUserId"].ToString() + " and enddate<'" + System.DateTime.Now.ToString() + "'", "HR_WareInfor");
                HyperLink5.Text = "过期信息(" + dv[0]["count2"].ToString() + ")";
                Label6.Text = dvs[0]["count1"].ToString();
                HyperLink2.NavigateUrl = "Manage_WarePassed.aspx?State in(3,4)";
                HyperLink3.NavigateUrl = "Manage_WarePassed.aspx?State=1";
                HyperLink4.NavigateUrl = "Manage_WarePassed.aspx?State=2";
                HyperLink5.NavigateUrl = "Manage_WarePassed.aspx?State=0";
                // Maps State to the condition: 0 selects expired posts, 3 selects state 3 or 4,
                // and any other number selects that exact state among unexpired posts. For
                // example, ?State=2 gives " where HR_WareInfor.UserId=<id> and state=2 and
                // enddate>='<now>'". A non-numeric value makes int.Parse throw.
                if (ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    int State = int.Parse(Request.QueryString["State"].ToString());
                    if (State == 0)
                    {
                        FindCondition = "where HR_WareInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and enddate<'" + System.DateTime.Now.ToString() + "'";
                    }
                    else if (State == 3)
                    {
                        FindCondition = " where HR_WareInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and state in(3,4)  and enddate>='" + System.DateTime.Now.ToString() + "'";
                    }
                    else
                    {
                        FindCondition = " where HR_WareInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and state=" + State.ToString() + " and enddate>='" + System.DateTime.Now.ToString() + "'";
                    }
                    string ItemStyle = Request.QueryString["State"].ToString();
                    // Passes the raw State text, JavaScript-string-encoded, to the page's
                    // client-side Change function.
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change('" + HttpUtility.JavaScriptStringEncode(ItemStyle) + "');</script>");
                }
                else
                {
                    // Without a State key the page opens on the published tab, which is state 3 or
                    // 4 and not expired.
                    FindCondition = " where HR_WareInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and HR_WareInfor.state in(3,4) and enddate>='" + System.DateTime.Now.ToString() + "'";
                }
                GridDataBind(FindCondition);
            }
            else
            {
                if (ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    string ItemStyle = Request.QueryString["State"].ToString();
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change('" + HttpUtility.JavaScriptStringEncode(ItemStyle) + "');</script>");
                }
                else
                {
                    // Without a State key the client is told tab '3', matching the default
                    // condition chosen on first load.
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change('3');</script>");
                }
            }
            // Both views are disposed on every request, including postbacks where dv is only the
            // empty view created above.
            if (dvs != null) { dvs.Dispose(); }
            if (dv != null) { dv.Dispose(); }
        }
    }


}
