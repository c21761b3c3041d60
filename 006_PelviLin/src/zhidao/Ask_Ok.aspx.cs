/*
 * Shows the confirmation after a question is posted. A request with no query string is transferred
 * to Add_Ask.aspx. With an AskId, the page looks the question up and shows its Add_Cents value and
 * a detail link built with the HRhtml extension.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace PelviLin.zhidao
{
    /// <summary>
    /// Ask_Ok 的摘要说明。
    /// </summary>
    public class Ask_Ok : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected AskHeader AskHeader1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString.Count == 0)
            {
                // Server.Transfer ends the current request once the target page has run, so the
                // AskId lookup below is skipped.
                this.Context.Server.Transfer("Add_Ask.aspx");
            }
            if (ContactKey(Request.QueryString.AllKeys, "AskId"))
            {
                string AskId = Request.QueryString["AskId"].ToString();
                int askNumber;
                // TryParse leaves 0 for a non-numeric AskId, so only an integer reaches the SQL
                // text.
                int.TryParse(AskId, out askNumber);

                DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  AskId,Add_Cents from HR_AskInfor where AskId=" + askNumber.ToString(), "HR_AskInfor");
                // When no question matches, the literal and link keep the values from the page
                // markup.
                if (dv.Count > 0)
                {
                    Literal1.Text = dv[0]["Add_Cents"].ToString();
                    HyperLink1.NavigateUrl = "/zhidao/Ask_Detail/" + dv[0]["AskId"].ToString() + HRhtml;
                }
            }
        }

            
    }
}
