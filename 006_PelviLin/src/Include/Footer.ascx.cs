/*
 * Renders the site footer into Literal1: a row of links built from the about-us table, followed by
 * footer HTML stored in the base-info table. The operate-info CreateHtml flag decides the page
 * suffix for these links, so it is read before the link loop runs.
 */
namespace PelviLin.Include
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Quatalin.SystemManage.SqlHelper;


    public class Footer : UserControl
    {
        protected Literal Literal1;
        protected string Literal2 = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            string strSql = "select CreateHtml From HR_OperateInfor";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_OperateInfor");
            string kz = "";
            // CreateHtml "1" gives ".html" and any other value gives ".aspx"; with no operate-info
            // row kz stays empty, and links get no suffix, e.g. "/Foot/Foot7".
            if (dv.Count > 0)
            {
                string id = dv[0]["CreateHtml"].ToString();
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                    kz = ".html";
                }
                else
                {
                    kz = ".aspx";
                }


            }

            if (dv != null) dv.Dispose();
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select ID,Name  from HR_AboutUs  order by ClassSort ", "HR_AboutUs");
            int i = 0;
            string Link = "";

            this.Literal1.Text = "<div class='space7'></div><div class='footer'><div class='foot_menu'>";

            for (i = 0; i < dv1.Count; i++)
            {
                // The row carrying this fixed name links to the shared link page instead of a
                // numbered footer page.
                if (dv1[i]["Name"].ToString() == "友情链接")
                {
                    Link = "/Foot/Link.aspx";
                }
                else
                {
                    Link = "/Foot/Foot" + dv1[i]["ID"].ToString() + kz;
                }
                // Only the last entry is written without the "&nbsp;|&nbsp;" separator, so entries
                // A, B, C render as "A | B | C".
                if (i == dv1.Count - 1)
                {

                    this.Literal1.Text = this.Literal1.Text + "<a href='" + Link + "' target='_blank' >" + dv1[i]["Name"].ToString() + "</a>";
                }
                else
                {
                    this.Literal1.Text = this.Literal1.Text + "<a href='" + Link + "' target='_blank' >" + dv1[i]["Name"].ToString() + "</a>&nbsp;|&nbsp;";

                }

            }

            this.Literal1.Text = this.Literal1.Text + "</div>";

            DataView dv2 = DataSqlHelper.Instance.ExecuteDataView("select PageFooter from HR_BaseInfor", "HR_BaseInfor");

            // The stored PageFooter HTML is appended as-is, inside the outer footer div that is
            // closed right after it.
            if (dv2.Count > 0)
            {
                this.Literal1.Text = this.Literal1.Text + dv2[0][0].ToString();
            }
            this.Literal1.Text = this.Literal1.Text + "</div>";
            this.Literal2 = "Powered by Lansato.com ";
            if (dv2 != null) dv2.Dispose();
        }
    }
}
