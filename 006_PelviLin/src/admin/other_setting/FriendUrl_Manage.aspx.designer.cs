namespace PelviLin.admin.other_setting
{
    public partial class FriendUrl_Manage
    {
        protected System.Web.UI.HtmlControls.HtmlHead head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.WebControls.Panel Panel1;

        protected System.Web.UI.WebControls.Label Label6;

        protected System.Web.UI.WebControls.HyperLink HyperLink3;

        protected System.Web.UI.WebControls.HyperLink HyperLink4;

        protected System.Web.UI.WebControls.TextBox TextBox1;

        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;

        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;

        protected Quatalin.SystemManage.Controls.MyButton MyButton1;

        protected Quatalin.SystemManage.Controls.MyButton MyButton2;

        protected Quatalin.SystemManage.Controls.MyButton MyButton3;
    }
}
