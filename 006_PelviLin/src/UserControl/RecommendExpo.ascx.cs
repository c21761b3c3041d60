/*
 * Code-behind for a user control whose Page_Load does nothing, so DataList2 gets no data from this
 * code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.UserControl
{
    public partial class RecommendExpo : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            

        }
    }
}
