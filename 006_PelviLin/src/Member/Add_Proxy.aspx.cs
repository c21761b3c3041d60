/*
 * Lets a signed-in member create a new agency listing in HR_WareInfor or edit one they own.
 * Page_Load fills the form on first load, either from an existing row chosen by the WareId query
 * key or blank, and on postback rebuilds the second category list so the save handler can read it.
 * SaveButton1_Click checks and saves any uploaded image and applies the watermark and thumbnail
 * steps. It then calls the update or add stored procedure with name/value pairs taken from the
 * controls. The session key FrontUserId is used throughout to scope company data, ownership and
 * credit updates.
 */
namespace PelviLin.Member
{
    using JalneMex.Web.UI.WebControls.EzCheckBox;
    using JalneMex.Web.UI.WebControls.EzLabel;
    using JalneMex.Web.UI.WebControls.EzListBox;
    using JalneMex.Web.UI.WebControls.EzPanel;
    using JalneMex.Web.UI.WebControls.EzRadioButton;
    using JalneMex.Web.UI.WebControls.EzTextBox;
    using JalneMex.Web.UI.WebControls.EzUploadFile;
    using FredCK.FCKeditorV2;
    using PelviLin;
    using PelviLin.PririVik_Base;
    using Quatalin.SystemManage;
    using Quatalin.SystemManage.Controls;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Add_Proxy : MemberPage
    {
        protected BaseCheckBox BaseCheckBox1;
        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel10;
        protected BaseLabel BaseLabel11;
        protected BaseLabel BaseLabel12;
        protected BaseLabel BaseLabel15;
        protected BaseLabel BaseLabel2;
        protected BaseLabel BaseLabel3;
        protected BaseLabel BaseLabel4;
        protected BaseLabel BaseLabel5;
        protected BaseLabel BaseLabel6;
        protected BaseLabel BaseLabel7;
        protected BaseLabel BaseLabel8;
        protected BaseLabel BaseLabel9;
        /// <summary>
        /// The three lists form a category chain: the first holds rows with ParentID 0, and the
        /// second and third are filled with the children of a chosen parent through TwoClassBind.
        /// </summary>
        protected BaseListBox BaseListBox1;
        protected BaseListBox BaseListBox2;
        protected BaseListBox BaseListBox3;
        protected BaseRadioButton BaseRadioButton1;
        protected BaseRadioButton BaseRadioButton2;
        /// <summary>
        /// These five buttons select how long the listing runs; SaveButton1_Click maps them to 10,
        /// 20, 30, 90 and 180 days from today.
        /// </summary>
        protected BaseRadioButton BaseRadioButton4;
        protected BaseRadioButton BaseRadioButton5;
        protected BaseRadioButton BaseRadioButton6;
        protected BaseRadioButton BaseRadioButton7;
        protected BaseRadioButton BaseRadioButton8;
        protected BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox10;
        protected BaseTextBox BaseTextBox15;
        protected BaseTextBox BaseTextBox16;
        protected BaseTextBox BaseTextBox17;
        protected BaseTextBox BaseTextBox18;
        protected BaseTextBox BaseTextBox2;
        /// <summary>
        /// Holds the SmallId value that is saved; the third list's selection is not read when
        /// saving.
        /// </summary>
        protected BaseTextBox BaseTextBox3;
        protected BaseTextBox BaseTextBox7;
        protected BaseTextBox BaseTextBox8;
        protected BaseTextBox BaseTextBox9;
        protected BaseUploadFile BaseUploadFile1;
        /// <summary>
        /// The rich-text body; saving stores it in full as Content and also strips its HTML and
        /// cuts it to 50 characters for ShortContent.
        /// </summary>
        protected FCKeditor FCKeditor1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Image Image1;
        protected Label Label_ErrorMessage;
        /// <summary>
        /// Keeps the ImageWatermark flag of the loaded row so a save can tell whether the stored
        /// image already has a watermark.
        /// </summary>
        protected Label Label1;
        protected SaveButton SaveButton1;
        protected SaveButton SaveButton2;
        protected SystemPanel SystemPanel1;
        protected SystemPanel SystemPanel3;
        /// <summary>
        /// Filled on every request with the allowed upload image types, so client script can check
        /// the chosen file before posting.
        /// </summary>
        protected TextBox TextBox1;

        /// <summary>
        /// Fills the list with top-level categories (ParentID 0), showing Name and using
        /// WareClassId as the value, ordered by WareClassId; old items are cleared first so
        /// repeated calls do not duplicate entries.
        /// </summary>
        private void OneClassBind(BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            string sql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// Registers the Ajax type and client checks on every request; the data binding that
        /// follows runs only on the first GET, and postbacks only restore panel state and the
        /// second list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));
            this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            base.RegisterCheckScript(this.SystemPanel1, "Add_Product", "../Js/CheckFunction.js");
            this.TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
            if (!this.Page.IsPostBack)
            {
                // Marks WareId as the panel's key before any Retrieve fills it from a table.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });
                this.OneClassBind(this.BaseListBox1);
                DataView dv = new DataView();
                if (this.ContactKey(base.Request.QueryString.AllKeys, "WareId"))
                {
                    this.SaveButton2.Visible = true;
                    // int.Parse makes a non-numeric WareId throw before it reaches the SQL text.
                    int nInfoId = int.Parse(base.Request.QueryString["WareId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + nInfoId.ToString());
                    // If no row matches, the form stays blank and no panel script is registered,
                    // so neither panel is shown by this code.
                    if (dv.Count > 0)
                    {
                        this.SystemPanel1.Dt = dv.Table;
                        this.SystemPanel1.Retrieve();
                        this.FCKeditor1.Value = dv[0]["Content"].ToString();
                        this.Label1.Text = dv[0]["ImageWatermark"].ToString();
                        // The second list gets the children of the stored BigId and the third the
                        // children of MediumID; the SelectedValue lines then pick the stored
                        // MediumID and SmallId in them.
                        this.TwoClassBind(this.BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        this.BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                        this.TwoClassBind(this.BaseListBox3, int.Parse(dv[0]["MediumID"].ToString()));
                        this.BaseListBox3.SelectItemFromValue(dv[0]["MediumID"].ToString());
                        this.BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        this.BaseListBox3.SelectedValue = dv[0]["SmallId"].ToString();
                        this.BaseTextBox3.Text = dv[0]["SmallId"].ToString();
                        // An empty stored name falls back to a fixed placeholder image.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            this.Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            this.Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                        // Compares with one fixed WareType text to decide which client panel
                        // starts visible; any other value, including an empty one, shows panel 1.
                        if (dv[0]["WareType"].ToString() == "愿做代理加盟")
                        {
                            base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Panel2Visible();</script>");
                        }
                        else
                        {
                            base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Panel1Visible();</script>");
                        }
                    }
                }
                else
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                this.BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                this.BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                this.BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
                this.BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
                this.BaseRadioButton2.Attributes["onclick"] = "javascript:return Panel2Visible();";
                // Fills the company panel for the logged-in user; Session["FrontUserId"] must be
                // set, or ToString throws.
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + base.Session["FrontUserId"].ToString(), "HR_CompanyInfor");
                this.SystemPanel3.Dt = dv.Table;
                this.SystemPanel3.Retrieve();
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
            else
            {
                // The panel choice is not kept by the client between posts, so it is reissued from
                // the radio button that was posted.
                if (this.BaseRadioButton1.Checked)
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
                int nId;
                // The second list's posted value is read straight from the form; if it is missing
                // or not an integer, hasId is false and the list is rebound with nothing selected.
                bool hasId = int.TryParse(base.Request.Form["BaseListBox2"], out nId);
                // Because Page_Load runs before click handlers, rebuilding the list here from the
                // first list's choice lets SaveButton1_Click read MediumId from SelectedItem; this
                // needs the first list to have a selection.
                this.TwoClassBind(this.BaseListBox2, int.Parse(this.BaseListBox1.SelectedItem.Value.Trim()));
                if (hasId) this.BaseListBox2.SelectItemFromValue(nId.ToString());
            }
        }

        /// <summary>
        /// Validates and stores the upload first, then branches on the WareId query key: with it,
        /// the row is updated after an ownership check; without it, a new row is added and the
        /// user's credit is raised.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            string imagelogo = "";
            string filepath = "";
            string strWareStyle = "代理";
            string strEndDate = "";
            string strImageWatermark = "0";
            string tempcutpath = "";
            string strShortContent = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(this.FCKeditor1.Value), 50);
            // The checks run in order, so if more than one button were checked the longest period
            // would win; with none checked EndDate is saved empty.
            if (this.BaseRadioButton4.Checked)
            {
                strEndDate = DateTime.Today.AddDays(10.0).ToString();
            }
            if (this.BaseRadioButton5.Checked)
            {
                strEndDate = DateTime.Today.AddDays(20.0).ToString();
            }
            if (this.BaseRadioButton6.Checked)
            {
                strEndDate = DateTime.Today.AddDays(30.0).ToString();
            }
            if (this.BaseRadioButton7.Checked)
            {
                strEndDate = DateTime.Today.AddDays(90.0).ToString();
            }
            if (this.BaseRadioButton8.Checked)
            {
                strEndDate = DateTime.Today.AddDays(180.0).ToString();
            }
            // An empty file name means no upload, leaving imagelogo, filepath and tempcutpath
            // empty for the later branches.
            if (this.BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // A result of "0" passes; the file must pass both the browser's content type and
                // the MIME type mapped from the file name, and any other result is shown as the
                // error text.
                string per = this.ImageIllegal(this.BaseUploadFile1.PostedFile.ContentType.ToString());
                if (per == "0")
                {
                    per = this.ImageIllegal(MimeMapping.GetMimeMapping(this.BaseUploadFile1.PostedFile.FileName.Trim()));
                }
                if (per != "0")
                {
                    base.RegisterMessageBox(per);
                    return;
                }
                // Size is compared in bytes with the configured limit, and the same limit is shown
                // in the message.
                if (this.BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                {
                    base.RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }
                this.BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Ware\";
                // SaveFileUseVirtualName returns the stored name, which becomes ImageName1 and
                // names both the full image and its copy in the WareCut folder.
                imagelogo = this.BaseUploadFile1.SaveFileUseVirtualName();
                filepath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Ware\" + imagelogo;
                tempcutpath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\WareCut\" + imagelogo;
            }
            if (this.ContactKey(base.Request.QueryString.AllKeys, "WareId"))
            {
                // The row must belong to the session user; a WareId owned by someone else gives
                // zero rows and the save stops with the failure message.
                DataView ownerDv = DataSqlHelper.Instance.ExecuteDataView("select WareId from HR_WareInfor where WareId=" + int.Parse(base.Request.QueryString["WareId"].ToString()).ToString() + " and UserId=" + base.Session["FrontUserId"].ToString());
                int ownerCount = ownerDv.Count;
                ownerDv.Dispose();
                if (ownerCount == 0)
                {
                    base.RegisterMessageBox("修改失败请重新提交");
                    return;
                }
                if (this.BaseCheckBox1.Checked)
                {
                    strImageWatermark = "1";
                    // With no new upload, the stored image is watermarked only when Label1 shows
                    // it was not before; a stored flag of "1" skips it so the watermark is not
                    // applied twice.
                    if ((this.Label1.Text != "1") && (this.BaseLabel2.Text.Trim() != "") && (imagelogo == ""))
                    {
                        filepath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\Ware\" + this.BaseLabel2.Text.Trim();
                        tempcutpath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + @"/UploadFiles\WareCut\" + this.BaseLabel2.Text.Trim();
                        this.ImageWater(filepath);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(filepath, tempcutpath, 100, 100, 1);
                    }
                    else if (imagelogo != "")
                    {
                        this.ImageWater(filepath);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(filepath, tempcutpath, 100, 100, 1);
                    }
                }
                else if (imagelogo != "")
                {
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(filepath, tempcutpath, 100, 100, 1);
                }
                // With no new upload the stored image name is kept.
                if (imagelogo == "")
                {
                    imagelogo = this.BaseLabel2.Text.Trim().ToString();
                }
                string strWareID = base.Request.QueryString["WareId"].ToString();
                // Each inner array is a parameter name and its value; Price and WareStyle are
                // fixed texts, and several columns are sent empty.
                string[][] Parameter = new string[][] { 
                    new string[] { "WareId", strWareID }, new string[] { "WareType", this.BaseRadioButtonGroup1.ControlText.ToString() }, new string[] { "WareTitle", this.BaseTextBox1.Text.Trim() }, new string[] { "WareKey", this.BaseTextBox2.Text.Trim() }, new string[] { "WareStyle", strWareStyle }, new string[] { "BigId", this.BaseListBox1.SelectedItem.Value.ToString() }, new string[] { "MediumId", this.BaseListBox2.SelectedItem.Value.ToString() }, new string[] { "SmallId", this.BaseTextBox3.Text.Trim() }, new string[] { "Brand", this.BaseTextBox15.Text.Trim() }, new string[] { "Model", "" }, 
                    new string[] { "Content", this.FCKeditor1.Value }, new string[] { "ImageName1", imagelogo }, new string[] { "ImageWatermark", strImageWatermark }, new string[] { "Units", "" }, new string[] { "Price", "价格面议" }, new string[] { "SmallOrderNum", "" }, new string[] { "GoodsTotal", "" }, new string[] { "EndDate", strEndDate }, new string[] { "UserPeriod", this.BaseRadioButtonGroup2.ControlText.ToString() }, new string[] { "ProxyBaseMoney", this.BaseTextBox16.Text.Trim() }, 
                    new string[] { "ProxyMustMoney", this.BaseTextBox17.Text.Trim() }, new string[] { "ProxyJoinMoney", this.BaseTextBox18.Text.Trim() }, new string[] { "BuyNum", this.BaseTextBox7.Text.Trim() }, new string[] { "BuyPacking", this.BaseTextBox8.Text.Trim() }, new string[] { "BuyPriceRemark", this.BaseTextBox9.Text.Trim() }, new string[] { "BuySpecification", this.BaseTextBox10.Text.Trim() }, new string[] { "MyClassId", "0" }, new string[] { "SendPeriod", "" }, new string[] { "ShortContent", strShortContent }
                 };
                // A return of -1 is taken as failure; any other value shows the success alert and
                // closes the window.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", Parameter) != -1)
                {
                    base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    base.RegisterMessageBox("修改失败请重新提交");
                }
            }
            else
            {
                // For a new row, watermarking needs both the box checked and a file, so checking
                // the box with no upload leaves the flag at "0".
                if (this.BaseCheckBox1.Checked && (this.BaseUploadFile1.PostedFile.FileName.Trim() != ""))
                {
                    strImageWatermark = "1";
                    this.ImageWater(filepath);
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(filepath, tempcutpath, 100, 100, 1);
                }
                else if (imagelogo != "")
                {
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(filepath, tempcutpath, 100, 100, 1);
                }
                // The new key is the table's current highest WareId plus one; for example, if the
                // highest is 41 the row gets 42.
                int lastVersionNo = DataSqlHelper.Instance.GetMaxNo("WareId", this.SystemPanel1.TableName) + 1;
                string[][] strArray2 = new string[][] { 
                    new string[] { "WareId", lastVersionNo.ToString() }, new string[] { "UserId", base.Session["FrontUserId"].ToString() }, new string[] { "WareType", this.BaseRadioButtonGroup1.ControlText.ToString() }, new string[] { "WareTitle", this.BaseTextBox1.Text.Trim() }, new string[] { "WareKey", this.BaseTextBox2.Text.Trim() }, new string[] { "State", base.State }, new string[] { "WareStyle", strWareStyle }, new string[] { "BigId", this.BaseListBox1.SelectedItem.Value.ToString() }, new string[] { "MediumId", this.BaseListBox2.SelectedItem.Value.ToString() }, new string[] { "SmallId", this.BaseTextBox3.Text.Trim() }, 
                    new string[] { "Brand", this.BaseTextBox15.Text.Trim() }, new string[] { "Model", "" }, new string[] { "Content", this.FCKeditor1.Value }, new string[] { "ImageName1", imagelogo }, new string[] { "ImageWatermark", strImageWatermark }, new string[] { "Units", "" }, new string[] { "Price", "价格面议" }, new string[] { "SmallOrderNum", "" }, new string[] { "GoodsTotal", "" }, new string[] { "EndDate", strEndDate }, 
                    new string[] { "UserPeriod", this.BaseRadioButtonGroup2.ControlText.ToString() }, new string[] { "ProxyBaseMoney", this.BaseTextBox16.Text.Trim() }, new string[] { "ProxyMustMoney", this.BaseTextBox17.Text.Trim() }, new string[] { "ProxyJoinMoney", this.BaseTextBox18.Text.Trim() }, new string[] { "BuyNum", this.BaseTextBox7.Text.Trim() }, new string[] { "BuyPacking", this.BaseTextBox8.Text.Trim() }, new string[] { "BuyPriceRemark", this.BaseTextBox9.Text.Trim() }, new string[] { "BuySpecification", this.BaseTextBox10.Text.Trim() }, new string[] { "MyClassId", "0" }, 
                    new string[] { "SendPeriod", "" }, new string[] { "ShortContent", strShortContent }
                 };
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Add", strArray2) != -1)
                {
                    // On success the user's AccountCent gains the AddSell value from HR_AddCents,
                    // with null on either side counted as 0, before WareRightCheck handles the
                    // "SaveProxy" step.
                    DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddSell,0) from HR_AddCents) where UserId=" + base.Session["FrontUserId"].ToString());
                    this.WareRightCheck("SaveProxy");
                }
                else
                {
                    base.RegisterMessageBox("添加失败请重新提交");
                }
            }
        }

        /// <summary>
        /// Saves nothing and only closes the window through client script; it is made visible only
        /// when an existing WareId is being edited.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            base.ClientScript.RegisterStartupScript(base.GetType(), "", " <script>window.close();window.opener=null; </script>");
        }

        /// <summary>
        /// Like OneClassBind, but for the children of upId; it is called both when loading a stored
        /// row and on each postback to restore the second list.
        /// </summary>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            string sql = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }
        }
    }
}
