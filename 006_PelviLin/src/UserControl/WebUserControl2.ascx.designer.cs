namespace PelviLin.UserControl
{
    public partial class WebUserControl2
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
    }
}
