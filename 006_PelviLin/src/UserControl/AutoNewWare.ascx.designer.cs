namespace PelviLin.UserControl
{
    public partial class AutoNewWare
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
    }
}
