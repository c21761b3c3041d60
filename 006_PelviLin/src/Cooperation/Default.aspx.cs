/*
 * Only on the first request, not on postbacks, it registers a startup script that calls Change,
 * sets ClassId on the category control, preselects "Cooperation" in the header's DropDownList1,
 * and calls the inherited SeoQuery with "6".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;

namespace PelviLin.Cooperation
{
    public class Cooperation : FrontPage
    {
        protected PelviLin.UserControl.Ad Ad22;
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected PelviLin.UserControl.AutoNewWare AutoNewWare1;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected PelviLin.UserControl.RecommendProduct RecommendProduct1;
        protected PelviLin.UserControl.WareClassControl2 WareClassControl21;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The key "qjp" and the page type identify this script, so registering it again in
                // the same response adds no second copy; Cooperation is passed as a script
                // identifier, not as a quoted string.
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Cooperation);</script>");
                WareClassControl21.ClassId = 3;
                // FindControl returns null when the header has no DropDownList1, and then setting
                // SelectedValue throws a NullReferenceException.
                DropDownList newsType = (DropDownList)Header1.FindControl("DropDownList1");
                newsType.SelectedValue = "Cooperation";
                SeoQuery("6");
            }
        }
    }
}
