/*
 * Shows and saves the edit form for one product record in the admin area, picking the record by
 * the WareId query-string value. On the first load, Page_Load fills the category list boxes and
 * the custom-class drop-down, then loads the HR_WareInfor row into SystemPanel1 and the owner's
 * HR_CompanyInfor row into SystemPanel3. It also sets the image preview and registers client
 * scripts that show the buy or sell part of the form. On a postback, SaveButton1_Click checks and
 * stores any uploaded image and can watermark and thumbnail it. It then works out the expiry date
 * and sends every field to the dbo.PririVik_Ware_Update stored procedure.
 */
namespace PelviLin.admin.Ware_manage
{
    #region 用到的命名空间
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Quatalin.SystemManage.SqlHelper;
    using Quatalin.SystemManage.Controls;
    using JalneMex.Service;
    using JalneMex.Web.UI.WebControls.EzDropDownList;
    using JalneMex.Web.UI.WebControls.EzListBox;
    using System.Configuration;
    using SystemControls;
    using SystemControls.SqlHelper;
    using PelviLin;
    using PelviLin.PririVik_Base;
    #endregion

    /// <summary>
    /// The page is tied to the admin base class, which supplies ContactKey, RegisterCheckScript,
    /// RegisterMessageBox, ImageIllegal, IsImageStream, ImageWater and ExecuteProcedure as used
    /// here.
    /// </summary>
    public class Modify_Product : PelviLin.PririVik_Base.AdminPage
    {

        #region 控件
        protected System.Web.UI.WebControls.Label Label_ErrorMessage;
        /// <summary>
        /// Image1 previews the stored product image, or a placeholder picture when the record has
        /// no image name.
        /// </summary>
        protected System.Web.UI.WebControls.Image Image1;
        protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        /// <summary>
        /// TextBox1 receives the allowed upload image types on every request, so they are available
        /// to the page's client-side checks.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Label Label1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox17;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox18;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel15;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox3;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// BaseTextBox8 and BaseTextBox9 are where the save reads SmallId and MediumId from, not
        /// from the list boxes, so they must hold the chosen ids when the form is posted.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;//最小起订量
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;//库存量
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //注册模块中要用到的Ajax类
            Type[] myType ={ typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage) };
            // Registration runs on every request, postbacks included, so the client-side Ajax
            // calls to ShowInforManage stay available.
            Ajax.Utility.RegisterTypeForAjax(myType[0]);

            //添加脚本检验函数
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            // Connects SystemPanel1 to the "Add_Product" check rules in CheckFunction.js, so the
            // client-side validation covers the panel's fields.
            this.RegisterCheckScript(SystemPanel1, "Add_Product", "/Js/CheckFunction.js");
            TextBox1.Text = SystemService.Instance.GetUploadImageType();

