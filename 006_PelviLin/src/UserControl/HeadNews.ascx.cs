/*
 * Declares a user control holding DataList1 whose Page_Load is empty, so nothing here binds or
 * changes the list.
 */
namespace PelviLin.UserControl
{
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class HeadNews : System.Web.UI.UserControl
    {
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
