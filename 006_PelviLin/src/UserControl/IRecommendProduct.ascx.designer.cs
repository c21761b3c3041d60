namespace PelviLin.UserControl
{
    public partial class IRecommendProduct
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
    }
}
