/*
 * Admin page that shows the HR_AddCents table in an editable panel and saves changes made there.
 * Page_Load checks the user's rights for this URL and loads the grid once. The save handler writes
 * the panel's row back, then reloads the table so the grid reflects what was stored.
 */
using System;

using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.admin.system_setting
{
    public class Cents_Setting : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        #region 行数据绑定
        /// <summary>
        /// Reads every row of HR_AddCents into the panel and has the panel display it.
        /// </summary>
        public void GridDataBind(string condition)
        {
        
            System.Data.DataView dataView = new System.Data.DataView();
            string strSqlCmd = "";
            
            strSqlCmd = "select * from HR_AddCents";


            dataView = DataSqlHelper.Instance.ExecuteDataView(strSqlCmd,"HR_AddCents");

            // The panel keeps the view's table, so Retrieve runs after the table is assigned.
            this.SystemPanel1.Dt = dataView.Table;
            this.SystemPanel1.Retrieve();

            if(dataView != null)
            {
                dataView.Dispose();
            }
        
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // A result of 0 from the rights check sends the user to the error page with ErrorId=1.
            if(CheckRights(this.Session["SysUserId"].ToString() , this.Request.Url.ToString())==0)
            {
                this.Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

            // The grid is filled only on the first request; postbacks rely
            // on the panel's kept state.
            if(this.Page.IsPostBack==false)
            {
                // Id is set as the panel's key before the first bind, ahead of any update through
                // the panel.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });

            
                GridDataBind(FindCondition);
            }
        }
		

        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            // Both rows are built the same way from the panel. They are then passed to the update
            // as the new and old versions.
            System.Data.DataRow newDr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
            System.Data.DataRow oldDr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);

            string sql = JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(newDr,oldDr);

            this.SystemPanel1.UpdateDataNoCheck(newDr,oldDr);

            // Rebinding reloads the table from the database before the success message is shown.
            GridDataBind(FindCondition);
            RegisterMessageBox("提交成功");
        }
    }
}
