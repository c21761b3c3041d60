namespace PelviLin.zhidao
{
    public partial class AskHeader
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::SystemControls.Controls.MyImageButton MyImageButton1;
        protected global::SystemControls.Controls.MyImageButton MyImageButton2;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
