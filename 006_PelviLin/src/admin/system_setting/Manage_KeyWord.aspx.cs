/*
 * Shows every HR_KeyPrice row, sorted by ClassId, in an admin grid. The grid's "DeleteR" command
 * removes all rows that share the clicked row's ClassId. Any grid command or page change reloads
 * the full list, because this page keeps no filter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.system_setting
{
    public class Manage_KeyWord : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HyperLink HyperLink1;

        /// <summary>
        /// The ClassId is parsed from the first cell before the command name is checked, so any
        /// command on a row whose first cell is not a number throws.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            int i = int.Parse(e.Item.Cells[0].Text);
            string sql = "";
            int k = e.Item.ItemIndex;

            if (e.CommandName == "DeleteR")
            {

                // Deletes by ClassId, so every row with that ClassId goes, not only the one
                // clicked.
                sql = "Delete from  HR_KeyPrice  where ClassId=" + i.ToString() + "";

                DataSqlHelper.Instance.ExecuteNonQuery(sql); 
            }

            // Rebinds after every command, whether or not anything was deleted.
            GridDataBind();
        }

        /// <summary>
        /// 页面导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();
        }

        /// <summary>
        /// The view is disposed right after DataBind, because the grid keeps its own copy of the
        /// rendered values.
        /// </summary>
        private void GridDataBind()
        {
            string sql = "";
            sql = "select * from HR_KeyPrice order by ClassId";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_KeyPrice");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!this.IsPostBack)
            {
                this.GridDataBind();
            }
        }
    }
}
