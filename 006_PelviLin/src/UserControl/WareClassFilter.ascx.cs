/*
 * Declares a user control with a DataList field; its Page_Load is empty, so this code-behind binds
 * no data itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelviLin.UserControl
{
    public class WareClassFilter : System.Web.UI.UserControl
    {
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {


        }
    }
}
