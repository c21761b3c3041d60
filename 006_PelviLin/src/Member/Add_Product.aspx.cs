/*
 * Lets a signed-in member create a product listing or edit one of their own, keyed on
 * Session["FrontUserId"] for every query. On first load, Page_Load fills the category lists and
 * the member's custom-category dropdown. When the query string carries WareId it also loads that
 * listing, restricted to the member, and it always loads the member's company record. On postback,
 * SaveButton1_Click checks and stores an optional uploaded image, then may watermark it and make a
 * 100x100 thumbnail. It then packs field/value pairs for either the update or the add stored
 * procedure. Client scripts registered under the key "qjp" switch the page between its sell and
 * buy panels.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using PelviLin.PririVik_Base;

namespace PelviLin.Member
{
    /// <summary>
    /// Members such as RegisterMessageBox, ContactKey, ImageIllegal, ImageWater, ExecuteProcedure,
    /// WareRightCheck and State are used here but not declared in this class.
    /// </summary>
    public class Add_Product : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel15;
        /// <summary>
        /// On edit, the text of BaseLabel2 is taken as the listing's current image file name when
        /// no new file is uploaded.
        /// </summary>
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
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox3;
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
        /// <summary>
        /// The save handler reads the small category id from BaseTextBox8 and the medium category
        /// id from BaseTextBox9, not from the list boxes.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox17;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox18;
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
        /// <summary>
        /// Shows the listing's stored image, or /Images/nopic3.gif when it has none.
        /// </summary>
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label_ErrorMessage;
        /// <summary>
        /// Holds the stored ImageWatermark value of an edited listing; on save it is compared with
        /// "1" so an already watermarked image is not processed again.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        /// <summary>
        /// SystemPanel1 gets WareId as its primary key and is filled from HR_WareInfor; its
        /// TableName also drives the next id on add. SystemPanel3 is filled from HR_CompanyInfor.
        /// </summary>
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        /// <summary>
        /// Refilled on every request with the upload image types returned by GetUploadImageType.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Binds the member's own rows from HR_WareMyClass, in ClassSort order, with MyClassName as
        /// text and MyClassId as value. A leading placeholder item with value "0" is passed to
        /// BindList, so that value is what gets saved as MyClassId when no custom class is picked.
        /// </summary>
        private void BindMyClass(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown)
        {
            System.Data.DataView dataViewMyClass = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareMyClass where userid=" + Session["FrontUserId"].ToString() + " order by ClassSort ", "HR_WareMyClass");
            dropDown.BindList(dataViewMyClass, "MyClassName", "MyClassId", new System.Web.UI.WebControls.ListItem("请选择自定义分类", "0"));
            // The view is only needed while binding, so it is disposed right after.
            if (dataViewMyClass != null)
            {
                dataViewMyClass.Dispose();
            }
        }

        /// <summary>
        /// Hands the referring page's URL to RegisterMessageBox.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            RegisterMessageBox(Request.UrlReferrer.ToString());
        }

        /// <summary>
        /// Fills a list with the top-level categories, the HR_WareClass rows with ParentID=0,
        /// ordered by WareClassId. The list is cleared first so that rebinding replaces the items
        /// instead of adding to them.
        /// </summary>
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            string SQL = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            System.Data.DataView dataView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SQL, "HR_WareClass");
            baselistbox.BindList(dataView, "Name", "WareClassId");
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// Steps before the IsPostBack test run on every request: registering the Ajax type, wiring
        /// SaveCheck as the client check for SaveButton1, registering the check script, and setting
        /// the allowed image types.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "Add_Product", "../Js/CheckFunction.js");
            TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType();
            if (!(this.Page.IsPostBack))
            {
                // An empty view that is replaced by the listing query or the company query below.
                System.Data.DataView dataView = new System.Data.DataView();
                // The key is declared before either panel's Retrieve runs.
                SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });
                OneClassBind(BaseListBox1);
                BindMyClass(BaseDropDownList1);
                // A WareId key in the query string puts the page in edit mode; without it the page
                // starts a new listing.
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    // The close-only button is shown in edit mode.
                    SaveButton2.Visible = true;
                    // int.Parse throws on a non-numeric WareId, so only a parsed integer is
                    // formatted into the query.
                    int WareId = int.Parse(Request.QueryString["WareId"].ToString());
                    // The UserId condition limits loading to the member's own listing.
                    dataView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + WareId.ToString() + " and UserId=" + Session["FrontUserId"].ToString());
                    // When no row matches, nothing is bound and no panel script is registered for
                    // this branch.
                    if (dataView.Count > 0)
                    {
                        SystemPanel1.Dt = dataView.Table;
                        SystemPanel1.Retrieve();
                        FCKeditor1.Value = dataView[0]["Content"].ToString();
                        Label1.Text = dataView[0]["ImageWatermark"].ToString();
                        // Rebuilds the cascade: list 2 gets the children of BigId and list 3 the
                        // children of MediumID. The later SelectedValue assignments set the final
                        // choices. Example: BigId 3, MediumID 12, SmallId 40 gives list 2 the
                        // children of 3 with 12 selected, and list 3 the children of 12 with 40
                        // selected.
                        TwoClassBind(BaseListBox2, int.Parse(dataView[0]["BigId"].ToString()));
                        BaseListBox2.SelectItemFromValue(dataView[0]["BigID"].ToString());
                        TwoClassBind(BaseListBox3, int.Parse(dataView[0]["MediumID"].ToString()));
                        BaseListBox3.SelectItemFromValue(dataView[0]["MediumID"].ToString());
                        BaseListBox2.SelectedValue = dataView[0]["MediumID"].ToString();
                        BaseListBox3.SelectedValue = dataView[0]["SmallId"].ToString();
                        // Mirrored here because SmallId is read back from BaseTextBox8 on save.
                        BaseTextBox8.Text = dataView[0]["SmallId"].ToString();

                        // An empty ImageName1 means the listing has no picture, so the placeholder
                        // image is used.
                        if (dataView[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dataView[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                        // A WareType of "求购" or "紧急求购" opens the buy panel; any other value opens
                        // the sell panel.
                        if (dataView[0]["WareType"].ToString() == "求购" || dataView[0]["WareType"].ToString() == "紧急求购")
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>BuyVisible();</script>");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>SellVisible();</script>");
                        }
                    }
                }
                else
                {
                    // A new listing starts on the sell panel.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>SellVisible();</script>");
                }

                // The first radio button shows the sell fields, the second and third show the buy
                // fields. Each category list calls its own client handler when its selection
                // changes.
                BaseRadioButton1.Attributes["onclick"] = "javascript:return SellVisible();";
                BaseRadioButton2.Attributes["onclick"] = "javascript:return BuyVisible();";
                BaseRadioButton3.Attributes["onclick"] = "javascript:return BuyVisible();";
                BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";


                // The member's company record is loaded in both new and edit mode.
                dataView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + Session["FrontUserId"].ToString(), "HR_CompanyInfor");
                SystemPanel3.Dt = dataView.Table;
                SystemPanel3.Retrieve();
                if (dataView != null)
                {
                    dataView.Dispose();
                }
            }
            else
            {
                // On postback the panel follows the posted radio state: the first radio button
                // gives Panel1Visible, anything else gives Panel2Visible. All branches use the key
                // "qjp", so only one panel script is registered per request.
                if (BaseRadioButton1.Checked)
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
            }
        }

        /// <summary>
        /// imageName stays empty unless a file is uploaded. shortname and cutImagePath then hold
        /// the full paths of the saved image and of its thumbnail.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            string imageName = "";
            string shortname = "";
            string cutImagePath = "";

            //添加图片
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                //判断文件是否合法
                string bj = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                // ImageIllegal returns "0" to accept a type. The browser-reported content type is
                // checked first, then the type derived from the file name, so both must pass. Any
                // other return value is shown to the user and the save stops.
                if (bj == "0")
                {
                    bj = ImageIllegal(MimeMapping.GetMimeMapping(BaseUploadFile1.PostedFile.FileName.Trim()));
                }
                if (bj != "0")
                {
                    RegisterMessageBox(bj);
                    return;
                }
                //判断文件大小是否合法
                if (BaseUploadFile1.PostedFile.ContentLength > (SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize()))
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }
                // FilePath has to be set before SaveFileUseVirtualName, which returns the stored
                // name. The same name goes under Ware for the image and WareCut for the thumbnail.
                // Example: PhysicalAttachPath "D:/site" and name "a.jpg" give
                // "D:/site/UploadFiles\Ware\a.jpg" and "D:/site/UploadFiles\WareCut\a.jpg".
                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";
                imageName = BaseUploadFile1.SaveFileUseVirtualName();
                shortname = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + imageName;
                cutImagePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + imageName;
            }

            //添加产品
            string imageWater = "0";
            string wareStyle = "供应";
            // endDate stays empty when no period radio is checked. The checks run in order, so if
            // several were checked the last one wins. Example: BaseRadioButton6 gives today plus
            // 30 days, formatted by DateTime.ToString.
            string endDate = "";
            // HTML is stripped from the editor content before GetSubString shortens it with length
            // 50.
            string shortContent = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(FCKeditor1.Value), 50);
            // WareStyle only separates the first radio button from the rest, so the second and
            // third both give "求购". WareType takes the group's text instead.
            if (BaseRadioButton1.Checked)
            {
                wareStyle = "供应";
            }
            else
            {
                wareStyle = "求购";
            }
            if (BaseRadioButton4.Checked)
            {
                endDate = System.DateTime.Today.AddDays(10).ToString();
            }
            if (BaseRadioButton5.Checked)
            {
                endDate = System.DateTime.Today.AddDays(20).ToString();
            }
            if (BaseRadioButton6.Checked)
            {
                endDate = System.DateTime.Today.AddDays(30).ToString();
            }
            if (BaseRadioButton7.Checked)
            {
                endDate = System.DateTime.Today.AddDays(90).ToString();
            }
            if (BaseRadioButton8.Checked)
            {
                endDate = System.DateTime.Today.AddDays(180).ToString();
            }

            //修改信息
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {
                // Ownership is checked again on save, so a WareId that is not the member's own
                // stops before anything is written to the database.
                System.Data.DataView ownerView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select WareId from HR_WareInfor where WareId=" + int.Parse(Request.QueryString["WareId"].ToString()).ToString() + " and UserId=" + Session["FrontUserId"].ToString());
                if (ownerView.Count == 0)
                {
                    ownerView.Dispose();
                    RegisterMessageBox("修改失败请重新提交");
                    return;
                }
                ownerView.Dispose();
                // Ticking the box saves ImageWatermark "1". With no new upload, the current image
                // is watermarked and its thumbnail rebuilt only if it exists and was not already
                // marked ("1"). A new upload is always watermarked when the box is ticked. Leaving
                // the box unticked saves "0", and a new upload then gets only a thumbnail.
                if (BaseCheckBox1.Checked)
                {
                    imageWater = "1";
                    if (imageName == "" && Label1.Text != "1" && BaseLabel2.Text.Trim() != "")//还没有修改图片 且以水印开关打开
                    {
                        shortname = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        cutImagePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        ImageWater(shortname);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(shortname, cutImagePath, 100, 100, 1);
                    }
                    else if (imageName != "")
                    {
                        ImageWater(shortname);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(shortname, cutImagePath, 100, 100, 1);
                    }
                }
                else if (imageName != "")
                {
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(shortname, cutImagePath, 100, 100, 1);
                }
                // Without a new upload the current image name is kept.
                if (imageName == "")
                {
                    imageName = BaseLabel2.Text.Trim().ToString();
                }

                string wareId = Request.QueryString["WareId"].ToString();
                //修改产品 PririVik_Ware_Update
                string[][] array_Student = new string[29][];
                array_Student[0] = new string[] { "WareId", wareId };//产品ID
                array_Student[1] = new string[] { "WareType", BaseRadioButtonGroup1.ControlText.ToString() };//求购 紧急求购 供应
                array_Student[2] = new string[] { "WareTitle", BaseTextBox1.Text.Trim() };//标题
                array_Student[3] = new string[] { "WareKey", BaseTextBox2.Text.Trim() };//关键字
                array_Student[4] = new string[] { "WareStyle", wareStyle };//收集还是发布
                array_Student[5] = new string[] { "BigId", BaseListBox1.SelectedItem.Value.ToString() };//大类ID
                array_Student[6] = new string[] { "MediumId", BaseTextBox9.Text.Trim() };//中类ID
                array_Student[7] = new string[] { "SmallId", BaseTextBox8.Text.Trim() };//小类ID
                array_Student[8] = new string[] { "Brand", BaseTextBox12.Text.Trim() };//品牌
                array_Student[9] = new string[] { "Model", BaseTextBox13.Text.Trim() };//型号
                array_Student[10] = new string[] { "Content", FCKeditor1.Value };//内容
                array_Student[11] = new string[] { "ImageName1", imageName };//图片
                array_Student[12] = new string[] { "ImageWatermark", imageWater };//水印
                array_Student[13] = new string[] { "Units", BaseTextBox3.Text.Trim() };//单位
                array_Student[14] = new string[] { "Price", BaseTextBox4.Text.Trim() };//产品价格
                array_Student[15] = new string[] { "SmallOrderNum", BaseTextBox5.Text.Trim() };//起订量
                array_Student[16] = new string[] { "GoodsTotal", BaseTextBox6.Text.Trim() };//库存数量
                array_Student[17] = new string[] { "EndDate", endDate };//截至日期
                array_Student[18] = new string[] { "UserPeriod", BaseRadioButtonGroup2.ControlText.ToString() };//使用时间
                // The three proxy money fields are always sent as empty strings.
                array_Student[19] = new string[] { "ProxyBaseMoney", "" };//基本推广费用
                array_Student[20] = new string[] { "ProxyMustMoney", "" };//必须推广费用
                array_Student[21] = new string[] { "ProxyJoinMoney", "" };//加盟推广费用
                array_Student[22] = new string[] { "BuyNum", BaseTextBox15.Text.Trim() };//采购数量
                array_Student[23] = new string[] { "BuyPacking", BaseTextBox16.Text.Trim() };//包装说明
                array_Student[24] = new string[] { "BuyPriceRemark", BaseTextBox17.Text.Trim() };//更多报价说明
                array_Student[25] = new string[] { "BuySpecification", BaseTextBox18.Text.Trim() };//规格
                array_Student[26] = new string[] { "MyClassId", BaseDropDownList1.SelectedValue.ToString() };//自定义分类
                array_Student[27] = new string[] { "SendPeriod", BaseTextBox7.Text.Trim() };//起运时间地点
                array_Student[28] = new string[] { "ShortContent", shortContent };//简短文本
                string[][] Arg = array_Student;

                // A return value of -1 counts as failure. On success the browser shows an alert
                // and closes the window.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", Arg) != -1)
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    RegisterMessageBox("修改失败请重新提交");
                }
            }
            //添加产品
            else
            {
                // In this branch the thumbnail is made only together with the watermark, which
                // needs both the box ticked and a file uploaded.
                if (BaseCheckBox1.Checked && BaseUploadFile1.PostedFile.FileName.Trim() != "")
                {
                    ImageWater(shortname);
                    PelviLin.PririVik_Base.FrontPage.GetThumbnail(shortname, cutImagePath, 100, 100, 1);
                    imageWater = "1";
                }
                // The new id is one more than the largest WareId in the panel's table. Example: a
                // maximum of 57 gives 58.
                int wareId = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("WareId", SystemPanel1.TableName) + 1;
                //增加产品 PririVik_Ware_Add
                string[][] array_Student1 = new string[31][];
                array_Student1[0] = new string[] { "WareId", wareId.ToString() };//产品ID
                array_Student1[1] = new string[] { "UserId", Session["FrontUserId"].ToString() };//会员ID
                array_Student1[2] = new string[] { "WareType", BaseRadioButtonGroup1.ControlText.ToString() };//求购 紧急求购 供应
                array_Student1[3] = new string[] { "WareTitle", BaseTextBox1.Text.Trim() };//标题
                array_Student1[4] = new string[] { "WareKey", BaseTextBox2.Text.Trim() };//关键字
                array_Student1[5] = new string[] { "State", State };//状态
                array_Student1[6] = new string[] { "WareStyle", wareStyle };//收集还是发布
                array_Student1[7] = new string[] { "BigId", BaseListBox1.SelectedItem.Value.ToString() };//大类ID
                array_Student1[8] = new string[] { "MediumId", BaseTextBox9.Text.Trim() };//中类ID
                array_Student1[9] = new string[] { "SmallId", BaseTextBox8.Text.Trim() };//小类ID
                array_Student1[10] = new string[] { "Brand", BaseTextBox12.Text.Trim() };//品牌
                array_Student1[11] = new string[] { "Model", BaseTextBox13.Text.Trim() };//型号
                array_Student1[12] = new string[] { "Content", FCKeditor1.Value };//内容
                array_Student1[13] = new string[] { "ImageName1", imageName };//图片
                array_Student1[14] = new string[] { "ImageWatermark", imageWater };//水印
                array_Student1[15] = new string[] { "Units", BaseTextBox3.Text.Trim() };//单位
                array_Student1[16] = new string[] { "Price", BaseTextBox4.Text.Trim() };//产品价格
                array_Student1[17] = new string[] { "SmallOrderNum", BaseTextBox5.Text.Trim() };//起订量
                array_Student1[18] = new string[] { "GoodsTotal", BaseTextBox6.Text.Trim() };//库存数量
                array_Student1[19] = new string[] { "EndDate", endDate };//截至日期
                array_Student1[20] = new string[] { "UserPeriod", BaseRadioButtonGroup2.ControlText.ToString() };//使用时间
                array_Student1[21] = new string[] { "ProxyBaseMoney", "" };//基本推广费用
                array_Student1[22] = new string[] { "ProxyMustMoney", "" };//必须推广费用
                array_Student1[23] = new string[] { "ProxyJoinMoney", "" };//加盟推广费用
                array_Student1[24] = new string[] { "BuyNum", BaseTextBox15.Text.Trim() };//采购数量
                array_Student1[25] = new string[] { "BuyPacking", BaseTextBox16.Text.Trim() };//包装说明
                array_Student1[26] = new string[] { "BuyPriceRemark", BaseTextBox17.Text.Trim() };//更多报价说明
                array_Student1[27] = new string[] { "BuySpecification", BaseTextBox18.Text.Trim() };//规格
                array_Student1[28] = new string[] { "MyClassId", BaseDropDownList1.SelectedValue.ToString() };//自定义分类
                array_Student1[29] = new string[] { "SendPeriod", BaseTextBox7.Text.Trim() };//起运时间地点
                array_Student1[30] = new string[] { "ShortContent", shortContent };//简短文本
                string[][] Arg2 = array_Student1;
                // After a successful add, the member's AccountCent rises by AddSell for a sell
                // listing or AddBuy otherwise. isnull treats missing values as 0. Example: a NULL
                // balance with AddSell 5 becomes 5. WareRightCheck("SaveProduct") runs last.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Add", Arg2) != -1)
                {
                    if (BaseRadioButton1.Checked)
                    {
                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddSell,0) from HR_AddCents) where UserId=" + Session["FrontUserId"].ToString());//增积分－－发布供应方式
                    }
                    else
                    {
                        Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddBuy,0) from HR_AddCents) where UserId=" + Session["FrontUserId"].ToString());//增积分－－发布生意
                    }
                    this.WareRightCheck("SaveProduct");
                }
                else
                {
                    RegisterMessageBox("添加失败请重新提交");
                }
            }
        }

        /// <summary>
        /// Closes the window on the client without saving anything.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>window.close();window.opener=null; </script>");
        }

        /// <summary>
        /// Same as OneClassBind, but for the children of upId. The query runs before the list is
        /// cleared and rebound.
        /// </summary>
        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {
            string SQL = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            System.Data.DataView dataView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SQL, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dataView, "Name", "WareClassId");
            if (dataView != null)
            {
                dataView.Dispose();
            }
        }
    }
}
