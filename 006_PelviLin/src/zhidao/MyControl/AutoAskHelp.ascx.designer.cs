namespace PelviLin.zhidao.MyControl
{
    public partial class AutoAskHelp
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
