/*
 * Lists HR_Comment rows, newest first, in a paged grid, and lets an admin search comment text or
 * delete checked rows. FindCondition holds the current WHERE clause. Page_Load sets it and a
 * search replaces it. Paging and deletion rebind through GridDataBind with that clause.
 */
using System;
using System.Data;
using System.Web;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.other_setting
{

    public partial class Comment_Manage : PelviLin.PririVik_Base.AdminPage
    {
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// condition is placed right after the table name, so it must be empty or start with a
        /// space and WHERE; " where ID&gt;0" returns every comment ordered by Id descending.
        /// </summary>
        public void GridDataBind(string condition)
        {
            DataView View1 = new DataView();
            string SqlString = "";
            SqlString = "select * from HR_Comment" + condition + " order by Id desc";
            View1 = DataSqlHelper.Instance.ExecuteDataView(SqlString, "HR_Comment");
            
            EzBaseDataGrid1.DataSource = View1;
            EzBaseDataGrid1.DataBind();
            if (View1 != null)
            {
                View1.Dispose();
            }
        }

        /// <summary>
        /// Deletes each checked row by the ID in its Label2 inside one transaction. An exception
        /// rolls back every delete made so far and writes the exception into the response instead
        /// of rebinding.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string SqlString = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked)
                    {
                        System.Web.UI.WebControls.Label Label1 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                        SqlString = "Delete from  HR_Comment  where  ID=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(SqlString);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Unlike the other pages here, this page passes the full URL, including any query
            // string, to CheckRights.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                this.FindCondition = " where ID>0";
                if (Request.QueryString.Count == 0)
                {
                    FindCondition = " where ID>0";
                }
                GridDataBind(FindCondition);
            }
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string Company = this.TextBox1.Text.Trim();
            if (Company != "")
            {
                // A search replaces the whole clause rather than appending to it, so each search
                // starts from all comments. Quotes are doubled, so a'b becomes like '%a''b%'.
                FindCondition = " where ID>0 and SayContent like '%" + Company.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }
        }
    }
}
