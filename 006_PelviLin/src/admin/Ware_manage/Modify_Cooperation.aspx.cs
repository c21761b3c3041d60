/*
 * Edits one cooperation-type record in HR_WareInfor, chosen by the WareId query-string key. On the
 * first request Page_Load fills the two-level class lists and loads the record into SystemPanel1,
 * the editor, the image preview and Label1. It also loads the owner's HR_CompanyInfor row into
 * SystemPanel3. On every postback Page_Load rebuilds the second-level list from the posted
 * top-level choice before SaveButton1_Click runs, so the save reads a list that matches what the
 * browser sent. The save checks and stores any uploaded image, may watermark it and make a
 * thumbnail, then calls the dbo.HRb2b_Ware_Update procedure.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Ajax;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper ;
using PelviLin;
using PelviLin.HRb2b_Base;
using PelviLin.HRb2b_Base.SystemAjax;
using JalneMex.Service;
namespace PelviLin.admin.Ware_manage
{
	/// <summary>
	/// Modify_Cooperation 的摘要说明。
	/// </summary>
	public class Modify_Cooperation : PelviLin.PririVik_Base.AdminPage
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
        /// Fills the given list with top-level classes (ParentID=0) ordered by WareClassId, showing
        /// Name and using WareClassId as the value; the list is cleared first so repeated calls do
        /// not duplicate items.
        /// </summary>
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            baselistbox.Items.Clear();
            DataView dv;
            string strSql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareClass");
            baselistbox.BindList (dv,"Name","WareClassId");
            if (dv != null)
            dv.Dispose();        
        }                
		protected void Page_Load(object sender, System.EventArgs e)
		{
            Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            base.RegisterCheckScript(SystemPanel1,"Add_Processing", "/Js/CheckFunction.js");
            // TextBox1 is refreshed on every request, postbacks included, with the allowed upload
            // image types from SystemService.
            TextBox1.Text = SystemService.Instance.GetUploadImageType(); //上传图片类型

            if (!Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys("WareId");

                OneClassBind(BaseListBox1);   
                DataView  dv= new DataView();   
                // Without a WareId key the page shows only the empty form with top-level classes;
                // int.Parse throws if the key holds a non-integer.
                if (ContactKey(Request.QueryString.AllKeys,"WareId"))
                { 
                 int id=int.Parse(Request.QueryString["WareId"].ToString());
                 dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where WareId="+id.ToString());
                 if (dv.Count>0)
                 {                     
                  SystemPanel1.Dt=dv.Table;
                  SystemPanel1.Retrieve();
                  FCKeditor1.Value=dv[0]["Content"].ToString();            
                  // Label1 keeps the stored ImageWatermark value across postbacks so the save can
                  // tell whether the record was last stored with the flag set to "1".
                  Label1.Text =dv[0]["ImageWatermark"].ToString();
                  // The second-level list must be bound from BigId before its SelectedValue is
                  // set, otherwise MediumID would match no item.
                  TwoClassBind(BaseListBox2,int.Parse(dv[0]["BigId"].ToString()));

                   BaseListBox1.SelectItemFromValue( dv[0]["BigID"].ToString());
                 BaseListBox2.SelectedValue =dv[0]["MediumID"].ToString();  

                  // An empty ImageName1 means no stored image, so a placeholder picture is shown
                  // instead.
                  if (dv[0]["ImageName1"].ToString() != "")
                  {
                      Image1.ImageUrl = "/UploadFiles/Ware/" + dv[0]["ImageName1"].ToString();
                  }
                  else
                  {
                      Image1.ImageUrl = "/Images/nopic3.gif";
                  }
                 }
                 // GetClass1 rebuilds BaseListBox2 in the browser when the top-level choice
                 // changes, which is why the postback branch reads the posted value directly.
                 BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                
                 // dv still holds the ware row here; its UserId picks the company row, and dv is
                 // then replaced by the company view, which is the one disposed below.
                 if (dv.Count > 0)
                 {
                 string strUserId = dv[0]["UserId"].ToString();
                 dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + strUserId, "HR_CompanyInfor");
                 SystemPanel3.Dt = dv.Table;
                 SystemPanel3.Retrieve();
                 }
                 if (dv != null)
                 dv.Dispose() ;
               }
            }
            else
            {
                int selectid;
                
                // Reads the raw posted value because the list's items are rebuilt on the client by
                // GetClass1; a non-numeric value throws here.
                string postedId = Request.Form["BaseListBox2"];
                bool hasSelect = !string.IsNullOrEmpty(postedId);
                selectid = hasSelect ? int.Parse(postedId) : 0;
                
                // Rebinding here, before event handlers run, makes BaseListBox2 hold the children
                // of the posted top-level class, so SaveButton1_Click reads a valid SelectedItem.
                // For example a posted top-level 3 and second-level 17 rebind the children of 3
                // and reselect 17.
                TwoClassBind(BaseListBox2, int.Parse(BaseListBox1.SelectedItem.Value.Trim()));

                if (hasSelect)
                    BaseListBox2.SelectItemFromValue(selectid.ToString()); 
            }
            
            
		}

        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            string strFile="";
            string strPath = "";
            string imagepath = "";
            string  strcut="";
            string strdate="";
            string[][] parameters;

            // The checked expiry option sets EndDate to today plus 10, 20, 30, 90 or 180 days; the
            // checks run in order so a later checked option wins, and with none checked EndDate is
            // sent as an empty string. For example option 6 checked gives today plus 30 days.
            if (BaseRadioButton4.Checked) strdate = DateTime.Today.AddDays(10).ToString();
            if (BaseRadioButton5.Checked) strdate = DateTime.Today.AddDays(20).ToString();
            if (BaseRadioButton6.Checked) strdate = DateTime.Today.AddDays(30).ToString();
            if (BaseRadioButton7.Checked) strdate = DateTime.Today.AddDays(90).ToString();
            if (BaseRadioButton8.Checked) strdate = DateTime.Today.AddDays(180).ToString();

            string imageillegal = "";
            if (BaseUploadFile1.PostedFile.FileName.Trim() != "")
            {
                //检验图片类型
                imageillegal = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
                // ImageIllegal must return "0" for the type to pass; then the stream must pass
                // IsImageStream and ContentLength must not exceed GetUploadImageSize. Any failure
                // shows a message and returns before anything is saved.
                if (imageillegal != "0")
                {
                    RegisterMessageBox (imageillegal);
                    return;
                }
                if (!IsImageStream(BaseUploadFile1.PostedFile.InputStream)) { RegisterMessageBox ("您上传的文件不是有效的图片！"); return; }
                if (BaseUploadFile1.PostedFile.ContentLength > CommonService.Instance.GetUploadImageSize())
                {
                    RegisterMessageBox ("您上传的图片超过规定大小，只允许上传不超过" + CommonService.Instance.GetUploadImageSize().ToString() + "字节大小的图片！");
                    return;
                }

                // The file is saved under PhysicalAttachPath with a generated name returned in
                // strFile; strPath is the full-size copy and imagepath the thumbnail target in the
                // WareCut folder.
                BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + "/UploadFiles\\Ware\\";
                strFile = BaseUploadFile1.SaveFileUseVirtualName();   
	              strPath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\Ware\\"+strFile;
                 
	              imagepath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\WareCut\\"+strFile;
             }

            // The database update runs only when the query string carries WareId, and the record
            // id is taken from the query string, not from the form.
            if (ContactKey(Request.QueryString.AllKeys, "WareId"))
            {   
	            // Imagewater is the ImageWatermark value written back: "1" when BaseCheckBox1 is
	            // checked, "0" otherwise, whether or not any image was processed.
	            string Imagewater = "0";
            	
	            if(BaseCheckBox1.Checked)
	            {
                Imagewater = "1";
		            // This branch takes BaseLabel2 as the current stored file name and rebuilds
		            // strPath and imagepath from it; it is taken only when no new file was
		            // uploaded.
		            if(strFile=="" && Label1.Text!="1" && BaseLabel2.Text.Trim()!="")
		            {                 
		              strPath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\Ware\\"+BaseLabel2.Text.Trim();
		              imagepath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\WareCut\\"+BaseLabel2.Text.Trim();
				          ImageWater(strPath); 
				          PelviLin.PririVik_Base.FrontPage.GetThumbnail(strPath, imagepath, 100, 100, 1);	
            			
		             }
		            else if(strFile!="")
		            {
			              // A newly uploaded file is watermarked and passed to GetThumbnail with
			              // 100 and 100 whenever the box is checked, using the paths built after
			              // the upload.
			              ImageWater(strPath);  
				          PelviLin.PririVik_Base.FrontPage.GetThumbnail(strPath, imagepath, 100, 100, 1);	
		            }   
            				
	            }
                // With no new upload the stored file name in BaseLabel2 is kept, so a save without
                // a file does not clear ImageName1.
                if (strFile==""){strFile=BaseLabel2.Text.Trim().ToString();}
                string id = Request.QueryString["WareId"].ToString();
                // Each inner array is a parameter name and value pair for the procedure; fixed
                // values fill fields this page does not edit, and ShortContent is the editor HTML
                // passed through NoHTML and then GetSubString with a length of 50.
                parameters = new string[][]
                {
                    new string[] { "WareId",id },
                    new string[] { "WareType", "合作" },
                    new string[] { "WareTitle", BaseTextBox1.Text.Trim() },
                    new string[] { "WareKey", BaseTextBox2.Text.Trim() },					
                    new string[] { "WareStyle", "合作" },		
                    new string[] { "BigId", BaseListBox1.SelectedItem.Value.ToString() },
                    new string[] { "MediumId", BaseListBox2.SelectedItem.Value.ToString() },
                    new string[] { "SmallId", "0" },
                    new string[] { "Brand", "" },
                    new string[] { "Model", "" },
                    new string[] { "Content", FCKeditor1.Value },                    					
                    new string[] { "ImageName1", strFile },
                    new string[] { "ImageWatermark", Imagewater },
                    new string[] { "Units", "" },
                    new string[] { "Price", "价格面议" },                 					
                    new string[] { "SmallOrderNum", "" },
                    new string[] { "GoodsTotal", "" },
                    new string[] { "EndDate", strdate },
                    new string[] { "UserPeriod",BaseRadioButtonGroup2.ControlText.ToString()},
                    new string[] { "ProxyBaseMoney", "" },
                    new string[] { "ProxyMustMoney", "" },
                    new string[] { "ProxyJoinMoney", "" },
                    new string[] { "BuyNum", "" },
                    new string[] { "BuyPacking", "" },
                    new string[] { "BuyPriceRemark", "" },
                    new string[] { "BuySpecification", "" },
                    new string[] { "MyClassId", "0" },
                    new string[] { "SendPeriod", "" },
                    new string[] { "ShortContent", CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(FCKeditor1.Value),50) }
                };
                    
                 // A result of -1 from ExecuteProcedure is treated as failure; any other result
                 // shows an alert and closes the window.
                 if (ExecuteProcedure("dbo.HRb2b_Ware_Update", parameters) != -1)
                     Page.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                else
                     RegisterMessageBox ("修改失败请重新提交");
            }
        }

        /// <summary>
        /// Clears the given list and fills it with the children of class upId ordered by
        /// WareClassId, with Name as text and WareClassId as value; an upId with no children leaves
        /// the list empty.
        /// </summary>
        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {
            DataView dv;
            string strSql = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareClass");

            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name","WareClassId");

            if (dv != null)
                dv.Dispose();
        }
    }
}
