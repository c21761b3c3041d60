/*
 * Edits the watermark image setting held in HR_BaseInfor. GridDataBind fills the panel and sets
 * the preview image from ImageWaterUrl in the first row, or falls back to a placeholder. Page_Load
 * passes the URL path to the inherited rights check and requires a session user id. It refreshes
 * the list of allowed upload types on every request and binds only on the first one. Save
 * validates an optional upload by content type, image check and size, and saves the file under the
 * configured attachment path. It then records the generated name in ImageWaterUrl, applies the
 * update and rebinds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzTextBox;

using SystemControls;
using PelviLin.PririVik_Base;


namespace PelviLin.admin.system_setting
{
	/// <summary>
	/// ImageWater_Setting 的摘要说明。
	/// </summary>
	public class ImageWater_Setting : AdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList4;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList5;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Image Image1;

		public void GridDataBind()
		{
			DataView dv=new DataView();
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_BaseInfor","HR_BaseInfor");
			this.SystemPanel1.Dt=dv.Table;
			this.SystemPanel1.Retrieve();
			// dv[0] expects at least one row; if the table is empty, this indexing throws.
			if (dv[0]["ImageWaterUrl"].ToString()!="")
			{
				// Only the stored file name is kept in the column, so the preview URL is built by
				// prefixing /Images/.
				this.Image1.ImageUrl="/Images/" + dv[0]["ImageWaterUrl"].ToString();
			}
			else
			{
				this.Image1.ImageUrl="/Images/nopic3.gif";				
			}
			if(dv != null)
				dv.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// GetLeftPart(UriPartial.Path) drops the query, so .../image_water_setting.aspx?x=1 is
			// checked as .../image_water_setting.aspx.
			if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
			{
				Response.Redirect("/Error/Error.aspx?ErrorId=1");
			}
			if(this.Session["SysUserId"]==null || this.Session["SysUserId"].ToString() =="")
			{
				Response.Redirect("../Login.aspx");
				return;
			}
			else
			{
				// This is assigned on every request, postbacks included, so it always reflects the
				// current setting from SystemService.
				this.TextBox1.Text = SystemService.Instance.GetUploadImageType();
				if (this.Page.IsPostBack == false)
				{
					this.SystemPanel1.CreatePrimaryKeys("Id");
					this.GridDataBind();
				}
			}
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			string strNewFileName = "";
			
			DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
			DataRow drOld=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);


			// An empty file name means no file was chosen, so ImageWaterUrl keeps whatever value
			// the panel already holds.
			if (this.BaseUploadFile1.PostedFile.FileName.Trim()!="")
			{
				//---取文件Content,并进行非法字符的处理---
				string imageContentType = ImageIllegal(this.BaseUploadFile1.PostedFile.ContentType.ToString());
				// ImageIllegal returns "0" for an accepted content type. Any other result is shown
				// to the user as the error message and the save stops.
				if(!imageContentType.Equals("0"))
				{
					RegisterMessageBox(imageContentType);
					return;
				}
				// This second check inspects the posted file itself, because the declared content
				// type alone is not relied on.
				if(!IsRealImage(this.BaseUploadFile1.PostedFile))
				{
					RegisterMessageBox("您上传的文件不是有效的图片！");
					return;
				}
				
				//---上传文件大小判断---
				if (this.BaseUploadFile1.PostedFile.ContentLength > SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过"+SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize()+"字节大小的图片！");
					return;
				}
				
				//---设置上传文件保存路径---
				this.BaseUploadFile1.FilePath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/Images\\";
				// The generated name, not the uploaded name, goes into the row, and GridDataBind
				// later prefixes it with /Images/.
				strNewFileName = this.BaseUploadFile1.SaveFileUseVirtualName();
				dr["ImageWaterUrl"]=strNewFileName;
			}
			string strUpdateAttachSql=JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr,drOld);
			// The UPDATE built from dr and drOld is executed directly and carries the new
			// ImageWaterUrl when a file was saved.
			Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strUpdateAttachSql);
			
			
			string sql=JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr,drOld);

			this.SystemPanel1.UpdateDataNoCheck(dr,drOld);
			// Rebinding reloads the row, so the preview image shows the newly stored file.
			this.GridDataBind();
			RegisterMessageBox("提交成功");
		}
	}
}
