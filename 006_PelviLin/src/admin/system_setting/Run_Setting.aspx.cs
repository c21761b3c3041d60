/*
 * Edits the HR_OperateInfor settings through the panel SystemPanel1, which holds the page's radio
 * button groups and text boxes. On the first request GridDataBind copies the table into the panel
 * and Retrieve fills the controls. Saving builds rows from the panel, writes them with
 * UpdateDataNoCheck and then reloads the panel. Access is checked against the full request URL,
 * query string included, before anything else runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;
using JalneMex.Web.Service;

namespace PelviLin.admin.system_setting
{
    /// <summary>
    /// Run_Setting 的摘要说明。
    /// </summary>
    public class Run_Setting : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton10;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton11;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton12;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton13;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton14;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton15;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton16;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton17;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton18;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton19;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton20;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton21;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton22;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton23;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton24;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup10;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup11;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup12;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup7;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup9;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        /// <summary>
        /// Reads every HR_OperateInfor row into the panel's data table and calls Retrieve, which
        /// pushes the values into the bound controls. The view is disposed only after Retrieve has
        /// used its table.
        /// </summary>
        public void GridDataBind(string condition)
        {
            System.Data.DataView dv = new System.Data.DataView();
            string strSelect = "";
            strSelect = "select * from HR_OperateInfor";
            dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSelect, "HR_OperateInfor");
            SystemPanel1.Dt = dv.Table;
            SystemPanel1.Retrieve();
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            //验证权限
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

            // The panel is loaded only on the first request. On a postback, Page_Load runs before
            // SaveButton1_Click, and reloading then would overwrite the values the user posted
            // before they could be saved.
            if (!Page.IsPostBack)
            {
                // The key column must be set before the first Retrieve and before any update that
                // matches rows by Id.
                SystemPanel1.CreatePrimaryKeys("Id");
                GridDataBind(FindCondition);
            }
        }

        #region Web 窗体设计器生成的代码

        #endregion

        /// <summary>
        /// Builds rows from the panel's current control values, writes them with UpdateDataNoCheck
        /// and reloads the panel from the table. The reload makes the page show what was actually
        /// stored.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRow newRow = WebDataService.CreateNewDr(SystemPanel1);
            System.Data.DataRow oldRow = WebDataService.CreateNewDr(SystemPanel1);

            string sql = CreateDataSql.MakeUpdateSql(newRow, oldRow);

            SystemPanel1.UpdateDataNoCheck(newRow, oldRow);
            // Reloading after the update shows the stored values rather than only the posted ones.
            GridDataBind(FindCondition);
            RegisterMessageBox("提交成功");
        }
    }
}
