/*
 * Runs on every request, postbacks included. It registers a client startup script, sets the
 * ware-class control's ClassId, selects "Service" in the header's drop-down list and calls the
 * base page's SeoQuery with "7".
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelviLin.Service
{
	public class Service : PelviLin.PririVik_Base.FrontPage 
	{
		protected PelviLin.UserControl.Ad Ad24;
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.UserControl.AutoNewWare AutoNewWare1;
		protected PelviLin.Include.Footer Footer1;
		protected HtmlForm form1;
		protected HtmlHead Head1;
		protected PelviLin.Include.Header Header1;
		protected PelviLin.UserControl.RecommendProduct RecommendProduct1;
		protected PelviLin.UserControl.WareClassControl2 WareClassControl21;

		protected void Page_Load(object sender, System.EventArgs e)
		{

			ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Service);</script>");

			WareClassControl21.ClassId=6;

			// Header1 must contain a DropDownList with this id. If it does not, the cast yields
			// null and the next line throws.
			System.Web.UI.WebControls.DropDownList  DropDownList1=(System.Web.UI.WebControls.DropDownList )Header1.FindControl("DropDownList1");

			DropDownList1.SelectedValue="Service";
			SeoQuery("7");
		}



	

	}
}
