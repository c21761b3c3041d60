namespace PelviLin.admin.news_manage
{
    public partial class Show_Manage
    {
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton5;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton8;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
