/*
 * Shows the signed-in member's password-change page. On each load it attaches the client-side
 * check script from ../Js/CheckFunction.js to SystemPanel1 under the name "UpdatePassword" and
 * registers the UserLoginM type with the Ajax library. The user name inherited from MemberPage is
 * shown in Label1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;
using Ajax;
namespace PelviLin.Member
{
	/// <summary>
	/// Company 的摘要说明。
	/// </summary>
	public class Company_PassWord : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.RegisterCheckScript(SystemPanel1,"UpdatePassword","../Js/CheckFunction.js");
			// Registration runs on every request, postbacks included, so the Ajax proxy script is
			// present whenever the page renders.
			Utility.RegisterTypeForAjax(typeof(PelviLin.HRb2b_Base.SystemAjax.UserLoginM));
			Label1.Text=UserName;
		}
	}
}
