namespace PelviLin.UserControl
{
    public partial class UrgentBuy
    {
        protected System.Web.UI.WebControls.Label Label1;
    }
}
