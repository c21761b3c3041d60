namespace PelviLin.Member
{
    public partial class Manage_Collection
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid2;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;
    }
}
