/*
 * Stock section page. On every request it registers the startup script that calls Change(Stock),
 * points the ware-class control at class 1, and sets the header's DropDownList1 to "Stock".
 * Nothing here depends on postback state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;

namespace PelviLin.stock
{
	/// <summary>
	/// Stock 的摘要说明。
	/// </summary>
	public class Stock : PelviLin.PririVik_Base.FrontPage
	{
		protected PelviLin.UserControl.Ad Ad23;
	
		protected System.Web.UI.WebControls.Button Button1;

		protected PelviLin.UserControl.WareClassControl2 WareClassControl21;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected PelviLin.Include.Header Header1;

		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.UserControl.AutoNewWare AutoNewWare1;

		protected PelviLin.UserControl.RecommendProduct RecommendProduct1;
		protected void Button1_Click(object sender, System.EventArgs e)
		{
						
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//颜色
			this.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change(Stock);</script>");

			// Class 1 is the root whose classes the shared control shows on this page.
			WareClassControl21.ClassId=1;

			// The header's list is found by its ID, so the control inside the header must be a
			// DropDownList named DropDownList1 that has an item with value "Stock".
			DropDownList dpl=(DropDownList)Header1.FindControl("DropDownList1");
			dpl.SelectedValue="Stock";		
		}
	}
}
