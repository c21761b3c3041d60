/*
 * Code-behind for the admin sign-in page. Page_Load registers the UserRegister and UserLoginM
 * types for Ajax calls and focuses the first text box. The image button passes the trimmed first
 * two boxes to UserLoginM.SysUserLogin and redirects to Index.aspx only when that call returns an
 * empty string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using JalneMex.Web.UI.EzPage;
using JalneMex.Web.UI.WebControls.EzTextBox;
using PelviLin.HRb2b_Base.SystemAjax;
using SystemControls.Controls;

namespace PelviLin.admin
{
    /// <summary>
    /// Login 的摘要说明。
    /// </summary>
    public class Login : BasePage
    {
        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox2;
        protected BaseTextBox BaseTextBox3;
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image2;
        protected MyImageButton MyImageButton1;

        protected void MyImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            UserLoginM ubm = new UserLoginM();
            // Any non-empty return leaves the user on this page with no redirect; BaseTextBox3 is
            // not read here.
            if (ubm.SysUserLogin(BaseTextBox1.Text.Trim(), BaseTextBox2.Text.Trim()) == "")
            {
                Response.Redirect("Index.aspx");
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.UserRegister));
            Utility.RegisterTypeForAjax(typeof(UserLoginM));

            this.SetFocus(BaseTextBox1);
        }
    }
}
