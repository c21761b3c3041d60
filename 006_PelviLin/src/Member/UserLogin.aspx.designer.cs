namespace PelviLin.Member
{
    public partial class UserLogin
    {
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected global::PelviLin.Include.Footer Footer1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::PelviLin.Include.Header Header1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::SystemControls.Controls.MyImageButton MyImageButton1;
    }
}
