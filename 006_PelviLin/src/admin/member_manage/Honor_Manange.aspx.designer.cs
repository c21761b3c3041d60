namespace PelviLin.admin.member_manage
{
    public partial class Honor_Manange
    {
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
