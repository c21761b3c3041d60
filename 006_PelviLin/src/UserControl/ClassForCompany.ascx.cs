/*
 * Renders a company directory grouped by category. First it binds the visible top-level
 * HR_WareClass rows (ParentID 0) to DataList1. Then it walks each generated item to set the
 * category link, a company count link, and an inline run of subcategory links. The link extension
 * comes from CreateHtml in HR_OperateInfor. Each top-level item costs two more queries, one for
 * subcategories and one for the count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;

using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.UserControl
{
    public class ClassForCompany : System.Web.UI.UserControl
    {
        protected DataList DataList1;

        /// <summary>
        /// Each item's Label1 must hold the category id that the markup binds. That id drives the
        /// subcategory query, the count query and every URL built here.
        /// </summary>
        private void FormatData(DataList datalist)
        {
            int m = 0, n = 0;
            JudgeFunction jf = new JudgeFunction();
            string assitClassUrl = "";
            string SelectCommand = "";

            DataView dv2 = new DataView();

            string classAssit = "";
            string createhtml = "select * From HR_OperateInfor";
            DataView dv_operateinfor = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(createhtml, "HR_OperateInfor");
            string createhtml1 = "";
            // When HR_OperateInfor has no rows, createhtml1 stays empty and the URLs get no
            // extension.
            if (dv_operateinfor.Count > 0)
            {
                if (dv_operateinfor[0]["CreateHtml"].ToString() == "1")
                {
                    createhtml1 = ".html";
                }
                else
                {
                    createhtml1 = ".aspx";
                }
            }
            if (dv_operateinfor != null) { dv_operateinfor.Dispose(); }
            for (m = 0; m < datalist.Items.Count; m++)
            {
                Label aa1 = ((Label)datalist.Items[m].FindControl("Label1"));

                HyperLink classLink = ((HyperLink)datalist.Items[m].FindControl("HyperLink1"));

                SelectCommand = "select  * from HR_WareClass where  IsShow=1 and ParentID=" + aa1.Text.ToString() + "  order by WareClassId ";

                dv2 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_WareClass");
                Label assitClass = ((Label)datalist.Items[m].FindControl("Label2"));

                // For example, category 12 with CreateHtml "1" gives ~/CompanyList/12.html.
                classLink.NavigateUrl = "~/CompanyList/" + aa1.Text.ToString() + createhtml1;



                HyperLink HyperLink12 = ((HyperLink)datalist.Items[m].FindControl("HyperLink2"));

                // This counts companies whose BigId is this category. A count of zero leaves
                // HyperLink2 with the text and URL the markup gave it.
                DataView dvCount = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_CompanyInfor where  BigId=" + aa1.Text.ToString(), "HR_CompanyInfor");
                if (dvCount[0]["count1"].ToString() != "0")
                {
                    HyperLink12.Text = "(" + dvCount[0]["count1"].ToString() + ")";
                    HyperLink12.NavigateUrl = "~/CompanyList/" + aa1.Text.ToString() + createhtml1;
                }

                // Appends one anchor per subcategory to Label2, in WareClassId order. Category 12
                // with subcategory 34 and .aspx gives /CompanyList/12/34.aspx. Each link's text
                // ends in " | ", followed by a non-breaking space.
                for (n = 0; n < dv2.Count; n++)//子类企业
                {
                    assitClassUrl = "/CompanyList/" + aa1.Text.ToString() + "/" + dv2[n]["WareClassId"].ToString() + createhtml1;

                    classAssit = assitClass.Text;

                    assitClass.Text = classAssit + "<a href='" + assitClassUrl.ToString() + "' target='_blank' class='a04'>" + dv2[n]["Name"].ToString() + " | </a>&nbsp;";
                }
            }
        }
        private void GridDataBind()
        {
            string SelectCommand = "select  * from HR_WareClass where  IsShow=1 and ParentID=0  order by WareClassId";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(SelectCommand, "HR_WareClass");
            DataList1.DataSource = dv;
            DataList1.DataBind();
            if (dv != null) { dv.Dispose(); }
            // This must run after DataBind, because it reads the item controls that binding
            // created, not the disposed view.
            FormatData(DataList1);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // This runs only on the first load, because FormatData appends to Label2 and a
                // second call would duplicate the links.
                GridDataBind();
            }
        }
    }
}
