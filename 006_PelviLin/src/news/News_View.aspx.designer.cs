namespace PelviLin.news
{
    public partial class News_View
    {
        protected global::PelviLin.UserControl.AutoIndexNews AutoIndexNews1;
        protected global::PelviLin.UserControl.AutoNews AutoNews1;
        protected global::PelviLin.UserControl.AutoNews AutoNews2;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected global::PelviLin.Include.Footer Footer1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::SystemControls.Controls.MyImageButton Go_TO;
        protected global::PelviLin.Include.Header Header1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label LabelPageCount;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.HyperLink lnkGo;
        protected global::System.Web.UI.WebControls.HyperLink lnkhead;
        protected global::System.Web.UI.WebControls.HyperLink lnklast;
        protected global::System.Web.UI.WebControls.HyperLink lnkNext;
        protected global::System.Web.UI.WebControls.HyperLink lnkPrev;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Say;
        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
