/*
 * Lets a logged-in member view and save a single company proof record in HR_CompanyProof, keyed by
 * the session's FrontUserId. Page_Load wires client-side validation on every request. On the first
 * load it fills SystemPanel1 through SelectData and points Image1 at the stored image or a
 * placeholder. SaveButton1_Click rejects input that PromiteSql flags and validates and stores an
 * optional uploaded image. It then updates the user's existing row or inserts a first one,
 * crediting AddProof cents to HR_CompanyUser, and calls SelectData again so the panel shows what
 * was stored.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using System.Configuration;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Member
{
	/// <summary>
	/// 添加保证金页面类
	/// </summary>

	public class Add_CompanyProof : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox11;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox14;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
		protected JalneMex.Web.UI.WebControls.EzUploadFile.BaseUploadFile BaseUploadFile1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image Image1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected System.Web.UI.WebControls.TextBox TextBox1;

		/// <summary>
		/// The Ajax registration, the onclick handler, the check script and the image-type text are
		/// set on every request, postbacks included; only the first GET queries and binds the
		/// record.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//会自动注册AjaxMange
			Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
			// Returning SaveCheck's result lets the client script cancel the postback when it
			// returns false.
			SaveButton1.Attributes["onclick"]="javascript:return SaveCheck();";
			this.RegisterCheckScript(SystemPanel1,"Add_Proof","../Js/CheckFunction.js");

			// 获取图片格式
			TextBox1.Text =  SystemControls.SystemService.Instance.GetUploadImageType();

			if (!this.Page.IsPostBack)
			{
				int rightResult=this.RightCheck("Credit","HR_CompanyProof");
				SelectData();

				// Read only after SelectData has retrieved the row; an empty or whitespace value
				// shows the placeholder image instead of a stored file.
				if(BaseLabel11.Text.Trim()!="")
				{
					Image1.ImageUrl="/UploadFiles/CompanyImages/"+BaseLabel11.Text.Trim();
				}
				else
				{
					Image1.ImageUrl="/Images/nopic3.gif";
				}
				// UserId is the key, matching the UserId filter that SelectData and the save
				// handler use, so each user maps to one row.
				SystemPanel1.CreatePrimaryKeys(new string[] { "UserId" });
			}


		}

		/// <summary>
		/// Runs the checks in a fixed order and stops at the first failure with a message box:
		/// sensitive input, then image content type, extension and size. Only then is the file
		/// saved and the database written.
		/// </summary>
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			//防止敏感字符

            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1) == true)
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
			// Stays empty when no file is posted; the insert branch stores it as ImageName, while
			// the update branch leaves ImageName as it was.
			string fileName=string.Empty;
			//验证上传图片
			if(BaseUploadFile1.PostedFile.FileName.Trim()!="")
			{
				// ImageIllegal returns "0" for an accepted content type; any other return value is
				// itself the message shown to the user.
				string tmpResult = ImageIllegal(BaseUploadFile1.PostedFile.ContentType.ToString());
				if(tmpResult != "0")
				{
					RegisterMessageBox(tmpResult);
					return;
				}
				if(!IsImageExtension(BaseUploadFile1.PostedFile.FileName))
				{
					RegisterMessageBox("您上传的文件不是图片格式，请重新选择！");
					return;
				}
				// The size is compared in bytes, so with a limit of 204800 a 300000-byte file is
				// rejected and nothing is saved.
				if(BaseUploadFile1.PostedFile.ContentLength>SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize())
				{
					RegisterMessageBox("您上传的图片超过规定大小，只允许上传不超过"+SystemControls.SqlHelper.CommonService.Instance.GetUploadImageSize()+"字节大小的图片！");
					return;
				}
				// FilePath must be set before SaveFileUseVirtualName so the file lands under
				// CompanyImages; the returned name is what Page_Load later prefixes with
				// /UploadFiles/CompanyImages/.
				BaseUploadFile1.FilePath = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"/UploadFiles\\CompanyImages\\";
				fileName=BaseUploadFile1.SaveFileUseVirtualName();
			}

			//同步公司信息插入数据业务
			DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyProof where UserId="+Session["FrontUserId"].ToString(),"HR_CompanyProof");
			//插入数据保证当前用户只有一条数据
			if(dv.Count>0)
			{
				// The new row carries the panel's current values and the old row carries those
				// originally retrieved; UpdateDataNoCheck receives both.
				System.Data.DataRow drNew=JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
				System.Data.DataRow drOld=JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);
				// ImageName is overwritten only when a new file was uploaded, so saving without a
				// file keeps the stored image.
				if(BaseUploadFile1.PostedFile.FileName.Trim()!="")
				{
					drNew["ImageName"]=fileName;
				}
				this.SystemPanel1.UpdateDataNoCheck(drNew,drOld);
				this.RegisterMessageBox("修改成功");
				SelectData();
			}
			else
			{
				//插入新的基本信息时候带有新的编码
				System.Data.DataRow newdt = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
				// UserId comes from the session rather than the form, tying the inserted row to
				// the logged-in user.
				newdt["UserId"]=Session["FrontUserId"].ToString();
				newdt["ImageName"]=fileName;
				this.SystemPanel1.SaveDataNoMaxNo(newdt);
				// Runs only on the insert branch, so the AddProof award is credited when the
				// user's first proof row is created; a null AccountCent counts as 0, so null plus
				// an AddProof of 5 gives 5.
				DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddProof,0) from HR_AddCents) where UserId="+Session["FrontUserId"].ToString());
				this.RegisterMessageBox("添加成功");
				SelectData();
			}
			if(dv!=null) dv.Dispose();
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		private void SelectData()
		{
			// When the user has no row yet, the panel is left unbound and its controls keep their
			// current values.
			DataView dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyProof where UserId="+Session["FrontUserId"].ToString(),"HR_CompanyProof");
			if(dv.Count>0)
			{
				SystemPanel1.Dt=dv.Table;
				SystemPanel1.Retrieve();
			}
			if(dv!=null) dv.Dispose();
		}
	}
}
