/*
 * Admin page for changing the signed-in user's password: the load first checks the session user's
 * rights for the requested URL, then registers the UpdatePassword check script on SystemPanel1,
 * exposes UserLoginM for Ajax calls and shows the session user name in Label1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using JalneMex.Web.UI;
using Quatalin.SystemManage.Controls;
using PelviLin.HRb2b_Base;
using PelviLin.HRb2b_Base.SystemAjax;

namespace PelviLin.admin.system_setting
{
    public class Admin_PassWord : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A result of 0 sends the user to the error page; Response.Redirect with one argument
            // ends the response, so the lines below do not run for that user. A missing SysUserId
            // session value throws here.
            if (CheckRights(this.Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

            RegisterCheckScript(SystemPanel1, "UpdatePassword", "/Js/CheckFunction.js");

            Ajax.Utility.RegisterTypeForAjax(typeof(UserLoginM));

            Label1.Text = this.Session["SysUserName"].ToString();
        }
    }
}
