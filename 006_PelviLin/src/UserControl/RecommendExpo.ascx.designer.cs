namespace PelviLin.UserControl
{
    public partial class RecommendExpo
    {
        protected System.Web.UI.WebControls.DataList DataList2;
    }
}
