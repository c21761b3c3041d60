namespace PelviLin
{
    public partial class Index
    {
        protected global::PelviLin.UserControl.Ad Ad13;
        protected global::PelviLin.UserControl.Ad Ad14;
        protected global::PelviLin.UserControl.Ad Ad31;
        protected global::PelviLin.UserControl.Ad Ad37;
        protected global::PelviLin.UserControl.Ad Ad38;
        protected global::PelviLin.UserControl.Ad Ad39;
        protected global::PelviLin.UserControl.Ad Ad40;
        protected global::PelviLin.UserControl.Ad Ad41;
        protected global::PelviLin.UserControl.Ad Ad42;
        protected global::PelviLin.UserControl.Ad Ad43;
        protected global::PelviLin.UserControl.Ad Ad44;
        protected global::PelviLin.UserControl.Ad Ad45;
        protected global::PelviLin.UserControl.Ad Ad46;
        protected global::PelviLin.UserControl.Ad Ad47;
        protected global::PelviLin.UserControl.Ad Ad48;
        protected global::PelviLin.UserControl.Ad Ad49;
        protected global::PelviLin.UserControl.Ad Ad50;
        protected global::PelviLin.UserControl.Ad Ad51;
        protected global::PelviLin.UserControl.Ad Ad52;
        protected global::PelviLin.UserControl.AutoBrandShow AutoBrandShow1;
        protected global::PelviLin.UserControl.AutoIndexNews AutoIndexNews1;
        protected global::PelviLin.UserControl.AutoNewCompany AutoNewCompany1;
        protected global::PelviLin.UserControl.AutoNews AutoNews1;
        protected global::PelviLin.UserControl.AutoNews AutoNews16;
        protected global::PelviLin.UserControl.AutoNews AutoNews2;
        protected global::PelviLin.UserControl.AutoNews AutoNews3;
        protected global::PelviLin.UserControl.AutoNews AutoNews4;
        protected global::PelviLin.UserControl.AutoNews AutoNews5;
        protected global::PelviLin.UserControl.AutoNewWare AutoNewWare1;
        protected global::PelviLin.UserControl.AutoNewWare AutoNewWare2;
        protected global::PelviLin.UserControl.AutoShow AutoShow1;
        protected global::PelviLin.UserControl.FiendUrl FiendUrl1;
        protected global::PelviLin.Include.Footer Footer1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::PelviLin.Include.Header Header1;
        protected global::PelviLin.UserControl.IRecommendProduct IRecommendProduct1;
        protected global::PelviLin.UserControl.RecommendCompany RecommendCompany1;
        protected global::PelviLin.UserControl.WareClassControl WareClassControl1;
    }
}
