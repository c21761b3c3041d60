/*
 * Lists the jobs posted by the company identified by CompanyId in a paged grid, most recent
 * BeginDate first. GridDataBind runs on the first request and on each page change. After binding,
 * FormatData rewrites each row's date text and job link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.template.bluesky
{
    public class Job : Page01
    {
        protected EzBaseDataGrid EzBaseDataGrid1;

        /// <summary>
        /// Rebinds the grid from a fresh query whenever the user changes page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind();

        }
        private void FormatData()
        {
            int i = 0;
            JalneMex.Service.JudgeFunction JudgeFunction = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {

                Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                Label1.Text = JudgeFunction.FormatDate(Label1.Text);
                HyperLink HyperLink3 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink3");
                Label JobIdLabel = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                // The link is SiteName, then JobView/, the trimmed job id and the HRhtml
                // extension. For example, with SiteName / and HRhtml .html, id 42 gives
                // /JobView/42.html.
                HyperLink3.NavigateUrl = SiteName + "JobView/" + JobIdLabel.Text.Trim() + HRhtml;

            }
        }


        private void GridDataBind()
        {
            string strSql = "select * from HR_JobInfor where UserId="+CompanyId.ToString()+" order by BeginDate desc";

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_JobInfor");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            if (dv != null)
                dv.Dispose();
            this.FormatData();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered outside the postback check, so the script is added on every request,
            // paging included.
            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Job);</script>");
            if (!Page.IsPostBack)
            {
                this.GridDataBind();
            }
        }
    }
}
