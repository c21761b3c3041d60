namespace PelviLin.Member
{
    public partial class Choose_Template
    {
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
    }
}
