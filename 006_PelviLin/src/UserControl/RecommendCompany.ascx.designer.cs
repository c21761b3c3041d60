namespace PelviLin.UserControl
{
    public partial class RecommendCompany
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
    }
}
