/*
 * Manages the logged-in member's company picture: it shows the stored image, replaces it with a
 * checked upload, or deletes it. All three handlers look up the row in HR_CompanyInfor by the
 * session's FrontUserId and use the CompanyImageName column. The file itself sits in the
 * UploadFiles\Company folder under the PhysicalAttachPath app setting. Page_Load runs on every
 * request, postbacks included, before the click handlers run, so a handler's ImageUrl replaces the
 * one set on load.
 */
namespace PelviLin.Member
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Quatalin.SystemManage.Controls;
	using Quatalin.SystemManage.SqlHelper;
	using JalneMex.Web.UI.WebControls.EzUploadFile;
	using System.IO;
	
	/// <summary>
	///		Company_Show 的摘要说明。
	/// </summary>
	public class Company_Show : PelviLin.PririVik_Base.MemberPage
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{
			DataView dv;
			string FileName;
			// Only the first row is used, and an empty name counts as no picture.
			dv=DataSqlHelper.Instance.ExecuteDataView("select CompanyImageName from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");
			if(dv.Count>0)
			{
				FileName=MyConvert.Instance.ToString(dv[0][0]);
				if(FileName !="")
				{
					// The file is removed from disk before the column is cleared, and the
					// placeholder then replaces the old picture for this response.
					File.Delete(System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\Company\\"+FileName);
					FileName="update HR_CompanyInfor set CompanyImageName='' where userId="+Session["FrontUserId"].ToString();
					DataSqlHelper.Instance.ExecuteNonQuery(FileName);
					Image1.ImageUrl="../images/nopic3.gif";
				} 
			}
			if (dv!=null)
			{
				dv.Dispose();
			}   
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			DataView dv;
			string FileName;
			dv=DataSqlHelper.Instance.ExecuteDataView("select CompanyImageName from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");
			if(dv.Count>0)
			{
				FileName=MyConvert.Instance.ToString(dv[0][0]);
				if(FileName !="")
				{
					// Without a stored name, Image1 keeps the ImageUrl set in its markup.
					Image1.ImageUrl="/UploadFiles\\Company\\"+FileName;
				} 
			}
			// Shows the allowed image types so the member can see them before uploading.
			TextBox1.Text=SystemControls.SystemService.Instance.GetUploadImageType();
			if (dv!=null)
			{
				dv.Dispose();
			}   
		}
		protected void SaveButton2_Click(object sender, System.EventArgs e)
		{
			
			//得到文件路径和文件名
			if(BaseUploadFile1.PostedFile.FileName.Trim() !="")
			{
				string str;
				string strSql;
				// A result of "0" means the content type passed; any other string is the message
				// shown to the user.
				str=ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
				if(str!="0")
				{
					RegisterMessageBox(str);
					return;
				}
				//判断上传的文件内容是否为图片
				if(!IsImageStream(BaseUploadFile1.PostedFile.InputStream))
				{
					RegisterMessageBox("您上传的文件不是有效的图片！");
					return;
				}
				//判断上传的文件大小是否符合要求
				if(BaseUploadFile1.PostedFile.ContentLength>SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过"+ SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize().ToString()       +"字节大小的图片！");
					return;
				}
				//保存在本地常规数据库
				string strFileName=String.Empty;
				//保存实际文件的物理路径，如c:/inetpub/wwwroot/webproject1/upfiless/8951.jpg
				BaseUploadFile1.FilePath=System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+@"\UploadFiles\Company\";
				// The returned generated name, not the client's file name, is what gets stored and
				// later used to build both the URL and the delete path.
				strFileName=BaseUploadFile1.SaveFileUseVirtualName();
				strSql="update HR_CompanyInfor set CompanyImageName='"+strFileName+"' where userId="+Session["FrontUserId"].ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(strSql);
				Image1.ImageUrl="/UploadFiles\\Company\\"+strFileName;
			}
	
		}


 

	}
}
