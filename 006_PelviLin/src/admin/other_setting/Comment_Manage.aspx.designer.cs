namespace PelviLin.admin.other_setting
{
    public partial class Comment_Manage
    {
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlHead head1;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
