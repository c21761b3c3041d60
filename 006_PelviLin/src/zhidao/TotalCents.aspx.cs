/*
 * Page whose only code-behind logic registers, on first load, a startup script calling Change with
 * TotalCents; its controls are declared by the markup.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;

namespace PelviLin.zhidao
{
	/// <summary>
	/// TotalCents 的摘要说明。
	/// </summary>
	public class TotalCents : FrontPage
	{
		protected AskHeader AskHeader1;
		protected PelviLin.zhidao.MyControl.AskTotalCents AskTotalCents1;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;

		protected void Page_Load(object sender, System.EventArgs e)
		{

			if (!Page.IsPostBack)
			{
				Page.ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change(TotalCents);</script>");
			}
		}
	}
}
