/*
 * Prepares a signed payment request: on load it fills the protected fields with merchant id,
 * return URL, order id, amount and currency, then signs them with an uppercase MD5 hex digest of
 * their concatenation plus the secret key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Send : PelviLin.PririVik_Base.FrontPage
{
    protected string remark1;
    protected string remark2;
    protected string v_amount;
    protected string v_md5info;
    protected string v_mid;
    protected string v_moneytype;
    protected string v_oid;
    protected string v_orderaddr;
    protected string v_orderemail;
    protected string v_ordermobile;
    protected string v_ordername;
    protected string v_orderpost;
    protected string v_ordertel;
    protected string v_rcvaddr;
    protected string v_rcvemail;
    protected string v_rcvmobile;
    protected string v_rcvname;
    protected string v_rcvpost;
    protected string v_rcvtel;
    protected string v_url;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // With no query string, Server.Transfer ends this page's processing, so the steps below do
        // not run.
        if (base.Request.QueryString.Count == 0)
        {
            Context.Server.Transfer("Add_MyOnlinePay.aspx");
        }
        this.v_mid = base.Bargainor1_id;
        this.v_url = base.WebUrl + "Member/PayReceive1.aspx";
        string key = base.Key1;
        // The order id is blanked, so the branch below always builds a fresh one.
        this.v_oid = "";
        if ((this.v_oid == null) || this.v_oid.Equals(""))
        {
            System.DateTime now = System.DateTime.Now;
            string str2 = now.ToString("yyyyMMdd");
            string str3 = now.ToString("HHmmss");
            // Needs Session "FrontUserId"; the result reads as user id, "/", yyyyMMdd date,
            // merchant id, HHmmss time.
            this.v_oid = this.Session["FrontUserId"].ToString() + "/" + str2 + this.v_mid + str3;
        }
        // Without PayMoney, v_amount stays null and adds nothing to the signed string.
        if (base.ContactKey(base.Request.QueryString.AllKeys, "PayMoney"))
        {
            this.v_amount = base.Request.QueryString["PayMoney"].ToString();
        }
        this.v_moneytype = "CNY";
        // The field order here sets the digest, so reordering changes the signature.
        string str = (((((this.v_amount + this.v_moneytype) + this.v_oid) + this.v_mid) + this.v_url) + key);
        this.v_md5info = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5").ToUpper();
    }
}
