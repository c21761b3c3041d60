/*
 * Page whose load wires ImageButton1's client click to the script function UpdatePassword and
 * exposes UserLoginM to client script through the Ajax library; the handler does both on every
 * request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using PelviLin.HRb2b_Base;
using PelviLin.HRb2b_Base.SystemAjax;

namespace PelviLin.Install
{
    public class Install01 : System.Web.UI.Page
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning the function's result means a false result cancels the image button's
            // postback.
            ImageButton1.Attributes["onclick"] = "javascript:return UpdatePassword();";
            // Registers the type so the Ajax library emits the client script that lets this page
            // call its methods.
            Ajax.Utility.RegisterTypeForAjax(typeof(UserLoginM));
        }
    }
}
