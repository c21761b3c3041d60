/*
 * Lets a member create a "合作" entry in HR_WareInfor, or edit an existing one when the query string
 * carries WareId. Page_Load binds the first-level class list and, for an edit, loads the ware into
 * SystemPanel1, the rich-text editor, the watermark label, the second-level list and the preview
 * image. It also shows the member's company record in SystemPanel3. SaveButton1_Click derives an
 * end date, validates and stores an optional image, and applies the watermark and a 100x100
 * thumbnail as needed. It then calls dbo.PririVik_Ware_Update after checking ownership, or
 * dbo.PririVik_Ware_Add with a new id and a cents award.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using System.Configuration;

namespace PelviLin.Member
{
	/// <summary>
	/// 添加合作页面类
	/// </summary>

    public class Add_Cooperation : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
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
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label_ErrorMessage;
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// On a first load this binds the lists and data; on a postback it only rebuilds the
        /// second-level list so that the selection made in the browser survives.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //会自动注册AjaxMange
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            this.RegisterCheckScript(SystemPanel1, "Add_Processing", "../Js/CheckFunction.js");

            // 获取图片格式
            TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
            if (!this.Page.IsPostBack)
            {
                // WareId is the panel's key, the same column the edit branch filters and the
                // update procedure receives.
                SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });
                OneClassBind(BaseListBox1);
                DataView dv = new DataView();
                // An edit is detected by the presence of the WareId key; int.Parse then requires
                // its value to be a whole number.
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {

                    int i = int.Parse(Request.QueryString["WareId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + i.ToString());
                    if (dv.Count > 0)
                    {
                        SystemPanel1.Dt = dv.Table;
                        SystemPanel1.Retrieve();
                        // Content and ImageWatermark are copied out by hand. Label1 keeps the
                        // stored watermark flag, which the save handler compares with "1" so an
                        // already-watermarked image is not marked again.
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                        Label1.Text = dv[0]["ImageWatermark"].ToString();

                        // The second-level list is rebuilt for the stored BigId before any
                        // selection is made, because its items depend on the parent; the
                        // SelectedValue assignment then selects the stored MediumID.
                        TwoClassBind(BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        // An empty ImageName1 shows the placeholder; otherwise the stored name is
                        // served from /UploadFiles/Ware/.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                    }
                }
                // Changing the first-level class runs the client function GetClass1 on the
                // listbox.
                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                // The same DataView variable is reused to load the session user's HR_CompanyInfor
                // row into SystemPanel3, on both new and edit loads.
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + Session["FrontUserId"].ToString(), "HR_CompanyInfor");
                SystemPanel3.Dt = dv.Table;
                SystemPanel3.Retrieve();

                if (dv != null) dv.Dispose();
            }
            else
            {
                int _value;
                // The raw posted value of BaseListBox2 is read before the list is rebuilt; if it
                // is not a number, no item is reselected.
                bool _hasValue = int.TryParse(Request.Form["BaseListBox2"], out _value);

                // The list is rebuilt from BaseListBox1's selected value, so BaseListBox1 must
                // have a selected item with a numeric value on every postback.
                TwoClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value.Trim()));
                if (_hasValue) BaseListBox2.SelectItemFromValue(_value.ToString());
            }
        }

        #region 绑定操作
        /// <summary>
        /// 一级绑定
        /// </summary>
        /// <param name="baselistbox"></param>
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            // Fills the list with top-level classes (ParentID=0), ordered by WareClassId, with
            // Name as the text and WareClassId as the value.
            baselistbox.Items.Clear();
            string sql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null) dv.Dispose();
        }
        #endregion

        /// <summary>
        /// Builds every field first, then branches on WareId: the update branch checks that the
        /// ware belongs to the session user, and the add branch allocates a new id and credits
        /// cents on success.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            string[][] packMessage;

            string fileName = "", imageFile = "", FileCutPath = "";
            string flag = "0";
            string dateString = "";
            // ShortContent is the editor text with HTML stripped, passed through GetSubString with
            // a length of 50.
            string content = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(FCKeditor1.Value), 50);

            // Each checked period button sets dateString to today's midnight plus its days, for
            // example 90 days for BaseRadioButton7, formatted with DateTime.ToString; later checks
            // overwrite earlier ones, and none checked leaves dateString empty.
            if (BaseRadioButton4.Checked)
            {
                DateTime datetime = DateTime.Today;
                datetime = datetime.AddDays(10);
                dateString = datetime.ToString();
            }
            if (BaseRadioButton5.Checked)
            {
                DateTime datetime = DateTime.Today;
                datetime = datetime.AddDays(20);
                dateString = datetime.ToString();
            }
            if (BaseRadioButton6.Checked)
            {
                DateTime datetime = DateTime.Today;
                datetime = datetime.AddDays(30);
                dateString = datetime.ToString();
            }
            if (BaseRadioButton7.Checked)
            {
                DateTime datetime = DateTime.Today;
                datetime = datetime.AddDays(90);
                dateString = datetime.ToString();
            }
            if (BaseRadioButton8.Checked)
            {
                DateTime datetime = DateTime.Today;
                datetime = datetime.AddDays(180);
                dateString = datetime.ToString();
            }
            //上传图片
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // The browser-declared content type is checked first; only if it passes is the
                // MIME type mapped from the file name's extension checked too, so either one can
                // reject the upload.
                string tmpResult = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (tmpResult == "0")
                {
                    tmpResult = ImageIllegal(MimeMapping.GetMimeMapping(BaseUploadFile1.PostedFile.FileName.Trim()));
                }
                if (tmpResult != "0")
                {
                    RegisterMessageBox(tmpResult);
                    return;
                }

                // The limit is in bytes and is the same value quoted in the message.
                if (BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize() + "字节大小的图片！");
                    return;
                }

                // The original file is saved under Ware. imageFile and FileCutPath are the
                // physical paths of that file and of its thumbnail under WareCut, used by the
                // watermark and thumbnail steps below.
                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";
                fileName = BaseUploadFile1.SaveFileUseVirtualName();
                imageFile = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + fileName;
                FileCutPath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + fileName;
            }

            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {
                // Ownership check: the WareId must belong to the session user. With zero rows the
                // handler stops with a failure message before calling the update procedure, though
                // a newly uploaded file has already been saved to disk by then.
                DataView ownerDv = DataSqlHelper.Instance.ExecuteDataView("select WareId from HR_WareInfor where WareId=" + int.Parse(Request.QueryString["WareId"].ToString()).ToString() + " and UserId=" + Session["FrontUserId"].ToString());
                int ownerCount = ownerDv.Count;
                ownerDv.Dispose();
                if (ownerCount == 0)
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                    return;
                }
                //水印判断
                if (BaseCheckBox1.Checked == true)
                {
                    flag = "1";
                    if ((Label1.Text != "1") && (BaseLabel2.Text.Trim() != "") && (fileName == ""))
                    {
                        imageFile = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        FileCutPath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        ImageWater(imageFile);
                        //添加一张缩略图
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(imageFile, FileCutPath, 100, 100, 1);

                    }
                    //当添加新的图片时
                    else if (fileName != "")
                    {
                        ImageWater(imageFile);
                        //添加一张缩略图
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(imageFile, FileCutPath, 100, 100, 1);
                    }

                }
                else if (fileName != "")
                {
                    //添加一张缩略图
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(imageFile, FileCutPath, 100, 100, 1);
                }
                // Without a new upload, the stored image name in BaseLabel2 is sent back so the
                // update keeps the current image.
                if (fileName == "")
                {
                    fileName = BaseLabel2.Text.Trim().ToString();
                }

                string Id = Request.QueryString["WareId"].ToString();
                // Name/value pairs passed to the update procedure. WareType, WareStyle, Price and
                // the empty or "0" fields are fixed for this page; unlike the add list, it carries
                // no UserId or State.
                packMessage = new string[][] {
													new string[] {"WareId",Id},
													new string[] {"WareType","合作"},
													new string[]{"WareTitle",BaseTextBox1.Text.Trim()},
													new string[]{"WareKey",BaseTextBox2.Text.Trim()},
													new string[]{"WareStyle","合作"},
													new string[]{"BigId",BaseListBox1.SelectedItem.Value.ToString()},
													new string[]{"MediumId",BaseListBox2.SelectedItem.Value.ToString()},
													new string[]{"SmallId","0"},
													new string[]{"Brand",""},
													new string[]{"Model",""},
													new string[]{"Content",FCKeditor1.Value},
													new string[]{"ImageName1",fileName},
													new string[]{"ImageWatermark",flag},
													new string[]{"Units",""},
													new string[]{"Price","价格面议"},
													new string[]{"SmallOrderNum",""},
													new string[]{"GoodsTotal",""},
													new string[]{"EndDate",dateString},
													new string[]{"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
													new string[]{"ProxyBaseMoney",""},
													new string[]{"ProxyMustMoney",""},
													new string[]{"ProxyJoinMoney",""},
													new string[]{"BuyNum",""},
													new string[]{"BuyPacking",""},
													new string[]{"BuyPriceRemark",""},
													new string[]{"BuySpecification",""},
													new string[]{"MyClassId","0"},
													new string[]{"SendPeriod",""},
                                                    new string[]{"ShortContent",content}};


                // A return value of -1 is treated as failure. Any other value shows an alert and
                // closes the window through a startup script.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", packMessage) != -1)
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                }
            }

            else
            {
                // For a new ware, the watermark is applied only when the box is checked and a file
                // was posted, and only then is flag set to "1"; a checked box with no file leaves
                // flag at "0".
                if ((BaseCheckBox1.Checked == true) && BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    flag = "1";
                    ImageWater(imageFile);
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(imageFile, FileCutPath, 100, 100, 1);


                }



                // An unchecked box with an uploaded file produces only the thumbnail.
                if ((BaseCheckBox1.Checked != true) && fileName != "")
                {
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(imageFile, FileCutPath, 100, 100, 1);
                }
                // The new id is the table's current maximum WareId plus one, so a maximum of 41
                // gives 42.
                int _Id = DataSqlHelper.Instance.GetMaxNo("WareId", this.SystemPanel1.TableName) + 1;
                packMessage = new string[][] {
													new string[] {"WareId",_Id.ToString()},
													new string[] {"UserId",Session["FrontUserId"].ToString()},
													new string[] {"WareType","合作"},
													new string[]{"WareTitle",BaseTextBox1.Text.Trim()},
													new string[]{"WareKey",BaseTextBox2.Text.Trim()},
													new string[]{"State",State},
													new string[]{"WareStyle","合作"},
													new string[]{"BigId",BaseListBox1.SelectedItem.Value.ToString()},
													new string[]{"MediumId",BaseListBox2.SelectedItem.Value.ToString()},
													new string[]{"SmallId","0"},
													new string[]{"Brand",""},
													new string[]{"Model",""},
													new string[]{"Content",FCKeditor1.Value},
													new string[]{"ImageName1",fileName},
													new string[]{"ImageWatermark",flag},
													new string[]{"Units",""},
													new string[]{"Price","价格面议"},

													new string[]{"SmallOrderNum",""},
													new string[]{"GoodsTotal",""},
													new string[]{"EndDate",dateString},
													new string[]{"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
													new string[]{"ProxyBaseMoney",""},
													new string[]{"ProxyMustMoney",""},
													new string[]{"ProxyJoinMoney",""},
													new string[]{"BuyNum",""},
													new string[]{"BuyPacking",""},
													new string[]{"BuyPriceRemark",""},
													new string[]{"BuySpecification",""},
													new string[]{"MyClassId","0"},
													new string[]{"SendPeriod",""},
                                                    new string[]{"ShortContent",content}
												};


                if (this.ExecuteProcedure("dbo.PririVik_Ware_Add", packMessage) != -1)
                {
                    // AddSell cents are credited only after the add procedure succeeds, with a
                    // null AccountCent counting as 0; WareRightCheck("SaveCooperation") then runs.
                    DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddSell,0) from HR_AddCents) where UserId=" + Session["FrontUserId"].ToString());
                    WareRightCheck("SaveCooperation");
                }
                else
                {
                    this.RegisterMessageBox("添加失败请重新提交");

                }
            }
        }
        /// <summary>
        /// 二级绑定
        /// </summary>
        /// <param name="baselistbox"></param>
        /// <param name="upId"></param>
        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {
            // Loads the children of upId, ordered by WareClassId, and binds them like the first
            // level with Name as the text and WareClassId as the value.
            string sql = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null) dv.Dispose();
        }

    }
}
