/*
 * Runs a member top-up flow across three panels. On first load a PayId query value picks the
 * payment method and shows the amount-entry panel. SaveButton1 moves on to a confirmation panel
 * that echoes the typed amount, and SaveButton2 goes back to entry. SaveButton3 opens the payment
 * page in a new window: PayId 1 sends the trimmed amount to Send.aspx. Any other PayId builds an
 * Md5Pay request from Bargainor2_id, Key2 and the member's session id, then writes its URL into a
 * window.open script, or shows the returned text in labErrmsg when GetPayUrl fails. No method here
 * assigns the v_ and remark fields.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Data;
using JalneMex.Service;
namespace PelviLin.Member{
    public class Add_MyOnlinePay : MemberPage{
        protected string remark1;
        protected string remark2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.Label labErrmsg;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected System.Web.UI.WebControls.Literal Literal3;
        protected System.Web.UI.WebControls.Literal Literal4;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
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

        protected void Page_Load(object sender, System.EventArgs e){
            if(!Page.IsPostBack)
            {
                // The client-side SaveCheck function decides whether the click posts back; when it
                // returns false the postback is cancelled.
                SaveButton1.Attributes["onclick"]="javascript:return SaveCheck();";
                // Without a PayId key the panels and labels keep whatever visibility and text the
                // markup gives them.
                if(ContactKey(Request.QueryString.AllKeys, "PayId"))
                {
                    // A non-numeric PayId makes int.Parse throw a FormatException, so the request
                    // fails instead of falling back.
                    int PayId=int.Parse(Request.QueryString["PayId"].ToString());
                    Panel1.Visible=false;
                    Panel2.Visible=true;
                    Panel3.Visible=false;
                    Literal1.Text=UserName;
                    Literal2.Text=UserName;
                    // Only PayId 1 and 2 set the method label; any other value leaves Literal4 as
                    // it is, yet SaveButton3 still sends every value other than 1 down the Md5Pay
                    // route.
                    switch(PayId)
                    {
                        case 1:
                            Literal4.Text="网银";
                            break;
                        case 2:
                            Literal4.Text="财付通";
                            break;
                    }
                }
            }
        }
    
        /// <summary>
        /// Moves from entry to confirmation and copies the raw amount text into Literal3 for
        /// display; nothing is checked or sent at this step.
        /// </summary>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            Panel2.Visible=false;
            Panel3.Visible=true;
            Literal3.Text=BaseTextBox2.Text.ToString();
        }
      
        /// <summary>
        /// Goes back from confirmation to the entry panel so the amount can be changed; the text
        /// box keeps its value across the postback.
        /// </summary>
        protected void SaveButton2_Click(object sender, System.EventArgs e)
        {
            Panel2.Visible=true;
            Panel1.Visible=false;
            Panel3.Visible=false;

        }
        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            if(ContactKey(Request.QueryString.AllKeys, "PayId"))
            {
                if(int.Parse(Request.QueryString["PayId"].ToString())==1)
                {
                    // The amount is URL-encoded for the query string and then
                    // JavaScript-string-encoded, so quotes in it are escaped inside the quoted
                    // window.open argument.
                    Response.Write(" <script language='javascript'>window.open('Send.aspx?PayMoney="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(BaseTextBox2.Text.Trim()))+"') </script>");

                }
                else
                {
                    Md5Pay md5paymodel=new Md5Pay();
                    md5paymodel.Bargainor_id=Bargainor2_id;
                    md5paymodel.Key=Key2;
                    md5paymodel.Desc="";

                  
                    // Converts the amount to hundredths. In double arithmetic 12.34*100 is
                    // 1233.9999999999998, and Math.Round brings it to 1234 before the cast. A
                    // non-numeric entry makes double.Parse throw.
                    md5paymodel.Total_fee=(long)Math.Round(double.Parse(BaseTextBox2.Text)*100);
                    DateTime now=DateTime.Now;
                    string MyDate=now.ToString("yyyyMMdd");
                    string MyTime=now.ToString("HHmmss");
                    string v_Oid;
                    // The bill number is FrontUserId, a slash, yyyyMMdd, the merchant id and
                    // HHmmss joined together, so user 57 paying at 14:05:09 gets 57/ + date +
                    // Bargainor2_id + 140509. Two payments by one user in the same second get the
                    // same number, and a missing FrontUserId session value makes ToString throw.
                    v_Oid=this.Session["FrontUserId"].ToString()+"/"+MyDate+Bargainor2_id+MyTime;
                    md5paymodel.Sp_billno=v_Oid;
                    // DateTime.Now is read a second time here, so a request that crosses midnight
                    // can give Date a different day from the one inside Sp_billno.
                    md5paymodel.Date=DateTime.Now.ToString("yyyyMMdd");
                    md5paymodel.Attach="1";
                    md5paymodel.Purchaser_id="";
                    md5paymodel.Return_url=WebUrl+"Member/PayReceive2.aspx";
                    // The transaction id joins the merchant id, the date string and the value of
                    // UnixStamp() as text.
                    md5paymodel.Transaction_id=md5paymodel.Bargainor_id+md5paymodel.Date+md5paymodel.UnixStamp();

                    string uri;
                    // GetPayUrl reports success through its return value; on false, uri holds text
                    // that is HTML-encoded before it goes into the label.
                    if(!md5paymodel.GetPayUrl(out uri))
                    {

                    
                        labErrmsg.Text=Server.HtmlEncode(uri);
                    }
                    else
                    {
                        // On success the built URL is opened in a new window by a script block
                        // written straight into the response.
                        Response.Write(" <script language='javascript'>window.open('"+uri+"') </script>");
                    }
                }
            }
         
        }

    }
}
