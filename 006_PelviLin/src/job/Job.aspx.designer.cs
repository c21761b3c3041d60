namespace PelviLin.job
{
    public partial class Job
    {
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid2;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
