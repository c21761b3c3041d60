/*
 * Admin page for editing one ware record of the processing kind, chosen by the WareId query value.
 * On the first request it binds the top-level class list. It then loads the HR_WareInfor row into
 * SystemPanel1, the editor, the image preview and the second-level class list, and loads the
 * owner's HR_CompanyInfor row into SystemPanel3. On postback it shows the panel picked by the
 * radio buttons again, and it rebinds the second-level list from the posted first-level class so
 * the posted choice can be selected. SaveButton1_Click works out an end date and checks and stores
 * any uploaded image. It watermarks the image and makes a thumbnail, then sends every field as
 * name/value pairs to the dbo.PririVik_Ware_Update procedure.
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
using PelviLin.PririVik_Base;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzUploadFile;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.Controls;
using Ajax;
using PelviLin.PririVik_Base.SystemAjax;

namespace PelviLin.admin.Ware_manage
{ 
    public class Modify_Processing : AdminPage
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
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel3;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Fills a list with the top-level classes (ParentID 0) ordered by id, showing Name and
        /// posting WareClassId. Items are cleared first so a repeated bind does not duplicate
        /// entries.
        /// </summary>
        private void OneClassBind(BaseListBox baselistbox)
        {                 
            baselistbox.Items.Clear();
                             
            string strSQL = "select * from HR_WareClass  where ParentID=0 order by WareClassId " ;         
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSQL,"HR_WareClass" );
            baselistbox.BindList(dv, "Name", "WareClassId");

            if (dv != null)
            {
                dv.Dispose();
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers ShowInforManage with the Ajax library so its Ajax methods can be called
            // from this page's script.
            Utility.RegisterTypeForAjax(typeof(ShowInforManage));  
            // The client check SaveCheck runs before the postback, and returning false from it
            // cancels the save.
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "Add_Processing", "/Js/CheckFunction.js");
            // Refilled on every request with the allowed upload image types from SystemService.
            TextBox1.Text = SystemService.Instance.GetUploadImageType();      
                          
            if (!IsPostBack)
            {
                // Tells SystemPanel1 which column identifies the row it edits.
                SystemPanel1.CreatePrimaryKeys(new string[] { "WareId" });// 集合类型的属性赋值

                //绑定一级类
                OneClassBind(BaseListBox1);

                DataView dv = new DataView();

                //取得ID
                if (ContactKey(Request.QueryString.AllKeys, "WareId"))
                {
                    // int.Parse throws for a WareId that is not a number, and the normalised value
                    // is what reaches the query.
                    int WareId = int.Parse(Request.QueryString["WareId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId=" + WareId.ToString());
                    if (dv.Count > 0)
                    {
                        // Dt must be set before Retrieve, which fills the panel's controls from
                        // that table.
                        SystemPanel1.Dt = dv.Table;
                        SystemPanel1.Retrieve();//必须赋值
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                        Label1.Text = dv[0]["ImageWatermark"].ToString();
                        // The second-level list holds the children of the stored BigId. Setting
                        // SelectedValue to MediumID is the last step, so that entry ends up
                        // selected.
                        TwoClassBind(BaseListBox2, int.Parse(dv[0]["BigId"].ToString()));
                        BaseListBox2.SelectItemFromValue(dv[0]["BigID"].ToString());
                        BaseListBox2.SelectedValue = dv[0]["MediumID"].ToString();
                        // An empty image name shows the placeholder picture instead of a broken
                        // link.
                        if (dv[0]["ImageName1"].ToString() != "")
                        {
                            Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                        }
                        else
                        {
                            Image1.ImageUrl = "/Images/nopic3.gif";
                        }
                        // Both "seek processing" WareType values open panel 2 and every other type
                        // opens panel 1. Both branches use the key "qjp", so only one script is
                        // registered.
                        if (dv[0]["WareType"].ToString() == "寻求加工" || dv[0]["WareType"].ToString() == "紧急寻求加工")
                        {
                            ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                        }

                    }
                    // These client handlers are wired only when a WareId is given. Picking a
                    // first-level class calls GetClass1, and the radio buttons switch between the
                    // two panels.
                    BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                    BaseRadioButton1.Attributes["onclick"] = "javascript:return Panel1Visible();";
                    BaseRadioButton2.Attributes["onclick"] = "javascript:return Panel2Visible();";
                    BaseRadioButton3.Attributes["onclick"] = "javascript:return Panel2Visible();";

                    // The company shown in SystemPanel3 is found through the ware's UserId.
                    string  userid=dv[0]["UserId"].ToString();
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + userid, "HR_CompanyInfor");
                    SystemPanel3.Dt = dv.Table;
                    SystemPanel3.Retrieve();

                    if (dv != null)
                    {
                        dv.Dispose();
                    }
                }
            }
            else
            {
                //服务器控件加前台js完成业务，即根据下面切换不同面板
                if (BaseRadioButton1.Checked)
                {
                    // On postback, BaseRadioButton1 alone decides the panel: checked shows panel
                    // 1, anything else shows panel 2.
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel1Visible();</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Panel2Visible();</script>");
                }
                //传递不回来，已控件形式 收集

                string BaseListBox2value = Request.Form["BaseListBox2"];    //收集规格值


                // BaseListBox2 is rebound from the posted first-level class before selecting, so
                // the posted value exists among its items. int.Parse then rewrites it, e.g. "07"
                // becomes "7", and throws on non-numeric input.
                TwoClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value.Trim()));
                if (BaseListBox2value != null)
                {
                    BaseListBox2.SelectItemFromValue(int.Parse(BaseListBox2value).ToString());
                }
            }

        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // ImageWatermark starts at "0", and ImageId stays empty unless a new file is saved.
            string ImageId = ""; string phypath = ""; string EndDate = ""; string ImageWatermark = "0"; string cutpath = ""; string ShortContent=""; ;
        
            

            // Radio buttons 4 to 8 set the end date 10, 20, 30, 90 or 180 days from today, written
            // in the server's current culture. If several are checked, the later one wins. If none
            // is checked, EndDate stays empty.
            if (BaseRadioButton4.Checked == true)
            {
                EndDate=DateTime .Today .AddDays (10).ToString ();
            }
            if (BaseRadioButton5.Checked == true)
            {
                EndDate =DateTime .Today .AddDays (20).ToString ();
            }
            if (BaseRadioButton6.Checked == true)
            {
                EndDate= DateTime.Today.AddDays(30).ToString();
            }
            if (BaseRadioButton7.Checked == true)
            {
                EndDate = DateTime.Today.AddDays(90).ToString();
            }
            if (BaseRadioButton8.Checked == true)
            {
                EndDate = DateTime.Today.AddDays(180).ToString();
            }

            //得到描述信息       
            ShortContent = CommonService.Instance.GetSubString(NoHTML(FCKeditor1.Value), 50);           
                    

            //图片公用
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")//上传的不为空
            {
                //判断为什么文件类型，定义在后台或者前台 
                string TempMessage = "";
                // ImageIllegal returns "0" for an allowed content type, and otherwise a message
                // that is shown before the save stops.
                TempMessage = this.ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                if (TempMessage != "0")
                {
                    RegisterMessageBox(TempMessage);
                    return;
                }
                // The content type comes from the client, so the bytes themselves are also checked
                // as an image.
                if (!IsImageStream(BaseUploadFile1.PostedFile.InputStream)) { RegisterMessageBox("您上传的文件不是有效的图片！"); return; }

                // Size is compared in bytes against the configured limit, and the same limit
                // appears in the message.
                if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }

                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";
                // SaveFileUseVirtualName returns the stored file name. The full image goes under
                // Ware, and its thumbnail path points to WareCut.
                ImageId = BaseUploadFile1.SaveFileUseVirtualName();


                //图片字段名
                phypath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + ImageId;
                cutpath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + ImageId;


            }



            // The database update and the watermarking run only when the query string carries
            // WareId.
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))//更新
            {
                //水印
                if (BaseCheckBox1.Checked == true)//重新打水印
                {
                    ImageWatermark = "1";
                    //这样修改就成了有没有重新附件，重新打水印    
                    if (Label1.Text != "1" && BaseLabel2.Text.Trim() != "" && ImageId == "")//没有加了水印,但是上传的图片没有改变
                    {
                        phypath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\" + BaseLabel2.Text.Trim();
                        cutpath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\WareCut\\" + BaseLabel2.Text.Trim();
                        //打水印
                        ImageWater(phypath);
                        //打小图
                        FrontPage.GetThumbnail(phypath, cutpath, 100, 100, 1);

                    }

                    else if (ImageId != "")//有附件,新添加附件
                    {
                        ImageWater(phypath);
                        FrontPage.GetThumbnail(phypath, cutpath, 100, 100, 1);

                    }
                }

                // With no new upload, the stored image name from BaseLabel2 is kept, so the record
                // does not lose its picture.
                if (ImageId == "")

                {
                    ImageId = BaseLabel2.Text.Trim().ToString();
                }
                string Idstring = Request.QueryString["WareId"].ToString();
                // Each inner array is a parameter name and its value for the procedure. WareStyle
                // is fixed to "加工", SmallId and MyClassId to "0", and the proxy fields and
                // SendPeriod to empty strings.
                string[][] strsa ={
new string []{"WareId",Idstring},
new string []{"WareType",BaseRadioButtonGroup1.ControlText .ToString()},
new string []{"WareTitle",BaseTextBox1.Text .Trim() },
 new string []{"WareKey",BaseTextBox2.Text .Trim() },
 new string []{"WareStyle","加工"},
 new string []{"BigId",BaseListBox1.SelectedItem .Value .ToString()},
 new string []{"MediumId",BaseListBox2.SelectedItem .Value .ToString(),},
 new string []{"SmallId","0" },
 new string []{"Brand",BaseTextBox15.Text .Trim ()},
 new string []{"Model",BaseTextBox16.Text .Trim ()},
 new string []{"Content",FCKeditor1.Value},
 new string []{"ImageName1",ImageId.ToString ()},
 new string []{"ImageWatermark",ImageWatermark},
 new string []{"Units",BaseTextBox3.Text .Trim ()},
 new string []{"Price",BaseTextBox4.Text.Trim() },
 new string []{"SmallOrderNum",BaseTextBox5.Text .Trim ()},
 new string []{"GoodsTotal",BaseTextBox6 .Text .Trim ()},
 new string []{"EndDate",EndDate},
 new string []{"UserPeriod",BaseRadioButtonGroup2 .ControlText .ToString()  },
 new string []{"ProxyBaseMoney","" },
 new string []{"ProxyMustMoney",""},
 new string []{"ProxyJoinMoney","" },
 new string []{"BuyNum",BaseTextBox7 .Text .Trim ()},
 new string []{"BuyPacking",BaseTextBox8 .Text .Trim()},
 new string []{"BuyPriceRemark",BaseTextBox9 .Text .Trim ()},
 new string []{"BuySpecification",BaseTextBox10 .Text.Trim() },
 new string []{"MyClassId","0"},
 new string []{"SendPeriod",""},
 new string []{"ShortContent",ShortContent  }
};

                // ExecuteProcedure returning -1 is treated as failure, and any other value as
                // success.
                int  i = ExecuteProcedure("dbo.PririVik_Ware_Update", strsa);
                if (i != -1)
                {
                    // On success the browser shows an alert and then closes this window.
                    ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                    
                }
                else
                {
                    RegisterMessageBox("修改失败请重新提交");
                }


            }

        }

        /// <summary>
        /// Fills a list with the children of class upId, ordered by id. Items are cleared first so
        /// postback rebinding does not stack duplicates.
        /// </summary>
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {
            string strSQL = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
                       
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSQL, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null)
            {
                dv.Dispose();
            }


            }

    }
}
