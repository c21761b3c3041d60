/*
 * Lists `HR_BrandShow` rows in a grid filtered by `FindCondition`, which `Page_Load` builds after
 * a rights check. `GridDataBind` queries and binds the rows, then `FormatData` turns each row's
 * labels into image markup and links. Grid commands and paging rebind with the same condition, and
 * a `DeleteR` command first removes the row's company.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.other_setting
{
    public partial class Manage_BrandShow : AdminPage
    {
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // The company id comes from the first cell's text; `int.Parse` throws if it is not
            // numeric.
            int companyId = int.Parse(e.Item.Cells[0].Text);
            string sql = "";
            if (e.CommandName == "DeleteR")
            {
                sql = "Delete from  HR_BrandShow  where CompanyId=" + companyId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            // The grid is rebound after every command, not only after a delete.
            GridDataBind(FindCondition);
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// This has to run after `DataBind`, because it reads the label text of the bound items.
        /// Image markup is written only when `Label3` holds a file name, drawn at 148x35.
        /// </summary>
        private void FormatData()
        {
            for (int index = 0; index < EzBaseDataGrid1.Items.Count; index++)
            {
                DataGridItem item = EzBaseDataGrid1.Items[index];
                Label imageLabel = (Label)item.FindControl("Label2");
                Label imageNameLabel = (Label)item.FindControl("Label3");
                if (imageNameLabel.Text.Trim() != "")
                {
                    imageLabel.Text = "<a href='/UploadFiles/CompanyImages/" + imageNameLabel.Text.Trim()
                        + "' target='_blank'><image border=0 src='/UploadFiles/CompanyImages/" + imageNameLabel.Text.Trim()
                        + "' width=148 height=35></a>";
                }
                Label urlLabel = (Label)item.FindControl("Label1");
                Label companyIdLabel = (Label)item.FindControl("Label7");
                HyperLink siteLink = (HyperLink)item.FindControl("HyperLink1");
                siteLink.NavigateUrl = urlLabel.Text.ToString();
                HyperLink editLink = (HyperLink)item.FindControl("HyperLink2");
                editLink.NavigateUrl = "Add_BrandShow.aspx?CompanyId=" + companyIdLabel.Text.ToString();
            }
        }

        public void GridDataBind(string condition)
        {
            DataView dv = new DataView();
            string sql = "";
            // The condition must be empty or begin with "where"; `Page_Load` always starts it with
            // "where CompanyId>0".
            sql = "select * from HR_BrandShow  " + condition + " order  by  CompanyId";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_BrandShow");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }
            FormatData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights check uses the URL path without its query string, so every filter shares
            // one permission; a result of 0 redirects to the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                FindCondition = "where CompanyId>0";
                if (Request.QueryString.Count == 0)
                {
                    FindCondition = "where CompanyId>0";
                }
                else if (ContactKey(Request.QueryString.AllKeys, "CompanyId"))
                {
                    // For example, "?CompanyId=12" gives "where CompanyId>0 and CompanyId=12"; any
                    // other query key leaves the default condition.
                    FindCondition = FindCondition + " and CompanyId=" + int.Parse(Request.QueryString["CompanyId"].ToString()).ToString();
                }
                GridDataBind(FindCondition);
            }
        }
    }
}
