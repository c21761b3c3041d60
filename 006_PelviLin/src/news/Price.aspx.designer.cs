namespace PelviLin.news
{
    public partial class Price
    {
        protected global::PelviLin.UserControl.AutoIndexNews AutoIndexNews1;
        protected global::PelviLin.UserControl.AutoNewWare AutoNewWare1;
        protected global::PelviLin.UserControl.AutoNewWare AutoNewWare2;
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::PelviLin.Include.Footer Footer1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::PelviLin.Include.Header Header1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::PelviLin.UserControl.WareClassForPrice WareClassForPrice1;
    }
}
