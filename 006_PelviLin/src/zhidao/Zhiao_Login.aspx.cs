/*
 * Login page for the question section. Page_Load wires Button1 to the client function LoginCheck,
 * registers two types for Ajax calls and focuses TextBox1. Button1_Click passes the trimmed
 * TextBox1 and TextBox2 values to UserLoginM.MemberLogin.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SystemControls.SqlHelper;
using JalneMex.Service;
using JalneMex.Web;
using BrineVik.EvleNor.Service;
using System.Data.Common;
using System.Data.SqlClient;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.PririVik_Base;
using PelviLin.PririVik_Base.SystemAjax;

namespace PelviLin.zhidao
{
	/// <summary>
	/// Zhiao_Login 的摘要说明。
	/// </summary>
	public class Zhiao_Login : FrontPage
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			Button1.Attributes["onclick"]="javascript:return LoginCheck();";

			Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.UserRegister));
			Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.HRb2b_Base.SystemAjax.UserLoginM));
			SetFoucs(TextBox1);
			
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			PelviLin.HRb2b_Base.SystemAjax.UserLoginM obj = new PelviLin.HRb2b_Base.SystemAjax.UserLoginM();

		    // An empty string from MemberLogin counts as success; any other result leaves the page
		    // without a message.
		    if(obj.MemberLogin(TextBox1.Text.Trim(),TextBox2.Text.Trim())=="")
			{
				
				// Only when the URL has no query string does the page alert and close its window;
				// otherwise a successful login shows nothing here.
				if(Request.QueryString.Count==0)
				{
					this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('登陆成功，请继续您的操作');window.close();"+"window.opener=null; </script>" );
				}
			}
		}
	}
}
