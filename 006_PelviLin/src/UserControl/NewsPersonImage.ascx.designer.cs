namespace PelviLin.UserControl
{
    public partial class NewsPersonImage
    {
        protected global::System.Web.UI.WebControls.DataList DataList1;
    }
}
