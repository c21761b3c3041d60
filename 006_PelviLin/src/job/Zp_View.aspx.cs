/*
 * Shows one job posting chosen by the JobId query value, joined to its company row. The result
 * table is handed to SystemPanel1, and two links are filled in: the company name, linking to the
 * company's own page, and the company website. ImageButton1 sends visitors with no FrontUserId
 * session value to the signin address and signed-in members to /Member/Index.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Data;
using JalneMex.Service;
namespace PelviLin.job{
    public class Zp_View : FrontPage{
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected PelviLin.Include.Header Header1;

        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if(this.Session["FrontUserId"]==null)
            {
                Response.Redirect(signin);
            }
            else
            {
                Response.Redirect("/Member/Index.aspx");
            }
        }
        protected void Page_Load(object sender, System.EventArgs e){
            if(!Page.IsPostBack)
            {
                if(ContactKey(Request.QueryString.AllKeys, "JobId"))
                {
                    DataView dv=new DataView();
                    // A non-numeric JobId makes int.Parse throw; only the parsed number goes into
                    // the query.
                    int JobId=int.Parse(Request.QueryString["JobId"].ToString());
                    // The inner join with HR_CompanyInfor means a job whose user has no company
                    // row returns nothing. Template and UserName come from HR_CompanyUser through
                    // subqueries and are null when no match exists.
                    dv =DataSqlHelper.Instance.ExecuteDataView("select * ,(Select Template from HR_CompanyUser where HR_CompanyUser.userid=HR_JobInfor.userid) as Template"
                        +" ,(Select UserName from HR_CompanyUser where HR_CompanyUser.userid=HR_JobInfor.userid) as UserName"
                        +" from HR_JobInfor,HR_CompanyInfor where HR_JobInfor.userid=HR_CompanyInfor.userid and HR_JobInfor.jobid="+JobId.ToString());
                    if(dv.Count>0)
                    {
                        // SystemPanel1 receives the whole result table, all rows for the one
                        // JobId, and Retrieve fills its contents from it.
                        SystemPanel1.Dt=dv.Table;
                        SystemPanel1.Retrieve();
                        HyperLink1.Text=HttpUtility.HtmlEncode(dv[0]["CompanyName"].ToString());
                        // When TwoConfirm is 1, the company links to a host made from the user
                        // name plus TwoBack; otherwise to an app-relative path plus HRhtml.
                        if(TwoConfirm=="1")
                        {
                            HyperLink1.NavigateUrl="http://"+dv[0]["UserName"].ToString()+TwoBack;
                        }
                        else
                        {
                            HyperLink1.NavigateUrl="~/"+dv[0]["UserName"].ToString()+HRhtml;
                        }
                        string website=dv[0]["Website"].ToString();
                        HyperLink2.Text=HttpUtility.HtmlEncode(website);
                        if(website.StartsWith("http://",StringComparison.OrdinalIgnoreCase)||website.StartsWith("https://",StringComparison.OrdinalIgnoreCase))
                        {
                            HyperLink2.NavigateUrl=website;
                        }
                    }
                    if (dv!=null) dv.Dispose();
                }

            }
        }
    }
}
