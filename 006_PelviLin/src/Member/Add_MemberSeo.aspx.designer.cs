namespace PelviLin.Member
{
    public partial class Add_MemberSeo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox2;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox3;

        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
