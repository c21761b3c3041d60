/*
 * Shows, removes and replaces the current member's company logo. The file name is kept in
 * HR_CompanyInfor.LogoImageName, and the file sits in UploadFiles\Company under the
 * PhysicalAttachPath setting. Page_Load runs before either click handler, so a handler's image
 * change overrides the one Page_Load sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using SystemControls;
using SystemControls.SqlHelper;
using PelviLin.PririVik_Base;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzUploadFile;


namespace PelviLin.Member
{
	/// <summary>
	/// Company_Logo 的摘要说明。
	/// </summary>
	public class Company_Logo : MemberPage
	{
		protected BaseUploadFile BaseUploadFile1;
		
		protected HtmlForm form1;
		
		protected System.Web.UI.WebControls.Image Image1;
		
		protected LinkButton LinkButton1;
		
		protected SaveButton SaveButton2;
		
		protected TextBox TextBox1;

		/// <summary>
		/// Only a stored logo name leads to deleting the file, clearing the column and showing the
		/// placeholder. File.Delete does not throw for a missing file, so the column is still
		/// cleared.
		/// </summary>
		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{
			//删除当前的Logo
			//把Logo原来的名字保存，用来删除已经存在的图片
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView("select LogoImageName from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");
			if(dvn.Count>0)
			{
				string oldImageName=MyConvert.Instance.ToString(dvn[0][0]);
				//原图片名不为空的话，删除已经存在的图片
				if(oldImageName!="")
				{
					System.IO.File.Delete(	ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\Company\\"+oldImageName);//删除原来的图片	
					string strSql;
					strSql="update HR_CompanyInfor set LogoImageName='' where userId="+Session["FrontUserId"].ToString();
					DataSqlHelper.Instance.ExecuteNonQuery(strSql);
					Image1.ImageUrl="../images/nopic3.gif";
				}
			}
			if(dvn!=null){dvn.Dispose();}
		
		}

		/// <summary>
		/// This runs on every request, so the image and the allowed-type text in TextBox1 are set
		/// again after each postback.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView("select LogoImageName from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");
			if(dvn.Count>0)
			{
				string oldImageName=MyConvert.Instance.ToString(dvn[0][0]);
				if(oldImageName!="")
				{
					Image1.ImageUrl= "/UploadFiles\\Company\\"+oldImageName;
				}
			}
			TextBox1.Text=SystemService.Instance.GetUploadImageType();
			if(dvn!=null){dvn.Dispose();}
		}

		protected void SaveButton2_Click(object sender, System.EventArgs e)
		{
			// An empty file name means no file was chosen, and nothing happens.
			if(BaseUploadFile1.PostedFile.FileName.Trim()!="")
			{
				// ImageIllegal returns "0" to accept the content type, and otherwise the message
				// to show. The stream check and the size limit follow, and the file is saved only
				// after all three checks pass.
				string IfUpImage= ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
				if(IfUpImage!="0")
				{
					RegisterMessageBox(IfUpImage);
					return;
				}	

				if(!IsImageStream(BaseUploadFile1.PostedFile.InputStream))
				{
					RegisterMessageBox("您上传的文件不是有效的图片！");
					return;
				}

				if(BaseUploadFile1.PostedFile.ContentLength>CommonService.Instance.GetUploadImageSize())
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过"+CommonService.Instance.GetUploadImageSize()+"字节大小的图片！");
					return;
				}
				string SavedFileName=string.Empty;//保存的文件名
				string sql;
				BaseUploadFile1.FilePath=ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+ @"/UploadFiles\Company\"; //文件保存的物理路径
				// The returned name is the one the file was saved under; it is stored in
				// LogoImageName and used for the image URL.
				SavedFileName=BaseUploadFile1.SaveFileUseVirtualName(); //文件上传后的保存名

				//修改公司Logo的路径
				sql="update HR_CompanyInfor set LogoImageName='"+SavedFileName+"' where userId="+Session["FrontUserId"].ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
				Image1.ImageUrl= "/UploadFiles\\Company\\"+SavedFileName;
				
			}
			
		}
	}
}
