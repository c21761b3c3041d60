namespace PelviLin.Member
{
    public partial class Manage_WarePassed
    {
        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink4;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton3;
        protected global::Quatalin.SystemManage.Controls.MyButton MyButton4;
    }
}
