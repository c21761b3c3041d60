namespace PelviLin.admin.system_setting
{
    public partial class Reg_Ctrl
    {
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;

        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
    }
}
