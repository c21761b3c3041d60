/*
 * Shows the HR_RegControl settings in an editable panel and saves the edited values back.
 * Page_Load checks rights and, on first load, sets Id as the key and loads the rows;
 * SaveButton1_Click writes the panel and then reloads it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.UI.WebControls.EzPanel;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls;
using PelviLin.PririVik_Base;

namespace PelviLin.admin.system_setting
{
    public partial class Reg_Ctrl : AdminPage
    {

        /// <summary>
        /// Loads every HR_RegControl row into the panel and shows it through Retrieve.
        /// </summary>
        public void GridDataBind(string condition)
        {
            DataView dv = new DataView();
            string sqlSelect = "";
            sqlSelect = "select * from HR_RegControl" ;
            dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect, "HR_RegControl");
            this.SystemPanel1.Dt = dv.Table;
            this.SystemPanel1.Retrieve();
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A zero rights result for the full URL sends the user to the error page.
            if (this.CheckRights(Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
            {
                this.Response.Redirect("/Error/Error.aspx?ErrorId=1");

            }
            if (!this.Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });
               
                GridDataBind(FindCondition);
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            DataRow dr = WebDataService.CreateNewDr(SystemPanel1);
            DataRow dr1 = WebDataService.CreateNewDr(SystemPanel1);
            string sql = JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr, dr1);
            // Both rows come from the panel's current values and are passed as the new and old
            // row.
            this.SystemPanel1.UpdateDataNoCheck(dr, dr1);
            // Reloads so the panel shows what was stored.
            GridDataBind(FindCondition);
            RegisterMessageBox("提交成功");
        }
    }
}
