namespace PelviLin.zhidao
{
    public partial class Resolved
    {
        protected global::PelviLin.zhidao.AskHeader AskHeader1;
        protected global::PelviLin.Include.Footer Footer1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::PelviLin.zhidao.MyControl.HotQuestion HotQuestion1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton5;
        protected global::System.Web.UI.WebControls.LinkButton LBtfir;
        protected global::System.Web.UI.WebControls.LinkButton LBtlast;
        protected global::System.Web.UI.WebControls.LinkButton LBtnex;
        protected global::System.Web.UI.WebControls.LinkButton LBtpre;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
