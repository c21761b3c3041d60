/*
 * Page on the FrontPage base that declares labels, text boxes, a button, an image button and a
 * panel. Its load and click handlers are empty, so neither loading the page nor clicking Button1
 * runs any code in this class. Any behavior beyond rendering the declared controls comes from the
 * base class or the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.Member
{
    public class WebForm1 : PelviLin.PririVik_Base.FrontPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox Basetextbox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox Basetextbox5;
        protected Button Button1;
        protected HtmlForm form1;
        protected SystemControls.Controls.MyImageButton MyImageButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        /// <summary>
        /// Empty, so a click on Button1 only posts the form back without changing any data here.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nothing runs on load in this class, on first load or on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
