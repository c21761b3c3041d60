namespace PelviLin.admin.other_setting
{
    public partial class Add_Help
    {
        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;

        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
    }
}
