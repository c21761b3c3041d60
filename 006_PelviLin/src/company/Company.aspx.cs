/*
 * Company directory page that lists hot regions: top-level areas under ParentID 1 are bound to
 * DataList1, then each list item gets a link to its own city list and a run of links to its hot
 * child areas. Page_Load does this only on the first request, also registering a startup script,
 * selecting "Company" in the header's drop-down and calling SeoQuery.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using PelviLin.HRb2b_Base;

namespace PelviLin.company
{
    public class Company : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.Ad Ad15;
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected PelviLin.UserControl.ClassForCompany ClassForCompany1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected PelviLin.UserControl.RecommendCompany RecommendCompany1;

        private void GridDataBind() {
            string sqlstr = "select * from HR_AreaInfor where HotArea=1 and ParentID=1 order by ClassSort";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sqlstr, "HR_AreaInfor");

            DataList1.DataSource = dv;
            DataList1.DataBind();

            int i = 0;
            int i2 = 0;

            string sqlstr2 = "";
            string url = "";

            DataView dv2 = new DataView();

            // Runs after DataBind so each item's template controls exist; Label1's text is read as
            // the area id, and one further query is made per item.
            for (i = 0; i < DataList1.Items.Count; i++) {
                System.Web.UI.WebControls.Label Lab_Id = (System.Web.UI.WebControls.Label)DataList1.Items[i].FindControl("Label1");
                System.Web.UI.WebControls.HyperLink Lab_Name = (System.Web.UI.WebControls.HyperLink)DataList1.Items[i].FindControl("HyperLink1");

                sqlstr2 = "select  * from HR_AreaInfor where HotArea=1 and  ParentID=" + Lab_Id.Text.ToString() + "  order by ClassSort ";

                dv2 = DataSqlHelper.Instance.ExecuteDataView(sqlstr2, "HR_AreaInfor");

                System.Web.UI.WebControls.Label lcon = (System.Web.UI.WebControls.Label)DataList1.Items[i].FindControl("Label2");

                // For an item whose Label1 reads "5", the header link becomes
                // "/CompanyList/City/5" followed by HRhtml.
                Lab_Name.NavigateUrl = "/CompanyList/City/" + Lab_Id.Text.ToString() + HRhtml;

                for (i2 = 0; i2 < dv2.Count; i2++) {
                    url = "/CompanyList/City/" + dv2[i2]["id"].ToString() + HRhtml;

                    // Appends rather than replaces, so with two child rows of ids 7 and 8 the
                    // label ends up holding two anchors, each followed by a non-breaking space.
                    lcon.Text = lcon.Text + "<a href='" + url + "' target='_blank' class='a04'>" + dv2[i2]["Name"].ToString() + "  </a>&nbsp;";
                }
            }

            if (dv != null) {
                dv.Dispose();
            }        
        } 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack) {
                // The type and the key "qjp" together identify the script, so a second
                // registration with the same pair is ignored.
                ClientScript.RegisterStartupScript(GetType(), "qjp", "<script>Change(Company);</script>");

                this.GridDataBind();

                System.Web.UI.WebControls.DropDownList dp = (System.Web.UI.WebControls.DropDownList)Header1.FindControl("DropDownList1");//父母面里DropDownList1控件必须定义为protected

                dp.SelectedValue="Company";

                SeoQuery("9");
            }
        }
    }
}
