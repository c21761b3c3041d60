namespace PelviLin.admin.other_setting
{
    public partial class Add_AdPosition
    {
        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
