namespace PelviLin.Member {
    
    
    public partial class PayReceive1 : PelviLin.PririVik_Base.FrontPage {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected string v_oid;
        
        protected string v_pstatus;
        
        protected string v_pstring;
        
        protected string v_pmode;
        
        protected string v_md5info;
        
        protected string v_md5str;
        
        protected string v_amount;
        
        protected string v_moneytype;
        
        protected string remark1;
        
        protected string remark2;
        
        protected string status_msg;
    }
}
