/*
 * User control with an empty Page_Load, adding no behaviour beyond System.Web.UI.UserControl.
 */
namespace PelviLin.UserControl
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using PelviLin;
	
	/// <summary>
	///		WebUserControl1 的摘要说明。
	/// </summary>
	public class WebUserControl1 : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
