namespace PelviLin.admin.member_manage
{
    public partial class Proof_Manage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected System.Web.UI.WebControls.TextBox TextBox1;
    }
}
