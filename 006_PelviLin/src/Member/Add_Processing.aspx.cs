/*
 * Lets a signed-in member create or edit one processing listing in HR_WareInfor. On first load it
 * fills the top-level class list, loads the listing named by the WareId query value into
 * SystemPanel1, the editor, the image and the second-level list, and loads the member's
 * HR_CompanyInfor row into SystemPanel3. On postback it rebinds the second-level list from the
 * chosen top-level class, so the posted choice can be selected again, and it restores which client
 * panel is visible. SaveButton1_Click checks an optional image upload and works out an end date.
 * It then either checks ownership and calls the update procedure, or takes the next WareId and
 * calls the add procedure, watermarking and thumbnailing the image as needed.
 * Session["FrontUserId"] is used throughout as the member key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzButton;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Web.UI.WebControls.EzUploadFile;
using JalneMex.XML;
using JalneMex;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage;
using Quatalin.SystemManage.Controls;
using PelviLin.PririVik_Base.SystemAjax;
using PelviLin.PririVik_Base;
using SystemControls;
using SystemControls.SqlHelper;
using System.Configuration;


namespace PelviLin.Member
{
    public class Add_Processing : MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel13;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel15;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label_ErrorMessage;


        /// <summary>
        /// Holds the ImageWatermark value of the loaded listing; save compares it with "1" so an
        /// already watermarked stored image is not watermarked again.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        /// <summary>
        /// Refilled on every request, postbacks included, with the allowed upload image types from
        /// SystemService.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;



        //------------------------------------------------------------------------------
        //    自定义方法 "OneClassBind" 开始
        //------------------------------------------------------------------------------
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            #region "记录集查询等准备"
            string strexec;
            // Top-level classes are the rows whose ParentID is 0, in WareClassId order.
            strexec = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv;
            dv = DataSqlHelper.Instance.ExecuteDataView(strexec, "HR_WareClass");
            #endregion
            // Cleared before binding, so calling this again replaces the items instead of adding
            // to them.
            baselistbox.Items.Clear();
            #region "ListBox 开始"
            // Shows Name and uses WareClassId as the item value; that value later becomes the
            // parent id passed to TwoClassBind.
            baselistbox.BindList(dv, "Name", "WareClassId");

            #endregion
            if (dv != null) dv.Dispose();
        }
        //------------------------------------------------------------------------------
        //    自定义方法 "OneClassBind" 结束
        //------------------------------------------------------------------------------

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Registers ShowInforManage so that the page's script can call its Ajax methods.
            Ajax.Utility.RegisterTypeForAjax(typeof(ShowInforManage));
            // The client SaveCheck function runs before the postback; if it returns false the save
            // is cancelled.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "Add_Processing", "../Js/CheckFunction.js");
            TextBox1.Text = SystemService.Instance.GetUploadImageType();
            if (!this.Page.IsPostBack)
            {
                #region CreatePrimaryKeys
                // Tells SystemPanel1 which column is its primary key before any row is retrieved
                // into it.
                this.SystemPanel1.CreatePrimaryKeys("WareId");
                #endregion
                #region "ListBoxes"
                OneClassBind(BaseListBox1);
                #endregion
                DataView dv = new DataView();
                // A WareId key in the query string selects edit mode; SaveButton1_Click uses the
                // same test to choose update over add.
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    // int.Parse throws if WareId is not numeric, so only an integer reaches the
                    // query.
                    int wareid = int.Parse(Request.QueryString["WareId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + wareid);
                    if (dv.Count > 0)
                    {
                        // SystemPanel1 receives the row's table and Retrieve fills its bound
                        // controls from it.
                        SystemPanel1.Dt = dv.Table;
                        SystemPanel1.Retrieve();
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                        Label1.Text = dv[0]["ImageWatermark"].ToString();
                        // The second-level list must be bound to the children of BigId first; the
                        // MediumID value can only be selected once it is one of the items.
                        TwoClassBind(BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        // An empty ImageName1 shows the placeholder picture instead of a file
                        // under /UploadFiles/Ware/.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                        // Two WareType values show Panel2 and any other value shows Panel1; each
                        // path uses the key "qjp", so only one startup script is registered per
                        // request.
                        if (dv[0]["WareType"].ToString() == "寻求加工" || dv[0]["WareType"].ToString() == "紧急寻求加工")
                        {
                            this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                        }
                    }
                }
                else
                {
                    // A new listing starts with Panel1 shown.
                    this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                // These client handlers are set only on first load; WebControl attributes are kept
                // in view state, so they survive postbacks.
                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
                BaseRadioButton2.Attributes["onclick"] = "javascript:return Panel2Visible();";
                BaseRadioButton3.Attributes["onclick"] = "javascript:return Panel2Visible();";
                // Requires Session["FrontUserId"] to be set, because ToString on a missing value
                // throws; the company row fills SystemPanel3.
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + Session["FrontUserId"].ToString(), "HR_CompanyInfor");
                SystemPanel3.Dt = dv.Table;
                SystemPanel3.Retrieve();
                if (dv != null) dv.Dispose();
            }
            else
            {
                // On postback the visible panel follows BaseRadioButton1, so a reload keeps the
                // panel the user chose.
                if (BaseRadioButton1.Checked == true)
                {
                    this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    this.ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
                int twoid;
                // The posted second-level value is read from the raw form before TwoClassBind
                // clears the list; TryParse leaves twoid at 0 if the value is missing or not
                // numeric.
                int.TryParse(Convert.ToString(Request.Form["BaseListBox2"]), out twoid);
                // Rebinds the children of the selected top-level class. For example, top-level
                // value "3" and posted value "17" give the ParentID=3 rows, and then 17 is
                // selected if it is among them. SelectedItem must not be null here.
                TwoClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value.Trim()));
                BaseListBox2.SelectItemFromValue(twoid.ToString());
            }
        }

        //------------------------------------------------------------------------------
        //    自定义方法 "TwoClassBind" 开始
        //------------------------------------------------------------------------------
        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {
            #region "记录集查询等准备"
            string strexec;
            // Selects the child classes of upId; for example, upId 5 returns the rows whose
            // ParentID is 5, in WareClassId order.
            strexec = "select * from HR_WareClass  where ParentID=" + upId + "order by WareClassId ";
            DataView dv;
            dv = DataSqlHelper.Instance.ExecuteDataView(strexec, "HR_WareClass");
            #endregion
            baselistbox.Items.Clear();
            #region "ListBox 开始"
            baselistbox.BindList(dv, "Name", "WareClassId");

            #endregion
            if (dv != null) dv.Dispose();
        }
        //------------------------------------------------------------------------------
        //    自定义方法 "TwoClassBind" 结束
        //------------------------------------------------------------------------------

        private new static bool IsImageExtension(string fileName)
        {
            // The extension is upper-cased so the match ignores case; "photo.jpg" gives ".JPG".
            string ext = System.IO.Path.GetExtension(fileName).ToUpperInvariant();
            // A name without an extension is never treated as an image.
            if (ext == "") return false;
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
            {
                // Each GDI+ decoder lists its extensions as a semicolon-separated string of
                // "*.EXT" patterns, so "*" plus the extension is searched for in that list; any
                // decoder that matches accepts the file.
                if (Array.IndexOf(codec.FilenameExtension.ToUpperInvariant().Split(';'), "*" + ext) >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns early, without touching the database, when the upload is rejected or too large;
        /// otherwise it updates or adds the listing depending on the WareId query value.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            string[][] parameters1;

            #region "定义参数"
            string virtualname = "";
            string imagename = "";
            string enddate = "";
            string Proxy = "0";
            string virtualnamecut = "";
            string shortcontent = "";
            #endregion

            // Builds the summary by passing the editor text through FrontPage.NoHTML and then
            // GetSubString with a limit of 50.
            shortcontent = SystemControls.SqlHelper.CommonService.Instance.GetSubString(FrontPage.NoHTML(FCKeditor1.Value), 50);

            #region "时间有效期"
            // The buttons are tested in order, so if more than one were checked the last one wins;
            // if none is checked enddate stays empty. For example, BaseRadioButton6 gives today
            // plus 30 days, formatted by DateTime.ToString in the current culture.
            if (BaseRadioButton4.Checked == true)
            {
                enddate = DateTime.Today.AddDays(10).ToString();
            }
            if (BaseRadioButton5.Checked == true)
            {
                enddate = DateTime.Today.AddDays(20).ToString();
            }
            if (BaseRadioButton6.Checked == true)
            {
                enddate = DateTime.Today.AddDays(30).ToString();
            }
            if (BaseRadioButton7.Checked == true)
            {
                enddate = DateTime.Today.AddDays(90).ToString();
            }
            if (BaseRadioButton8.Checked == true)
            {
                enddate = DateTime.Today.AddDays(180).ToString();
            }
            #endregion

            #region "处理上传图片"
            // An upload is handled only when a file name was posted; otherwise imagename stays
            // empty.
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                string returntype;
                // ImageIllegal returns "0" when the content type passes; any other return value is
                // used as the message shown to the user.
                returntype = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                // The extension check runs only after the content type has passed, and a failure
                // replaces the "0" with its own message.
                if (returntype == "0" && !IsImageExtension(BaseUploadFile1.PostedFile.FileName))
                {
                    returntype = "您上传的文件不是允许的图片格式！";
                }
                // Any rejection shows a message and leaves before anything is saved or written to
                // disk.
                if (returntype != "0")
                {
                    RegisterMessageBox(returntype);
                    return;
                }
                else if (BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize() + "字节大小的图片！");
                    return;
                }
                else
                {
                    // FilePath must be set before SaveFileUseVirtualName. The returned name
                    // becomes ImageName1, and the thumbnail path uses the same name under WareCut.
                    BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";
                    imagename = BaseUploadFile1.SaveFileUseVirtualName();
                    virtualname = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + imagename;
                    virtualnamecut = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + imagename;
                }
            }
            #endregion

            #region "编辑信息"
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {
                // The listing must belong to the session user; a count of 0 stops the edit with
                // the same message as a failed update.
                DataView ownerDv = DataSqlHelper.Instance.ExecuteDataView("select WareId from HR_WareInfor where WareId=" + int.Parse(Request.QueryString["WareId"].ToString()).ToString() + " and UserId=" + Session["FrontUserId"].ToString());
                int ownerCount = ownerDv.Count;
                ownerDv.Dispose();
                if (ownerCount == 0)
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                    return;
                }
                // With the checkbox checked, ImageWatermark is stored as "1" whatever happens to
                // the image.
                if (BaseCheckBox1.Checked == true)
                {
                    Proxy = "1";

                    // This applies when there is no new upload, the stored image is not yet marked
                    // as watermarked, and a stored name exists. For example, Label1 "0" and
                    // BaseLabel2 "a.jpg" watermark a.jpg and redo its 100x100 thumbnail; Label1
                    // "1" leaves the image alone.
                    if (imagename == "" && Label1.Text != "1" && BaseLabel2.Text.Trim() != "")//不加水印
                    {
                        virtualname = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        virtualnamecut = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();

                        ImageWater(virtualname);
                        FrontPage.GetThumbnail(virtualname, virtualnamecut, 100, 100, 1);
                    }
                    else if (imagename != "")
                    {
                        ImageWater(virtualname);
                        FrontPage.GetThumbnail(virtualname, virtualnamecut, 100, 100, 1);
                    }
                }
                else if (imagename != "")
                {
                    FrontPage.GetThumbnail(virtualname, virtualnamecut, 100, 100, 1);
                }

                // When no new file was saved, the stored image name from BaseLabel2 is kept.
                if (imagename == "")
                {
                    imagename = BaseLabel2.Text.Trim().ToString();
                }

                #region "获取主键信息"
                string wareid = Request.QueryString["WareId"].ToString();
                #endregion
                // Name and value pairs for the update procedure; unlike the add, they carry no
                // UserId or State.
                parameters1 = new string[][]{ 
			   new string[] {"WareId",wareid},

			   new string[] {"WareType",BaseRadioButtonGroup1.ControlText.ToString()},
			   new string[] {"WareTitle",BaseTextBox1.Text.Trim()},
			   new string[] {"WareKey",BaseTextBox2.Text.Trim()},
			   new string[] {"WareStyle","加工"},
			   new string[] {"BigId",BaseListBox1.SelectedItem.Value.ToString()},
			   new string[] {"MediumId",BaseListBox2.SelectedItem.Value.ToString()},
			   new string[] {"SmallId","0"},
			   new string[] {"Brand",BaseTextBox15.Text.Trim()},
			   new string[] {"Model",BaseTextBox16.Text.Trim()},
			   new string[] {"Content",FCKeditor1.Value},
			   new string[] {"ImageName1",imagename},
			   new string[] {"ImageWatermark",Proxy},
			   new string[] {"Units",BaseTextBox3.Text.Trim()},
			   new string[] {"Price",BaseTextBox4.Text.Trim()},
			   new string[] {"SmallOrderNum",BaseTextBox5.Text.Trim()},
			   new string[] {"GoodsTotal",BaseTextBox6.Text.Trim()},
			   new string[] {"EndDate",enddate},
			   new string[] {"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
               new string[] {"ProxyBaseMoney",""},
			   new string[] {"ProxyMustMoney",""},
			   new string[] {"ProxyJoinMoney",""},
			   new string[] {"BuyNum",BaseTextBox7.Text.Trim()},
			   new string[] {"BuyPacking",BaseTextBox8.Text.Trim()},
			   new string[] {"BuyPriceRemark",BaseTextBox9.Text.Trim()},
			   new string[] {"BuySpecification",BaseTextBox10.Text.Trim()},
               new string[] {"MyClassId","0"},
               new string[] {"SendPeriod",""},
                new string[] {"ShortContent",shortcontent}
				};
                // Only a return of -1 is treated as failure; on success the alert closes the
                // window.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", parameters1) != -1)
                {
                    this.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                }

            }
            #endregion
            #region "添加信息"
            else
            {
                // Checks the posted file name rather than imagename; a rejected upload has already
                // returned, so a name here means the file was saved.
                if (BaseCheckBox1.Checked && BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    Proxy = "1";
                    ImageWater(virtualname);
                    FrontPage.GetThumbnail(virtualname, virtualnamecut, 100, 100, 1);
                }
                else if (imagename != "")
                {
                    FrontPage.GetThumbnail(virtualname, virtualnamecut, 100, 100, 1);
                }

                // The new key is the current maximum WareId in SystemPanel1's table plus one.
                int wareid = DataSqlHelper.Instance.GetMaxNo("WareId", SystemPanel1.TableName) + 1;

                parameters1 = new string[][]{ 
				   new string[] {"WareId",wareid.ToString()},
				   new string[] {"UserId",Session["FrontUserId"].ToString()},
				   new string[] {"WareType",BaseRadioButtonGroup1.ControlText.ToString()},
				   new string[] {"WareTitle",BaseTextBox1.Text.Trim()},
				   new string[] {"WareKey",BaseTextBox2.Text.Trim()},
				   new string[] {"State",State},
				   new string[] {"WareStyle","加工"},
				   new string[] {"BigId",BaseListBox1.SelectedItem.Value.ToString()},
				   new string[] {"MediumId",BaseListBox2.SelectedItem.Value.ToString()},
				   new string[] {"SmallId","0"},
				   new string[] {"Brand",BaseTextBox15.Text.Trim()},
				   new string[] {"Model",BaseTextBox16.Text.Trim()},
				   new string[] {"Content",FCKeditor1.Value},
				   new string[] {"ImageName1",imagename},
				   new string[] {"ImageWatermark",Proxy},
				   new string[] {"Units",BaseTextBox3.Text.Trim()},
				   new string[] {"Price",BaseTextBox4.Text.Trim()},
				   new string[] {"SmallOrderNum",BaseTextBox5.Text.Trim()},
				   new string[] {"GoodsTotal",BaseTextBox6.Text.Trim()},
				   new string[] {"EndDate",enddate},
				   new string[] {"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
                   new string[] {"ProxyBaseMoney",""},
				   new string[] {"ProxyMustMoney",""},
				   new string[] {"ProxyJoinMoney",""},
				   new string[] {"BuyNum",BaseTextBox7.Text.Trim()},
				   new string[] {"BuyPacking",BaseTextBox8.Text.Trim()},
				   new string[] {"BuyPriceRemark",BaseTextBox9.Text.Trim()},
				   new string[] {"BuySpecification",BaseTextBox10.Text.Trim()},
                   new string[] {"MyClassId","0"},
				   new string[] {"SendPeriod",""},
                   new string[] {"ShortContent",shortcontent}
				};

                // After a successful add, the member is credited and WareRightCheck is called with
                // "SaveProcessing".
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Add", parameters1) != -1)
                {
                    // Adds AddSell from HR_AddCents to the user's AccountCent, treating NULL as 0;
                    // for example, a NULL balance and AddSell 5 give 5.
                    DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddSell,0) from HR_AddCents) where UserId=" + Session["FrontUserId"].ToString());
                    WareRightCheck("SaveProcessing");
                }
                else
                {
                    this.RegisterMessageBox("添加失败请重新提交");
                }
            }
            #endregion
        }

    }
}
