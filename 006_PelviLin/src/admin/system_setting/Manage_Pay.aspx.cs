/*
 * Lists payment orders from HR_PayOrderInfor joined to HR_CompanyInfor by UserId, newest first,
 * with a company-name search and a per-row delete. FindCondition holds the whole WHERE clause,
 * including the join predicate. Every rebind from paging, delete or search must therefore pass a
 * condition that starts with that predicate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using JalneMex.Web.UI.WebControls;
using JalneMex.XML;

namespace PelviLin.admin.system_setting
{
    public class Manage_Pay : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        /// <summary>
        /// Reads the order Id from the first cell's text, so that column must show the raw Id.
        /// int.Parse runs before the command name is checked, so it applies to any command the grid
        /// raises. Only DeleteR deletes, without a transaction, and every command then rebinds.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int id = int.Parse(e.Item.Cells[0].Text);
            string sqlstr = "";

            if (e.CommandName == "DeleteR")
            {
                sqlstr = "Delete from  HR_PayOrderInfor  where Id=" + id.ToString();

                DataSqlHelper.Instance.ExecuteNonQuery(sqlstr);
            }

            GridDataBind(FindCondition);
        }
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }
        private void GridDataBind(string condition)
        {
            // Both tables sit in the FROM list, so the condition has to supply the join. Without
            // it, each order would pair with every company. UserName comes from a correlated
            // subquery per order.
            string sqlstr = "select HR_PayOrderInfor.*, HR_CompanyInfor.CompanyName ,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_PayOrderInfor.UserId) as UserName from HR_PayOrderInfor,HR_CompanyInfor " + condition + " order by HR_PayOrderInfor.Id desc";

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_PayOrderInfor");

            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();

            int i = 0;

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                System.Web.UI.WebControls.HyperLink LabClickR = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");

                System.Web.UI.WebControls.Literal UserN = (System.Web.UI.WebControls.Literal)EzBaseDataGrid1.Items[i].FindControl("Literal6");

                // Builds the user link from Literal6 under the same TwoConfirm rule that
                // Manage_Ask applies.
                if (TwoConfirm == "1")
                {
                    LabClickR.NavigateUrl = "http://" + UserN.Text.ToString() + TwoBack;
                }
                else
                {
                    LabClickR.NavigateUrl = "~/" + UserN.Text.ToString() + HRhtml;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // The base clause carries the join predicate, and searches append to it.
                FindCondition = "where HR_CompanyInfor.UserId=HR_PayOrderInfor.UserId";

                this.GridDataBind(FindCondition);
            }
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string txt = TextBox1.Text.Trim();

            // Resetting to the base clause on each click makes a new search replace the previous
            // one, and an empty box clears the search.
            FindCondition = "where HR_CompanyInfor.UserId=HR_PayOrderInfor.UserId";

            if (txt != "")
            {
                FindCondition = FindCondition + " and HR_CompanyInfor.CompanyName like '%" + txt.Replace("'", "''") + "%'";
            }

            this.GridDataBind(FindCondition);
        }
    }
}
