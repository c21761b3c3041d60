/*
 * Builds a menu of every HR_AboutUs entry and, when an Id is given, shows one entry's name and
 * content. On first load only, GridDataBind adds one table row with a link to Literal1 for each
 * entry, ordered by ClassSort, and fills the site name and URL literals. Page_Load then looks up
 * the entry whose Id is in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Foot
{
public class Foot : PelviLin.PririVik_Base.FrontPage
{
    protected HtmlForm form1;
    protected Literal Literal1;
    protected Literal Literal2;
    protected Literal Literal3;
    protected Literal Literal4;
    protected JalneMex.Web.UI.WebControls.EzLabel.MuliteLabel MuliteLabel1;

    private void GridDataBind()
    {

        DataView dv;
        dv = DataSqlHelper.Instance.ExecuteDataView("select ID,Name  from HR_AboutUs   order by ClassSort ", "HR_AboutUs");
        int i = 0;
        string str = "";
        for (i = 0; i < dv.Count; i++)
        {
            // Literal1 is added to, not replaced, so the markup builds up one row for each record
            // in the view.
            Literal1.Text = Literal1.Text+ "  <tr><td height='33' background='images/leftmenubg.gif'><table width='100%' border='0' cellspacing='0' cellpadding='0'><tr><td width='17%'>&nbsp;</td> <td width='83%'>";
            // An entry with this fixed name links to Link.aspx. Every other entry links to
            // "/Foot/Foot" plus its ID plus HRhtml, so ID 5 gives "/Foot/Foot5" followed by
            // HRhtml.
            if (dv[i]["Name"].ToString() == "友情链接")
            {
                str = "Link.aspx";
            }
            else
            {
                str = "/Foot/Foot" + dv[i]["ID"].ToString()+HRhtml;

            }
            Literal1.Text = Literal1.Text + "<a href='" + str + "'  class='a01' >" + dv[i]["Name"].ToString()  + "</a></td></tr></table></td></tr>";
        }
        Literal3.Text = SiteName2 ;
        Literal4.Text = "<a href='" + WebUrl + "'  class='a04' target='_blank' >" + WebUrl + "</a>";
        if (dv != null)
        {
            dv.Dispose();
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            GridDataBind();
            if (ContactKey(Request.QueryString.AllKeys, "Id"))
            {
                string strId = Request.QueryString["Id"].ToString();
                // int.Parse throws FormatException on a non-numeric Id. The parsed number is
                // turned back into text, so only digits reach the SQL.
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AboutUs where Id=" + int.Parse(strId).ToString());
                if (dv.Count > 0)
                {
                    Literal2.Text = dv[0]["Name"].ToString();
                    MuliteLabel1.Text= dv[0]["Content"].ToString();
                }
            }
        }

    }
}
}