            #region 页面在非更新模式下的数据显示
            if (!this.Page.IsPostBack)
            {
                //创建主键数组
                string[] PrimaryKeys = { "WareId" };
                // WareId is the key SystemPanel1 uses to map the loaded row onto its controls.
                SystemPanel1.CreatePrimaryKeys(PrimaryKeys);

                

                //绑定大分类控件数据
                OneClassBind(this.BaseListBox1);

                //绑定自定义分类数据
                BindMyClass(this.BaseDropDownList1);

                #region 发布产品
                DataView dv = new System.Data.DataView();
                // Edit mode is entered only when the query string contains a WareId key; the close
                // button appears only in that mode.
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    SaveButton2.Visible = true;
                    int WareId;
                    // int.Parse throws when WareId is not a whole number, so nothing below runs
                    // for such a request.
                    WareId = int.Parse(Request.QueryString["WareId"].ToString());

                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + WareId);
                    // When no row matches the id, the form stays empty and no client scripts or
                    // change handlers are attached.
                    if (dv.Count > 0)
                    {
                        //绑定物产类分类及产品数据
                        SystemPanel1.Dt = dv.Table;
                        // Retrieve copies the columns of the first row in Dt into the panel's
                        // bound controls.
                        SystemPanel1.Retrieve();

                        FCKeditor1.Value = dv[0]["Content"].ToString();
                        Label1.Text = dv[0]["ImageWatermark"].ToString();

                        // Fills the second list with the children of BigId and the third with the
                        // children of MediumID. The final SelectedValue assignments leave the
                        // second list on MediumID and the third on SmallId.
                        TwoClassBind(BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                        TwoClassBind(BaseListBox3, int.Parse(dv[0]["MediumID"].ToString()));
                        BaseListBox3.SelectItemFromValue(dv[0]["MediumID"].ToString());
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        BaseListBox3.SelectedValue = dv[0]["SmallId"].ToString();
                        // SmallId is mirrored into BaseTextBox8 because the save reads that text
                        // box.
                        BaseTextBox8.Text = dv[0]["SmallId"].ToString();


                        #region 判断显示图片类型
                        // An empty ImageName1 selects the placeholder picture; otherwise the file
                        // is served from /UploadFiles/Ware/.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";


                        }
                        #endregion


                        // The two buy-type WareType values trigger BuyVisible, and any other value
                        // triggers SellVisible. Both scripts use the key "qjp", and ClientScript
                        // accepts only one script per type and key, so only the first one
                        // registered in a request is output.
                        if (dv[0]["WareType"].ToString() == "求购" || dv[0]["WareType"].ToString() == "紧急求购")
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>BuyVisible();</script>");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>SellVisible();</script>");

                        }


                        String UserId = dv[0]["UserId"].ToString();


                        // These client handlers swap the buy and sell panels when the type changes
                        // and reload the child category lists when a list selection changes.
                        BaseRadioButton1.Attributes["onclick"] = "javascript:return SellVisible();";
                        BaseRadioButton2.Attributes["onclick"] = "javascript:return BuyVisible();";
                        BaseRadioButton3.Attributes["onclick"] = "javascript:return BuyVisible();";
                        BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                        BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
                        BaseListBox3.Attributes["onchange"] = "javascript:return GetClass3(this);";
                        //根据UserId取得会员的公司信息
                        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + UserId, "HR_CompanyInfor");
                        SystemPanel3.Dt = dv.Table;
                        SystemPanel3.Retrieve();

                        if (dv != null)
                        {
                            dv.Dispose();
                        }



                    }

                }


                #endregion
            }
            #endregion

            #region 在添加模式下
            else
            {
                //发布供应产品
                if (BaseRadioButton1.Checked)
                {
                    // On a postback, the first radio button decides which panel script runs. It
                    // uses the same "qjp" key as the first-load scripts, so the posted form keeps
                    // the matching panel visible.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
            }
            #endregion




        }		


        //绑定自定义分类数据
        private void BindMyClass(BaseDropDownList dropDown)
        {
            // Finds the product's owner first, so the drop-down lists only that user's custom
            // classes, sorted by ClassSort, behind a leading "0" placeholder item. If the record
            // is missing, the drop-down is left unbound.
            int WareId = int.Parse(Request.QueryString["WareId"].ToString());
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + WareId);
            if (dv.Count > 0)
            {
                string UserId = dv[0]["UserId"].ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareMyClass where userid=" + UserId + " order by ClassSort ", "HR_WareMyClass");
                dropDown.BindList(dv, "MyClassName", "MyClassId", new ListItem("请选择自定义分类", "0"));

            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }


        //绑物产类分类大分类控件
        private void OneClassBind(BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            // Top-level product classes are the HR_WareClass rows whose ParentID is 0, listed by
            // id.
            string strSelectCMD = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView objDt = DataSqlHelper.Instance.ExecuteDataView(strSelectCMD, "HR_WareClass");
            baselistbox.BindList(objDt, "Name", "WareClassId");

            if (objDt != null)
            {
                objDt.Dispose();
            }
        }		
		

        #region 动态增加下拉列表选项
        /// <summary>
        /// Rebinds the given list box with the HR_WareClass rows whose ParentID equals upId; for
        /// example, upId 5 lists the children of class 5. The box is cleared first so that earlier
        /// items do not remain.
        /// </summary>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            string strSelectCMD = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView objDt = DataSqlHelper.Instance.ExecuteDataView(strSelectCMD, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(objDt, "Name", "WareClassId");

            if (objDt != null)
            {
                objDt.Dispose();
            }

        }
        #endregion

        #region 修改产品
        /// <summary>
        /// Saves the edited product. It validates and stores any new image first, then builds the
        /// field values, and in edit mode watermarks and thumbnails the image and calls the update
        /// procedure.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            //如果没有浏览图片名称为空
            string fileName = "";
            // tempFileName is the full path of the stored original image; tempFileName2 is the
            // path of its thumbnail under WareCut. Both stay empty when nothing is uploaded and
            // the watermark branch does not set them.
            string tempFileName = ""; //要加水印的图片路径 
            string tempFileName2 = ""; //加工过后要生成的缩略图路径


            // An upload is handled only when a file name was posted. Checks run in order:
            // ImageIllegal must return "0" for the content type, the length must not exceed the
            // configured limit, and the stream must pass IsImageStream. Any failure shows a
            // message and stops the save.
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                string str = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (str != "0")
                {
                    RegisterMessageBox(str);
                    return;
                }
                else if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize() + "字节大小的图片！");
                    return;
                }
                if (!IsImageStream(BaseUploadFile1.PostedFile.InputStream)) { RegisterMessageBox("您上传的文件不是有效的图片！"); return; }
                BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";

                // The file is stored under a generated name, and that name, not the client's file
                // name, is what gets saved in ImageName1.
                fileName = BaseUploadFile1.SaveFileUseVirtualName();

                //要加水印的图片路径
                tempFileName = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + fileName;

                //生成缩略图
                tempFileName2 = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + fileName;
            }

            String WorkImage;
            WorkImage = "0";
            String WareType; //供求类型
            WareType = "供应";
            String SendPeriodDay;
            SendPeriodDay = "";
            // ShortContent is the editor's HTML reduced to plain text and passed to GetSubString
            // with a limit of 50.
            string TempFourContent = CommonService.Instance.GetSubString(FrontPage.NoHTML(FCKeditor1.Value), 50);

            // The first radio button gives the supply value for WareStyle; any other choice gives
            // the buy value.
            if (BaseRadioButton1.Checked)
                WareType = "供应";
            else
                WareType = "求购";

            // Radio buttons 4 to 8 set EndDate to today plus 10, 20, 30, 90 or 180 days, formatted
            // by DateTime.ToString. If none is checked, EndDate is sent as an empty string; if
            // several were checked, the later checks would override the earlier ones.
            if (BaseRadioButton4.Checked)
            {
                DateTime CountDate;
                CountDate = DateTime.Today;
                CountDate = CountDate.AddDays(10);
                SendPeriodDay = CountDate.ToString();
            }
            if (BaseRadioButton5.Checked)
            {
                DateTime CountDate;
                CountDate = DateTime.Today;
                CountDate = CountDate.AddDays(20);
                SendPeriodDay = CountDate.ToString();
            }
            if (BaseRadioButton6.Checked)
            {
                DateTime CountDate;
                CountDate = DateTime.Today;
                CountDate = CountDate.AddDays(30);
                SendPeriodDay = CountDate.ToString();
            }
            if (BaseRadioButton7.Checked)
            {
                DateTime CountDate;
                CountDate = DateTime.Today;
                CountDate = CountDate.AddDays(90);
                SendPeriodDay = CountDate.ToString();
            }
            if (BaseRadioButton8.Checked)
            {
                DateTime CountDate;
                CountDate = DateTime.Today;
                CountDate = CountDate.AddDays(180);
                SendPeriodDay = CountDate.ToString();
            }

            // Nothing is written without a WareId in the query string; in that case an uploaded
            // image has already been saved to disk by this point.
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))     //修改
            {
                //水印判断
                if (BaseCheckBox1.Checked == true)
                {
                    WorkImage = "1";

                    // With no new upload, the stored image is watermarked and re-thumbnailed only
                    // if Label1 is not "1" and an existing image name is present. This keeps the
                    // stored image from being watermarked a second time.
                    if (fileName == "" && Label1.Text != "1" && BaseLabel2.Text.Trim() != "")
                    {
                        tempFileName = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        tempFileName2 = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        //图片加水印处理 
                        ImageWater(tempFileName);

                        //图片生成缩略图
                        FrontPage.GetThumbnail(tempFileName, tempFileName2, 100, 100, 1);
                    }
                    else
                    {
                        if (fileName != "")
                        {
                            //图片加水印处理 
                            ImageWater(tempFileName);
                            // Thumbnails are made at 100 by 100 from the watermarked file, so the
                            // thumbnail shows the watermark too.
                            FrontPage.GetThumbnail(tempFileName, tempFileName2, 100, 100, 1);
                        }

                    }

                }

                //filename为新上传的路径,如果没有上传,则为"",则使用原来的路径
                if (fileName == "")
                {
                    // Keeping the existing name means ImageName1 is not cleared when the user
                    // edits a record without uploading a new picture.
                    fileName = BaseLabel2.Text.Trim().ToString();   //原物产图片
                }




                //isPost为false,修改
                string id = Request.QueryString["WareId"].ToString();
                 // Each inner array is a parameter name and value pair for the stored procedure.
                 // WareType takes the first radio group's text, while WareStyle takes the value
                 // worked out above. The three Proxy fields are always sent empty.
                 var parameterLists = new string[][]
				{
					new string[] {"WareId",id},
					new string[] {"WareType",BaseRadioButtonGroup1.ControlText.ToString()},
					new string[] {"WareTitle",BaseTextBox1.Text.Trim()},
					new string[] {"WareKey",BaseTextBox2.Text.Trim()},
					new string[] {"WareStyle",WareType},
					new string[] {"BigId",BaseListBox1.SelectedItem.Value.ToString()},
					new string[] {"MediumId",BaseTextBox9.Text.Trim()},
					new string[] {"SmallId",BaseTextBox8.Text.Trim()},
					new string[] {"Brand",BaseTextBox12.Text.Trim()},
					new string[] {"Model",BaseTextBox13.Text.Trim()},
					new string[] {"Content",FCKeditor1.Value},
					new string[] {"ImageName1",fileName},
					new string[] {"ImageWatermark",WorkImage},
					new string[] {"Units",BaseTextBox3.Text.Trim()},
					new string[] {"Price",BaseTextBox4.Text.Trim()},
					new string[] {"SmallOrderNum",BaseTextBox5.Text.Trim()},
					new string[] {"GoodsTotal",BaseTextBox6.Text.Trim()},
					new string[] {"EndDate",SendPeriodDay},
					new string[] {"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
					new string[] {"ProxyBaseMoney",""},
					new string[] {"ProxyMustMoney",""},
					new string[] {"ProxyJoinMoney",""},
					new string[] {"BuyNum",BaseTextBox15.Text.Trim()},
					new string[] {"BuyPacking",BaseTextBox16.Text.Trim()},
					new string[] {"BuyPriceRemark",BaseTextBox17.Text.Trim()},
					new string[] {"BuySpecification",BaseTextBox18.Text.Trim()},
					new string[] {"MyClassId",BaseDropDownList1.SelectedValue.ToString()},
                    new string[] {"SendPeriod",BaseTextBox7.Text.Trim()},
                    new string[] {"ShortContent",TempFourContent}
				};
                


                // ExecuteProcedure returning -1 is treated as failure. Any other result shows a
                // success alert and closes the pop-up window.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", parameterLists) != -1)
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");

                }
                else
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                }
            }
        }
        #endregion

        /// <summary>
        /// Closes the pop-up window without saving anything.
        /// </summary>
        protected void SaveButton2_Click(object sender, System.EventArgs e)
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>window.close();window.opener=null; </script>");
        }


    }
}
