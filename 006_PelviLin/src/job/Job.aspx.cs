/*
 * Lists the ten newest job postings and the ten newest job-seeker records whose state is 3 or 4,
 * in two grids. On first load, and whenever either grid changes page, GridDataBind queries both
 * tables and binds both grids. It then calls FormatData, which walks the bound rows to set link
 * targets and reformat update times, so FormatData only works after binding. Page_Load also sets
 * the header drop-down to "Job", and the image button sends visitors to sign-in or to the member
 * area depending on session state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace PelviLin.job
{
    public partial class Job : PelviLin.PririVik_Base.FrontPage
    {
        /// <summary>
        /// Both paging handlers rebind everything, because GridDataBind always reloads the two
        /// grids together.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();
        }
        protected void EzBaseDataGrid2_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();
        }
        //格式化数据列
        private void FormatData()
        {
            int i = 0;
            JalneMex.Service.JudgeFunction judfun = new JalneMex.Service.JudgeFunction();
            // For each job row, HyperLink1 points to the JobView path built from the job id in
            // Label2 plus HRhtml, while HyperLink2 is built from the company's user name in
            // Label3.
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink CompanyName = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                HyperLink JobName = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                Label Label_JobID = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                CompanyName.NavigateUrl = "~/JobView/" + Label_JobID.Text.Trim() + HRhtml;
                Label Label_JobName = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label Label_Template = (Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
                Label Label_UserName = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                if (TwoConfirm == "1")
                {
                    JobName.NavigateUrl = "http://" + Label_UserName.Text.Trim() + TwoBack;
                }
                else
                {
                    JobName.NavigateUrl = "~/" + Label_UserName.Text.Trim() + HRhtml;
                }
                Label Label_UpdateTime = (Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
                // Replaces the raw bound date text with the form JudgeFunction.FormatDate returns.
                Label_UpdateTime.Text = judfun.FormatDate(Label_UpdateTime.Text);
            }
            for (i = 0; i < EzBaseDataGrid2.Items.Count; i++)
            {
                HyperLink SeekJobName = (HyperLink)EzBaseDataGrid2.Items[i].FindControl("HyperLink3");
                Label Label_PersonUserId = (Label)EzBaseDataGrid2.Items[i].FindControl("Label1");
                SeekJobName.NavigateUrl = "~/SeekJobView/" + Label_PersonUserId.Text.Trim() + HRhtml;
                Label Label_UpdateTime = (Label)EzBaseDataGrid2.Items[i].FindControl("Label7");
                Label_UpdateTime.Text = judfun.FormatDate(Label_UpdateTime.Text);
            }
        }
        /// <summary>
        /// 数据表绑定
        /// </summary>
        private void GridDataBind()
        {
            // Correlated subqueries fetch the template, user name and company name for each
            // posting by userid, and "top 10" ordered by JobID descending keeps the newest ten.
            string sql = "select  top 10*, (select template from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid)  as Template,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_JobInfor.userid)  as UserName,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_JobInfor.userid) as CompanyName from HR_JobInfor where state in(3,4)  order by JobID desc";
            System.Data.DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_JobInfor");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();

            sql = @"select top 10* from HR_PersonUser where state in(3,4) order by PersonId desc ";
            dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_PersonUser");
            this.EzBaseDataGrid2.DataSource = dv;
            this.EzBaseDataGrid2.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }
            // Must follow both DataBind calls, because FormatData reads controls inside the bound
            // rows.
            FormatData();
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // A missing FrontUserId in session is treated as not signed in.
            if (Session["FrontUserId"] == null)
            {
                Response.Redirect(signin);
            }
            else
            {
                Response.Redirect("/Member/Index.aspx");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册JS
            Page.ClientScript.RegisterStartupScript(this.GetType(), "qjp", @"<script>Change(Job);</script>");
            // Runs on every request, including postbacks; if Header1 has no DropDownList1, DDL is
            // null and the next line throws.
            DropDownList DDL = (DropDownList)Header1.FindControl("DropDownList1");
            DDL.SelectedValue = "Job";
            // Binds only on the first request, since later binds come from the paging handlers.
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
