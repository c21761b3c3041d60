/*
 * Job listing page that shows jobs in State 3 or 4, optionally filtered by a title keyword from
 * the query string. On first load, Page_Load builds the where clause into FindCondition and binds
 * the grid. The grid's PreRender handler binds again with FindCondition before rendering. Each
 * bind runs one query with subselects for company template, user name and company name. FormatData
 * then rewrites each row's links and date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using JalneMex.Service;
using PelviLin.HRb2b_Base;

namespace PelviLin.job
{
    public class Zp_List : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected ImageButton ImageButton1;

        /// <summary>
        /// 关键词
        /// </summary>
        public string KeyWord
        {
            get
            {
                // A missing view-state entry reads as an empty string, never null.
                return this.ViewState["KeyWord"] == null ? "" : this.ViewState["KeyWord"].ToString();
            }
            set
            {
                this.ViewState["KeyWord"] = value;
            }

        }

        protected void EzBaseDataGrid1_PreRender(object sender, EventArgs e)
        {
            // On first load this is a second bind after Page_Load's; on postback it is the only
            // bind.
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// 格式化描述
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                // Controls are found by template ID, so the item template must define HyperLink1,
                // HyperLink2 and Label2 through Label6; a missing one comes back null and the loop
                // throws.
                HyperLink lkJobName = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                HyperLink lkComName = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                Label lbJobHtml = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                // Label2 holds the job's page key; for example, 15 with an HRhtml of .html links
                // to /JobView/15.html.
                lkJobName.NavigateUrl = "/JobView/" + lbJobHtml.Text.ToString() + HRhtml;
                Label lbAmount = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label lbNumber = (Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
                Label lbComUserName = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                if (TwoConfirm == "1")
                {
                    lkComName.NavigateUrl = "http://" + lbComUserName.Text.Trim() + TwoBack;
                }
                else
                {
                    lkComName.NavigateUrl = "~/" + lbComUserName.Text.Trim() + HRhtml;
                }
                Label lbDate = (Label)EzBaseDataGrid1.Items[i].FindControl("Label6");

                // The date label is reformatted in place after binding has written the raw value.
                lbDate.Text = jf.FormatDate(lbDate.Text);
            }
        }

        /// <summary>
        /// 生成查询语句
        /// </summary>
        private void GridDataBind(string condition)
        {
            // The condition is placed straight after the table name and before order by, so it
            // must start with 'where' or be empty; JobID descending puts the newest jobs first.
            string sql = "select *"
                        + ", (select template from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid) "
                        + " as Template,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid) "
                        + " as UserName,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_JobInfor.userid)"
                        + " as CompanyName from HR_JobInfor " + condition + " order by JobID desc";

            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_JobInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();

            // DataBind has already built the grid items from the rows, so FormatData reads item
            // controls, not dv.
            if (dv != null) dv.Dispose();

            FormatData();
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Session["FrontUserId"] == null)
            {
                Response.Redirect(this.signin);
            }
            else
            {
                Response.Redirect("/Member/Index.aspx");
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Calls the client Change function with Job on every request, including postbacks.
            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Job);</script>");

            if (!this.Page.IsPostBack)
            {
                // Selects Job in the header's search dropdown; Header1 must contain DropDownList1.
                DropDownList dpDown = (DropDownList)Header1.FindControl("DropDownList1");
                dpDown.SelectedValue = "Job";

                FindCondition = " where State in(3,4)";
                if (ContactKey(Request.QueryString.AllKeys, "KeyWord"))
                {
                    KeyWord = Request.QueryString["KeyWord"].ToString();
                    // Single quotes are doubled before the keyword enters the like pattern; for
                    // example, O'Neil becomes like '%O''Neil%'.
                    FindCondition = FindCondition + " and HR_JobInfor.JobTitle like '%" + KeyWord.Replace("'", "''") + "%'";
                }

                GridDataBind(FindCondition);
            }
        }

    }
}
