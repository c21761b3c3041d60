/*
 * Manages bidding records in HR_ShowBidding that have State=3. The grid ranks them by price within
 * each class, and an administrator can open one in an edit panel, bind or unbind its product in
 * HR_WareInfor, or bind or delete checked rows in a batch. GridDataBind runs one query whose
 * correlated subqueries add product, company and rank columns, then rewrites labels and links row
 * by row. Selecting a row fills SystemPanel1, preselects a rank radio button and proposes next
 * month's date range. SaveButton1_Click writes the panel back and then updates the product
 * according to the chosen state. The batch events run inside one transaction and rebind only after
 * it commits.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelviLin.admin.system_setting {
    public class Manage_OldKeyWordCompany : PelviLin.PririVik_Base.AdminPage {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton10;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;


        /// <summary>
        /// Cells[0] holds the ClassId and Cells[1] the record Id. Both are parsed for every
        /// command, so a non-numeric cell throws before any branch runs.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e) {

            int Id = int.Parse(e.Item.Cells[1].Text);
            int Classid = int.Parse(e.Item.Cells[0].Text);
            if (e.CommandName == "Select") {

                this.SystemPanel1.Visible = true;
                // PriceOrder is 1 plus the count of bids in the same class with a strictly higher
                // showprice, so ties share a rank: prices 50, 40, 40 give ranks 1, 2, 2. The class
                // here comes from the clicked cell.
                DataView DvForCreat = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select WareStyle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareStyle,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=a.UserId) as CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=a.UserId) as UserName,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and ClassId=" + Classid + ") as PriceOrder from HR_ShowBidding a  where   id=" + Id + "", "HR_ShowBidding");
                this.SystemPanel1.Dt = DvForCreat.Table;
                this.SystemPanel1.Retrieve();
                // Reads the first row of the result, which is filtered to one Id. Ranks 1 to 4
                // check radio buttons 1 to 4 and rank 5 checks BaseRadioButton7. Any other rank
                // leaves the radio buttons as they are.
                string aa = DvForCreat[0]["PriceOrder"].ToString();
                switch (aa) {
                    case "1":
                        BaseRadioButton1.Checked = true;
                        break;
                    case "2":
                        BaseRadioButton2.Checked = true;
                        break;
                    case "3":
                        BaseRadioButton3.Checked = true;
                        break;
                    case "4":
                        BaseRadioButton4.Checked = true;
                        break;
                    case "5":
                        BaseRadioButton7.Checked = true;
                        break;
                }

                // Convert style 120 gives yyyy-mm-dd text. char(8) keeps "yyyy-mm-", and appending
                // "01" yields the first day of the month after RequsetDate; a request in March
                // gives the first of April.
                DataView DvForMonth = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(" SELECT  convert(char(8),dateadd(month,1,RequsetDate),120)+'01' as FirstDay from HR_ShowBidding where   id=" + Id + "", "HR_ShowBidding");
                if (DvForMonth.Count > 0) {
                    BaseTextBox1.Text = DvForMonth[0]["FirstDay"].ToString();
                }
                // The end date is the result of dbo.getLastDateByMonth for the month after
                // RequsetDate. The view variable is reused, so only the second result is disposed
                // below.
                DvForMonth = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(" SELECT dbo.getLastDateByMonth(dateadd(month,1,RequsetDate)) as LastDay from HR_ShowBidding where   id=" + Id + "", "HR_ShowBidding");
                if (DvForMonth.Count > 0) {
                    BaseTextBox2.Text = DvForMonth[0]["LastDay"].ToString();
                }

                if (DvForCreat != null) {
                    DvForCreat.Dispose();
                }
                if (DvForMonth != null) {
                    DvForMonth.Dispose();
                }
            }

        }
        /// <summary>
        /// Paging needs a fresh bind so the grid shows the newly selected page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e) {
            GridDataBind();
        }

        #region GridDataBind()
        private void GridDataBind() {
            // Uses the same rank rule as the detail query, but keyed by each row's own classid.
            // Rows are sorted by class and then by highest price first, so the rank follows row
            // order within a class.
            string sql = "select *,(select WareTitle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareTitle,(select IsTop from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as IsTop2,(select WareStyle from HR_WareInfor where HR_WareInfor.WareId=a.WareId) as WareStyle,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=a.UserId) as CompanyName,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=a.UserId) as UserName,(select count(*)+1  from HR_ShowBidding b where b.showprice>a.showprice and b.classid=a.classid) as PriceOrder from HR_ShowBidding a  where State=3 order by Classid asc,showprice desc ";
            DataView Dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_ShowBidding");
            this.EzBaseDataGrid1.DataSource = Dv;
            this.EzBaseDataGrid1.DataBind();

            int i = 0;
            JalneMex.Service.JudgeFunction UfForFormat = new JalneMex.Service.JudgeFunction();

            // Post-processing after DataBind. Codes bound into hidden labels become display text,
            // and each row's links are built here.
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++) {//挨个绑定控件
                HyperLink HyperLink2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                HyperLink HyperLink1 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label Label6 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label6");
                Label Label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                Label Label7 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label7");
                Label Label8 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label8");
                Label Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label Label10 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label10");
                Label Label12 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label12");
                //置顶
                switch (Label12.Text.ToString()) {
                    case "1":
                        Label12.Text = "置顶5";
                        break;
                    case "2": Label12.Text = "置顶4";
                        break;
                    case "3": Label12.Text = "置顶3";
                        break;
                    case "4": Label12.Text = "置顶2";
                        break;
                    case "5": Label12.Text = "置顶1";
                        break;
                    case "0": Label12.Text = "未置顶";
                        break;
                }
                Label10.Text = UfForFormat.FormatDate(Label10.Text).ToString();
                // When TwoConfirm is "1", the company link is an absolute http URL built from
                // Label7 plus TwoBack. Otherwise it is a site-relative path ending in HRhtml.
                if (TwoConfirm == "1") {
                    HyperLink1.NavigateUrl = "http://" + Label7.Text.ToString() + TwoBack;
                }
                else {
                    HyperLink1.NavigateUrl = "/" + Label7.Text.ToString() + HRhtml;
                }


                // An empty product id means no product is bound, so the link gets only text and no
                // URL.
                if (Label6.Text.ToString() != "") {

                    // Rows marked 求购 link under BuyDetail, and all others link under SellDetail.
                    if (Label3.Text.ToString() == "求购") {
                        HyperLink2.NavigateUrl = "~/BuyDetail/" + Label6.Text.ToString() + HRhtml;
                    }
                    else {
                        HyperLink2.NavigateUrl = "~/SellDetail/" + Label6.Text.ToString() + HRhtml;
                    }
                }
                else {
                    HyperLink2.Text = "未绑定产品";
                }

                // Label8 "0" shows as a fixed price, and any other value shows as a markup price.
                if (Label8.Text.ToString() == "0") {
                    Label2.Text = "一口价";
                }
                else {
                    Label2.Text = "加价";
                }
            }

            if (Dv != null) {
                Dv.Dispose();
            }
        }
        #endregion

        #region ImageButton_Click
        /// <summary>
        /// Closes the edit panel without saving anything.
        /// </summary>
        protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.SystemPanel1.Visible = false;
        }
        #endregion

        /// <summary>
        /// Batch bind: for each checked row, the bid's price, level and admin top value are copied
        /// onto the product, and the bid is set to State=2, which drops it from the State=3 list.
        /// Level "2" sets ForKeyTwo to 2, and any other level sets it to 0. Every row shares one
        /// transaction. An exception rolls back all rows and writes the exception to the response,
        /// and the grid is rebound only after a commit.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e) {
            int i;
            string sql = "";

            Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.BeginTransaction();

            try {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++) {
                    CheckBox CheckBox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (CheckBox1.Checked) {
                        Label Label6 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label6");//产品ID
                        Label Label4 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label4");//等级
                        Label Label5 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");//前台置顶
                        Label Label9 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label9");//记录ID
                        Label Label11 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label11");//产品后台等级
                        if (Label5.Text.ToString() == "2") {
                            sql = "update HR_WareInfor set ForKeyTwo=2,IsTop=" + Label11.Text.ToString() + ",KeyPrice=" + Label4.Text.ToString() + ",KeyPriceLevel='" + Label5.Text.ToString() + "' where WareId=" + Label6.Text.ToString() + "";
                        }
                        else {
                            sql = "update HR_WareInfor set ForKeyTwo=0, IsTop=" + Label11.Text.ToString() + ",KeyPrice=" + Label4.Text.ToString() + ",KeyPriceLevel='" + Label5.Text.ToString() + "' where WareId=" + Label6.Text.ToString() + "";
                        }

                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                        sql = "update HR_ShowBidding set State=2 where Id=" + Label9.Text.ToString() + ""; //更新记录状态为已绑定。
                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }

                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.CommitTransaction();

                GridDataBind();
            }
            catch (Exception ex) {
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        /// <summary>
        /// Batch delete: for each checked row, the product's top and key fields are cleared, then
        /// the bid row is deleted. Everything runs in one transaction, with the same rollback and
        /// rebind rule as MoreCheckEvent.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e) {
            int i;
            string sql = "";

            Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.BeginTransaction();

            try {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++) {
                    CheckBox CheckBox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (CheckBox1.Checked) {
                        Label Label9 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label9");
                        Label Label6 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label6");
                        sql = "Update HR_WareInfor set IsTop=0,KeyPrice=null ,KeyPriceLevel=null,ForKeyTwo=null where WareId=" + Label6.Text.ToString() + "";
                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        sql = "Delete from  HR_ShowBidding  where Id=" + Label9.Text.ToString() + "";
                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                    }
                }
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.CommitTransaction();
                GridDataBind();
            }
            catch (Exception ex) {
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // Rights are checked against the URL path without its query string, so paging or other
            // parameters do not change the result.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0) {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!this.Page.IsPostBack) {

                GridDataBind();
                // The panel's key column is set after the first bind, and the panel stays hidden
                // until a row is selected.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });

                this.SystemPanel1.Visible = false;

            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e) {
            DataRow newDr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
            DataRow oldDr = JalneMex.Web.Service.WebDataService.CreateOldDr(this.SystemPanel1);

            // Writes the edited record back, using the new and old rows built from the panel's
            // current and original values.
            this.SystemPanel1.UpdateDataNoCheck(newDr, oldDr);
            this.SystemPanel1.Visible = false;//隐藏绑定面板
            //表示绑定成功
            if (BaseRadioButtonGroup3.ControlText.ToString() == "2") {
                //更新产品状态
                string sql = "";
                // State "2" binds the product. The ForKeyTwo rule matches MoreCheckEvent, IsTop
                // comes from BaseRadioButtonGroup1 parsed as int (a non-numeric value throws), the
                // price comes from BaseLabel1 and the product id from BaseLabel2.
                if (BaseLabel5.Text.Trim() == "2") {
                    sql = "update HR_WareInfor set ForKeyTwo=2,IsTop=" + int.Parse(BaseRadioButtonGroup1.ControlText.ToString()) + ",KeyPrice=" + BaseLabel1.Text + ",KeyPriceLevel='" + BaseLabel5.Text.Trim() + "' where WareId=" + BaseLabel2.Text.ToString() + "";
                }
                else {
                    sql = "update HR_WareInfor set ForKeyTwo=0,IsTop=" + int.Parse(BaseRadioButtonGroup1.ControlText.ToString()) + ",KeyPrice=" + BaseLabel1.Text + ",KeyPriceLevel='" + BaseLabel5.Text.Trim() + "' where WareId=" + BaseLabel2.Text.ToString() + "";
                }

                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }

            // State "3" clears the product's top and key fields as MoreDeleteEvent does, but keeps
            // the bid row. Other states leave the product unchanged.
            if (BaseRadioButtonGroup3.ControlText.ToString() == "3") {
                //更新产品状态为未绑定
                string sql = "update HR_WareInfor set IsTop=0 ,KeyPrice=null,KeyPriceLevel=null ,ForKeyTwo=null where WareId=" + BaseLabel2.Text.ToString() + "";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }

            // Rebinds so state changes show; rows no longer in State=3 drop out of the list.
            GridDataBind();
        }
    }
}
