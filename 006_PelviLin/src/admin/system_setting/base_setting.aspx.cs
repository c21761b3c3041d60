/*
 * Shows the single-table HR_BaseInfor settings in a panel and writes the user's edits back to it.
 * Page_Load first requires a session user id. It then calls CheckRights, which looks for a row in
 * HR_SysAddRight for that user and the requested page name, and sends users without a match to the
 * error page. On the first request the panel's key is set to Id and the grid is bound. On save the
 * panel's values become a row pair that is passed to UpdateDataNoCheck, and the grid is bound
 * again.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;

using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzPanel;

using System.Web.UI;


namespace PelviLin.admin.system_setting
{
	/// <summary>
	/// Base_Setting 的摘要说明。
	/// </summary>
	public class Base_Setting : JalneMex.Web.UI.EzPage.BasePage
	{
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;

		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;

		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox5;
		protected int CheckRights(string UserId,string RequstUrl)
		{
			
			// GetUrlName keeps the query string, so a request for .../base_setting.aspx?a=1&b=2 is
			// looked up as "base_setting.aspx?a=1&b=2".
			string strFileName=GetUrlName(RequstUrl);
			string RightSql="";
		
			// Single quotes in the page name are doubled so the name stays inside the SQL string
			// literal.
			RightSql="select * from HR_SysAddRight where UserId="+UserId+" and  FileName='"+strFileName.Replace("'","''")+"'";
			
			DataView RightDv=new DataView();
			RightDv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(RightSql,"HR_SysAddRight");
			if(RightDv.Count>0)
				return 1;

			//判断对应的父页面是否具有权限

			string[] strarr=strFileName.Split('&');
			if(strarr.Length>0)
			{
				// The fallback uses the text before the first '&'. Tracing the example above gives
				// "base_setting.aspx?a=1", so a grant on the parent page also covers its variants.
				string strFather=strarr[0];
				RightSql="select * from HR_SysAddRight where UserId="+UserId+" and FileName='"+strFather.Replace("'","''")+"'";
				RightDv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(RightSql,"HR_SysAddRight");
				if(RightDv.Count>0)
					return 1;
				return 0;
			}
			return 0;
		}

		protected string GetUrlName(string url)
		{
			string[] arr=url.Split('/');
			// Split always returns at least one element, so a string with no '/' is returned
			// whole.
			return arr[arr.Length-1];
		}

		public void GridDataBind()
		{
			DataView dv=new DataView();
			string sql="";
			sql="select * from HR_BaseInfor";
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_BaseInfor");
			this.SystemPanel1.Dt=dv.Table;
			this.SystemPanel1.Retrieve();
			if(dv != null)
				dv.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Both null and empty user ids go to login before any rights query is built from the
			// id.
			if(this.Session["SysUserId"]==null || this.Session["SysUserId"].ToString() =="")
			{
				Response.Redirect("../Login.aspx");
				return;
			}

			if(this.CheckRights(this.Session["SysUserId"].ToString(),this.Request.Url.ToString())==0)
			{
				// Passing true ends the response, so no page code runs for a user without rights.
				Response.Redirect("/Error/Error.aspx?ErrorId=1",true);
				return;
			}

			// Binding only on the first request keeps a postback from overwriting the user's edits
			// with stored values before SaveButton1_Click reads them.
			if(Page.IsPostBack==false)
			{

				// The key column is set before binding, so the panel has Id available when it
				// builds and updates rows.
				this.SystemPanel1.CreatePrimaryKeys("Id");
				
				this.GridDataBind();
				
			}
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{

			// Both rows come from the same CreateNewDr call on the current panel, and
			// UpdateDataNoCheck receives them as a pair.
			DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
			DataRow drOld=JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);

			string sql=JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr,drOld);

			
			this.SystemPanel1.UpdateDataNoCheck(dr,drOld);
			// Rebinding reloads the table, so the panel shows what was stored.
			this.GridDataBind();
			RegisterMessageBox("提交成功");
		}
	}
}
