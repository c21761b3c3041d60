/*
 * Lists the login records, newest first, in a paged grid and deletes the rows an admin ticks.
 * Paging and a finished delete both rebind through GridDataBind; the delete reads each ticked
 * row's Id from a label in that row and runs all deletes in one transaction.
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
using PelviLin.PririVik_Base;

namespace PelviLin.admin.system_tool
{
    public partial class Login_Record : AdminPage
    {
        /// <summary>
        /// Rebinds on each page change so the grid shows the requested page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind();
        }

        private void GridDataBind()
        {
            DataView dv = new DataView();
            string sqlSelect = "";
            sqlSelect = "select * from HR_SysLogin_record order by login_date desc";
            dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect,"HR_SysLogin_record");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }

        }


        protected void MoreDeleteEvent(object sender, System.EventArgs e)
        {

            int i = 0;
            string delete = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {

                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox c = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (c.Checked == true)
                    {
                        Label l = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");

                        // The Id comes from Label1's text, e.g. three ticked rows give three
                        // deletes inside the same transaction.
                        delete = "Delete from  HR_SysLogin_record  where Id="+l.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(delete);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind();
            }

            catch (Exception ex)
            {
                // Any failure undoes every delete already run, so the ticked rows are removed all
                // together or not at all, and the exception text is written to the page.
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.CheckRights(Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
            {
                this.Response.Redirect("/Error/Error.aspx?ErrorId=1");

            }
            if (!this.Page.IsPostBack)
            {
                // Binding only on the first load leaves later rebinding to the paging and delete
                // handlers.
                GridDataBind();
            }
        }
    }
}
