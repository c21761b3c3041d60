/*
 * Shows and saves the edit form for one service record in HR_WareInfor, chosen by the WareId
 * query-string key. On first load, Page_Load fills the category lists and the panels from
 * HR_WareInfor and HR_CompanyInfor. On postback, it rebuilds the second-level list from the posted
 * first-level choice. SaveButton1_Click checks and stores an optional uploaded image, watermarks
 * it and makes a thumbnail when asked, and passes every form field to the dbo.PririVik_Ware_Update
 * procedure. OneClassBind and TwoClassBind supply the two-level category lists that both the load
 * and save paths read from.
 */
namespace PelviLin.admin.Ware_manage 
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
    using System.Web.UI;
    using Quatalin.SystemManage.SqlHelper;
    using System.Configuration;
    using JalneMex.Web.UI.WebControls.EzListBox;

	public class Modify_Service : PelviLin.PririVik_Base.AdminPage
	{
        protected JalneMex.Web.UI.WebControls.EzCheckBox.BaseCheckBox BaseCheckBox1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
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
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
        /// <summary>
        /// Holds the rich-text body; its value is loaded from the Content column and saved both
        /// whole and as a short plain-text summary.
        /// </summary>
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Image Image1;
        /// <summary>
        /// Label1 keeps the ImageWatermark value read on first load, so the save path can tell
        /// whether the stored image already carries a watermark.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label_ErrorMessage;
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        protected System.Web.UI.WebControls.TextBox TextBox1;

		 /// <summary>
		 /// Runs on every request; the steps before the IsPostBack test (Ajax type registration,
		 /// client check script, upload type list) are repeated each time.
		 /// </summary>
		 protected void Page_Load(object sender, System.EventArgs e)
		{
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            // SaveCheck runs in the browser before submitting; when it returns false the click
            // does not post back and SaveButton1_Click never runs.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            //客户端验证
            this.RegisterCheckScript(this.SystemPanel1, "Add_Processing", "/Js/CheckFunction.js");
            //上传文件信息
            this.TextBox1.Text = SystemControls.SystemService.Instance.GetUploadImageType(); 


            //判断是否为第一次加载此页面
            if (!Page.IsPostBack)
            {
                //指定主键
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });

                //绑定一级类别表
                OneClassBind(BaseListBox1);

                // Starts as an empty view so the Count and Dispose checks below work even if no
                // WareId is supplied.
                System.Data.DataView dvFrom = new DataView();
                //根据Request对象中的WareId查询出服务记录
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    // Int32.Parse throws on a missing or non-numeric value, so a bad WareId stops
                    // the page rather than loading an empty form.
                    int wareId = Int32.Parse(Request.QueryString["WareId"].ToString());
                    string sql = "select * from HR_WareInfor where WareId=" + wareId;
                    dvFrom = DataSqlHelper.Instance.ExecuteDataView(sql);
                    if (dvFrom.Count > 0)
                    {
                        // Retrieve copies the record's columns into the panel's bound controls;
                        // the columns without a matching control are set one by one below.
                        this.SystemPanel1.Dt = dvFrom.Table;
                        this.SystemPanel1.Retrieve();
                        FCKeditor1.Value = dvFrom[0]["Content"].ToString(); 
                        Label1.Text = dvFrom[0]["ImageWatermark"].ToString(); 
                        // The second-level list must be rebuilt from the stored BigId before a
                        // stored MediumID can be selected in it, because the list is empty until
                        // TwoClassBind fills it.
                        TwoClassBind(BaseListBox2, Int32.Parse(dvFrom[0]["BigId"].ToString())); 
                        BaseListBox2.SelectItemFromValue(dvFrom[0]["BigID"].ToString());
                        // This assignment runs last, so the stored MediumID is the value left
                        // selected in the second-level list.
                        BaseListBox2.SelectedValue = dvFrom[0]["MediumID"].ToString(); 
                        // An empty ImageName1 means no picture was saved, so a placeholder image
                        // is shown instead of a broken link to the upload folder.
                        if (dvFrom[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dvFrom[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }

                        // Two specific WareType values open the second panel through
                        // Panel2Visible; every other value, including an empty one, opens the
                        // first through Panel1Visible.
                        if (dvFrom[0]["WareType"].ToString() == "寻求服务"||dvFrom[0]["WareType"].ToString() == "紧急寻求服务")
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel2Visible();</script>");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel1Visible();</script>");
                        }
                    }
                    // These client handlers are attached only on first load with a WareId key, and
                    // they switch panels or reload categories without a postback.
                    BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                    BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
                    BaseRadioButton2.Attributes["onclick"] = "javascript:return Panel2Visible();";
                    BaseRadioButton3.Attributes["onclick"] = "javascript:return Panel2Visible();";
                    // The company details are read only when the WareId query matched a record,
                    // so an unknown WareId leaves the form empty.
                    if (dvFrom.Count > 0)
                    {
                        // The record's UserId picks the owning company, whose details fill
                        // SystemPanel3; dvFrom is reused, so the first view is replaced here.
                        int userid = Int32.Parse(dvFrom[0]["UserId"].ToString());
                        dvFrom = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + userid, "HR_CompanyInfor");
                        this.SystemPanel3.Dt = dvFrom.Table;
                        this.SystemPanel3.Retrieve();
                    }

                    // Disposes whichever view dvFrom refers to last: the company view when a
                    // record matched, otherwise the ware query result.
                    if (dvFrom != null)
                    {
                        dvFrom.Dispose();
                    }
                }

            }
            else
            {
                //根据选择展开相关类别的信息
                if (this.BaseRadioButton1.Checked)
                {
                    // On postback the radio button state, not the stored WareType, decides which
                    // panel is reopened after the page renders.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Panel2Visible();</script>");
                }


                // On postback the second-level list is rebuilt from the posted first-level choice,
                // so the posted second-level value is read from the raw form before the rebind
                // clears it, then reselected afterwards when that field is present.
                string p = Request.Form["BaseListBox2"];
                // SelectedItem is read from the posted first-level choice; for example, choosing
                // class 5 rebinds the list to the rows whose ParentID is 5.
                TwoClassBind(BaseListBox2, Int32.Parse(BaseListBox1.SelectedItem.Value.Trim()));
                if (!String.IsNullOrEmpty(p))
                {
                    BaseListBox2.SelectItemFromValue(p);
                }
            }
		}

		/// <summary>
		/// The whole update runs only when the WareId key is present; without it, an uploaded image
		/// may still be checked and saved but no record changes.
		/// </summary>
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
            string img = "";
            string imgsite = "";
            string EndDateStr = "";
            string strwatermark = "0";
            string imgsiteCut = "";

            // Strips the HTML from the editor text and keeps a substring of length 50, which is
            // stored as ShortContent.
            string content = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(FCKeditor1.Value), 50);

            //计算截止时间
            if (BaseRadioButton4.Checked)
            {
                // Each checked period button sets EndDateStr independently, so if several were
                // checked the later test wins; for example, BaseRadioButton5 on a given day gives
                // that day plus 20 days at midnight. With none checked, EndDateStr stays empty.
                DateTime time = DateTime.Today;
                time = time.AddDays(10);
                EndDateStr = time.ToString();
            }
            if (BaseRadioButton5.Checked)
            {
                DateTime time = DateTime.Today;
                time = time.AddDays(20);
                EndDateStr = time.ToString();
            }
            if (BaseRadioButton6.Checked)
            {
                DateTime time = DateTime.Today;
                time = time.AddDays(30);
                EndDateStr = time.ToString();
            }
            if (BaseRadioButton7.Checked)
            {
                DateTime time = DateTime.Today;
                time = time.AddDays(90);
                EndDateStr = time.ToString();
            }
            if (BaseRadioButton8.Checked)
            {
                DateTime time = DateTime.Today;
                time = time.AddDays(180);
                EndDateStr = time.ToString();
            }


            //检测上传文件并取得保存路径
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                // ImageIllegal returns "0" for an accepted content type and a message otherwise;
                // that check uses the browser-reported MIME type, so the file bytes are decoded below.
                string ImageResult = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());

                // Any failed check shows a message and returns before the file is saved, so a
                // rejected upload leaves no file behind and the record unchanged.
                if (ImageResult != "0")
                {
                    this.RegisterMessageBox(ImageResult);
                    return;
                }

                // The stream check decodes the actual bytes, catching files whose reported type
                // says image while the content is not.
                if (!IsImageStream(BaseUploadFile1.PostedFile.InputStream))
                {
                    this.RegisterMessageBox("您上传的文件不是有效的图片！");
                    return;
                }


                //文件大小的检测
                if (BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
                {
                    this.RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }

                //先获取地址
                BaseUploadFile1.FilePath = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";

                //取文件名称
                img = BaseUploadFile1.SaveFileUseVirtualName();

                // The full image path and the thumbnail path share the generated name and differ
                // only in the Ware and WareCut folders.
                imgsite = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + img;
                imgsiteCut = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + img;
            }

            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {

                //新上传了图片或添加了水印，存储水印
                if (BaseCheckBox1.Checked)
                {
                    // Checking the box always stores "1", even if no image file is processed
                    // below; unchecked, "0" is stored.
                    strwatermark = "1";


                    //只有点击水印才有效
                    if (img != "")
                    {
                        // A new upload is watermarked in place, then a 100 by 100 thumbnail is
                        // written from the watermarked file.
                        ImageWater(imgsite);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(imgsite, imgsiteCut, 100, 100, 1);
                    }
                    else if (Label1.Text != "1" && BaseLabel2.Text.Trim() != "")
                    {
                        // With no new upload, the existing file named in BaseLabel2 is watermarked
                        // only when Label1 is not "1", so an image already marked is not stamped
                        // twice.
                        imgsite = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        imgsiteCut = ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        ImageWater(imgsite);
                        PelviLin.PririVik_Base.FrontPage.GetThumbnail(imgsite, imgsiteCut, 100, 100, 1);
                    }
                }
                

                //如果图片名为空，则用原上传文件名赋值
                if (img == "")
                {
                    // Keeps the current image name when nothing new was uploaded, so saving the
                    // form does not clear ImageName1.
                    img = BaseLabel2.Text.Trim().ToString();
                }
                
                // Each pair is a parameter name and value; the names must match
                // dbo.PririVik_Ware_Update, and the fields this form lacks are sent as "" or "0".
                string wareId = Request.QueryString["WareId"].ToString();
                // Parameter names must match those of dbo.PririVik_Ware_Update; fields this
                // service form does not use are passed as empty strings or "0".
                string[][] inputParam = {new string[]{"WareId",wareId},//ID
							new string[]{"WareType",BaseRadioButtonGroup1.ControlText.ToString()},
							//产品名称
							new string[]{"WareTitle",BaseTextBox1.Text.Trim()},
							//检索关键词 
							new string[]{"WareKey",BaseTextBox2.Text.Trim()},
							//产品类型
							new string[]{"WareStyle","服务"},
                             //一级类别UID
							new string[]{"BigId",BaseListBox1.SelectedItem.Value.ToString()},
							//二级类别UID
							new string[]{"MediumId",BaseListBox2.SelectedItem.Value.ToString()},
							//三级类别UID
							new string[]{"SmallId","0"},
                             //品牌
							new string[]{"Brand",""},
							//规格型号
							new string[]{"Model",""},
							//详细介绍
							new string[]{"Content",FCKeditor1.Value},
							//图片
							new string[]{"ImageName1",img},
							//是否在图片上打上水印的标志
							new string[]{"ImageWatermark",strwatermark},
							//交易单位
							new string[]{"Units",BaseTextBox3.Text.Trim()},
							//交易价格
							new string[]{"Price",BaseTextBox4.Text.Trim()}, 
							//起订量
							new string[]{"SmallOrderNum",BaseTextBox5.Text.Trim()},
							//库存总量
							new string[]{"GoodsTotal",BaseTextBox6.Text.Trim()},
							//截止日期
							new string[]{"EndDate",EndDateStr}, 
							//用户级别
							new string[]{"UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
							//代理商联系基金
							 new string[]{"ProxyBaseMoney",""},
							 //代理商保证金
							 new string[]{"ProxyMustMoney",""},
							 //代理加盟费
							 new string[]{"ProxyJoinMoney",""},
							//求购单位采购量
                             new string[]{"BuyNum",BaseTextBox7.Text.Trim()},
                            //求购单位包装     
                             new string[]{"BuyPacking",BaseTextBox8.Text.Trim()},
                            //求购单位价格     
                             new string[]{"BuyPriceRemark",BaseTextBox9.Text.Trim()},
                            //求购单位规格     
                             new string[]{"BuySpecification",BaseTextBox10.Text.Trim()},
							//自定义分类的ID                             
							new string[]{"MyClassId","0"},
                            //发布截止时间
                             new string[]{"SendPeriod",""},
                             //内容摘要
                             new string[]{"ShortContent",content}
				
						  };

                // ExecuteProcedure returning -1 is treated as failure; any other result counts as
                // success.
                if (this.ExecuteProcedure("dbo.PririVik_Ware_Update", inputParam) != -1)
                {
                    // On success the script shows an alert and closes the window, so the admin
                    // returns to the page that opened this one.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    this.RegisterMessageBox("修改失败请重新提交");
                }
            }
		}
		//唯一一级类别的绑定
        void OneClassBind(BaseListBox baselistbox)
        {
            //清空原有类别记录
            baselistbox.Items.Clear();
            //条件表达式
            String sql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            // Top-level classes are the HR_WareClass rows with ParentID 0, listed by WareClassId,
            // with Name shown and WareClassId as the item value.
            DataView Dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.BindList(Dv, "Name", "WareClassId");
            if (Dv != null)
            {
                Dv.Dispose();
            }
        }
        //绑定二级类别
        void TwoClassBind(BaseListBox baselistbox,int upId)
        {
            //条件表达式
            String sql = "select * from HR_WareClass  where ParentID=" + upId + "order by WareClassId ";
            // The query runs before Items.Clear, so the old entries stay until the new rows are
            // ready; an id with no children leaves the list empty.
            DataView Dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");

            //清空原有类别记录
            baselistbox.Items.Clear();

            baselistbox.BindList(Dv, "Name", "WareClassId");

            //清理对象
            if (Dv != null)
            {
                Dv.Dispose();
            }
        }
	}
}
