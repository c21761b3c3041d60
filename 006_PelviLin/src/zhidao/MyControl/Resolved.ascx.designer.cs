namespace PelviLin.zhidao.MyControl
{
    public partial class Resolved
    {
        protected System.Web.UI.WebControls.Literal Literal1;
    }
}
