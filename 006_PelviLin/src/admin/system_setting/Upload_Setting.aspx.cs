/*
 * Lets an administrator view and edit the upload settings rows held in HR_UploadInfor. Page_Load
 * checks the user's rights on each request and, on first load, binds the table into SystemPanel1.
 * SaveButton1_Click screens the panel input, writes the panel's values back through the panel, and
 * rebinds so the saved values show.
 */
namespace PelviLin.admin.system_setting
{
	using System;
	using System.Data;
	using System.Web;

	public class Upload_Setting : PelviLin.PririVik_Base.AdminPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		/// <summary>
		/// Loads every HR_UploadInfor row into SystemPanel1 and has Retrieve fill the panel's bound
		/// controls from it.
		/// </summary>
		public void GridDataBind(string condition)
		{
			DataView Dv = new DataView();

			string sql="";
			sql="select * from HR_UploadInfor";
			
			Dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_UploadInfor");

			this.SystemPanel1.Dt = Dv.Table;

			this.SystemPanel1.Retrieve();
			
			if(Dv != null )
			{
				Dv.Dispose();
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			/**权限检查***********************/
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

			if(!Page.IsPostBack)
			{
				this.SystemPanel1.CreatePrimaryKeys(new string[]{"Id"});

				GridDataBind(FindCondition);
		
			}
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
            //检查是否信息涉及安全问题
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }

            DataRow dr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
            DataRow oldDr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);

            string sql = JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr, oldDr);

            //通过面板完成数据的更新
            SystemPanel1.UpdateDataNoCheck(dr, oldDr);
            // Rebinding after the update reloads the table, so the panel shows what is now stored.
            GridDataBind(FindCondition);
            this.RegisterMessageBox("提交成功");
		}
	}
}
