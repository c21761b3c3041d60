/*
 * Shows the HR_BeforeRight table in a settings panel and saves edits to it. Page_Load passes the
 * full request URL to the inherited rights check and redirects on failure. On the first request it
 * sets Id as the key and binds the grid. Save builds a row pair from the panel, applies it through
 * UpdateDataNoCheck and rebinds.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzPanel;
using JalneMex.Web.UI.WebControls;

namespace PelviLin.admin.system_setting
{
	/// <summary>
	/// BeforeRight_Setting 的摘要说明。
	/// </summary>
	public class BeforeRight_Setting : AdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList5;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		public void GridDataBind(string condition)
		{
			DataView dv=new DataView();
			string sql="";
			sql="select * from HR_BeforeRight";

			// Every row of HR_BeforeRight is loaded; the same query runs whatever the condition
			// argument holds.
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_BeforeRight");
			this.SystemPanel1.Dt=dv.Table;
			this.SystemPanel1.Retrieve();
			if(dv != null)
				dv.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{			
			// The full URL, query string included, is what the inherited CheckRights receives.
			if(this.CheckRights(this.Session["SysUserId"].ToString(),this.Request.Url.ToString())==0)
			{
				Response.Redirect("/Error/Error.aspx?ErrorId=1",true);
				return;
			}

			// Binding only on first load keeps postback edits in the panel for the save handler to
			// read.
			if(Page.IsPostBack==false) 
			{
				this.SystemPanel1.CreatePrimaryKeys("Id");
				
				this.GridDataBind(this.FindCondition);
				
			}
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			string sql;
			// dr and oldDr are both built from the panel's current values and are handed to
			// UpdateDataNoCheck together.
			DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
			DataRow oldDr=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);

			sql=JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr,oldDr);
					
			this.SystemPanel1.UpdateDataNoCheck(dr,oldDr);
			// Rebinding after the update shows the stored values.
			this.GridDataBind(this.FindCondition);
			RegisterMessageBox("提交成功");
		}
	}
}
