/*
 * Code-behind for the buy page: on the first request it registers a client startup script, sets
 * ClassId 2 on the class control, applies the page's SEO settings and marks Buy as chosen in the
 * header's dropdown.
 */
namespace PelviLin.buy
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using PelviLin.PririVik_Base;

	/// <summary>
	///		Buy 的摘要说明。
	/// </summary>
	public class Buy : FrontPage
	{
		protected PelviLin.Include.Header Header1;
		protected PelviLin.UserControl.WareClassControl2 WareClassControl21;
		protected PelviLin.UserControl.AutoNewWare AutoNewWare1;
		protected PelviLin.Include.Footer Footer1;
		protected PelviLin.UserControl.RecommendProduct RecommendProduct1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.UserControl.Ad Ad15;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			if(!Page.IsPostBack)
			{
				Page.ClientScript.RegisterStartupScript(GetType(),"qjp", "<script>Change(Buy);</script>");
				WareClassControl21.ClassId = 2;
				this.SeoQuery("3");
				// Postbacks skip all of this; the header must contain a DropDownList with ID
				// DropDownList1, or the next line throws.
				DropDownList ddl=(DropDownList)Header1.FindControl("DropDownList1");
				ddl.SelectedValue="Buy";
			}
		}
	}
}
