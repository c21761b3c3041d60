/*
 * Lets an administrator maintain the rows of HR_OnlinePayPlat through a grid and the editing panel
 * SystemPanel1. The ManageR grid command loads one row into the panel, and DeleteR removes a row.
 * The save button updates the loaded row when BaseLabel1 has text and inserts a new row when it is
 * empty. Every handler that changes data finishes with GridDataBind, so the grid always shows the
 * table as it now stands.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.system_setting
{
    /// <summary>
    /// Manage_OnlinePay 的摘要说明。
    /// </summary>
    public class Manage_OnlinePay : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Its text decides the save path in SaveButton1_Click: non-empty means update, empty means
        /// insert.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        #region Web 窗体设计器生成的代码

        #endregion

        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 0 of the clicked row must hold the numeric PlatId, or int.Parse throws before
            // any command runs.
            int myId = int.Parse(e.Item.Cells[0].Text);
            string strInsert = "";
            // The two command checks are independent; any other command name skips both and only
            // rebinds the grid.
            if (e.CommandName.ToString() == "ManageR")
            {
                SystemPanel1.Visible = true;
                strInsert = "select * from HR_OnlinePayPlat where PlatId=" + myId.ToString();
                System.Data.DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strInsert, "HR_OnlinePayPlat");
                // The panel needs its data table set first; Retrieve then fills the panel's
                // controls from the single matching row.
                this.SystemPanel1.Dt = dv.Table;
                this.SystemPanel1.Retrieve();
            }

            if (e.CommandName.ToString() == "DeleteR")
            {
                strInsert = "Delete from  HR_OnlinePayPlat  where PlatId=" + myId.ToString();
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strInsert);
            }
            // The grid is rebound after every command, so a deleted row disappears at once.
            GridDataBind();
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind();
        }

        private void GridDataBind()
        {
            // Loads the whole table with no filter or order; paging is left to the grid's
            // PageNavigate event.
            string strSelect = "select * from HR_OnlinePayPlat";
            System.Data.DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSelect, "HR_OnlinePayPlat");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
        }

        protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Only hides the editor, and anything typed into it is not saved.
            SystemPanel1.Visible = false;
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A result of 0 means no access. GetLeftPart(Path) drops the query string, so
            // "…/Manage_OnlinePay.aspx?a=1" is checked as "…/Manage_OnlinePay.aspx".
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            //在此处放置用户代码以初始化页面

            if (!Page.IsPostBack)
            {
                // Runs on the first request only, before any row is retrieved or saved, and names
                // PlatId as the panel's key column.
                SystemPanel1.CreatePrimaryKeys("PlatId");
                GridDataBind();
            }
        }


        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            if (BaseLabel1.Text != "")
            {
                // Both rows come from the panel; UpdateDataNoCheck uses the old row to find the
                // record and the new row for the values to write.
                System.Data.DataRow drNew = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                System.Data.DataRow drOld = JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);

                SystemPanel1.UpdateDataNoCheck(drNew, drOld);
                RegisterMessageBox("修改成功");
            }
            else
            {
                //1.获得一行新数据（所有的Panel列数据的新数据）
                System.Data.DataRow drNew = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);

                // The new key is the current maximum plus one; with a highest PlatId of 7 the new
                // row gets 8.
                int maxNo = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("PlatId", SystemPanel1.TableName) + 1;
                //自动生成主键列数据，如果主键列是需要手动生成，这行代码不需要
                drNew["PlatId"] = maxNo;
                SystemPanel1.SaveDataUseMaxNo(drNew, "PlatId");
                this.SystemPanel1.Reset();
                RegisterMessageBox("提交成功");
            }
            GridDataBind();
        }
    }
}
