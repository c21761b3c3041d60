/*
 * An admin settings page that shows and saves the rows of the HR_BackRight table through
 * SystemPanel1. On load it asks CheckRights about the session user and the request URL, and sends
 * the user to the error page when the answer is zero. On the first request it sets "Id" as the
 * panel's primary key and loads the table. Saving screens the panel input with PromiteSql, writes
 * the panel rows back, then reloads the table into the panel.
 */
using System;
using System.Data;
using JalneMex.Web.Service;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.system_setting
{
	/// <summary>
	/// BackRight_Setting 的摘要说明。
	/// </summary>
	public class BackRight_Setting : PelviLin.PririVik_Base.AdminPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected SaveButton SaveButton1;
		protected SystemPanel SystemPanel1;

	    #region GridDataBind
		/// <summary>
		/// Reads every row of HR_BackRight into a DataView and hands its Table to SystemPanel1
		/// before calling Retrieve.
		/// </summary>
		public void GridDataBind(string condition)
		{
			DataView dv1= new DataView();
			string sql="";
		   
			sql="select * from HR_BackRight";
          
			dv1=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_BackRight");
          
			this.SystemPanel1.Dt=dv1.Table;
			this.SystemPanel1.Retrieve();
			if(dv1!=null) dv1.Dispose();
			
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			//权限处理
			
			int RightFlag=this.CheckRights(this.Session["SysUserId"].ToString(),Request.Url.ToString());
			// A flag of zero redirects to the error page with ErrorId 1.
			if(RightFlag==0)
			{
				Response.Redirect("/Error/Error.aspx?ErrorId=1"); 
			}
			
			// Key setup and the first load run only on the initial request, not on postbacks.
			if(!this.Page.IsPostBack)
			{
				this.SystemPanel1.CreatePrimaryKeys(new string[]{"Id"});
				GridDataBind(FindCondition);			
			}

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion


		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
		
			// When PromiteSql returns true, a message is shown and nothing is saved.
			if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(this.SystemPanel1))
			{
				this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
				return ;
			}
			
			// Both rows are built from the same panel and go to UpdateDataNoCheck as the new row
			// and the old row.
			DataRow dm=WebDataService.CreateNewDr(this.SystemPanel1);
			DataRow dmOld=WebDataService.CreateNewDr(this.SystemPanel1);
			//用户表会员新增权限，编辑权限，删除权限，审核，锁定
			string newsql=CreateDataSql.MakeUpdateSql(dm,dmOld);
			this.SystemPanel1.UpdateDataNoCheck(dm,dmOld);
			// Reloads the table after saving so the panel shows the stored rows.
			GridDataBind(FindCondition);
			this.RegisterMessageBox("提交成功");
					
	
		}

	}
}
