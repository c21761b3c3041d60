/*
 * Header control for a ware detail page with a member button and a collect link. Page_Load reads
 * site settings to set HighMember, HotTel and the .html or .aspx suffix held in HRhtml and signin.
 * Both click handlers build URLs from those fields, which ASP.NET sets in Page_Load before
 * postback events run. For a visitor who is not signed in, the collect handler stores the page to
 * reopen in Session and sends them to sign in. For a signed-in user it inserts a HR_Collection row
 * unless one already exists for that user and ware.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;

namespace PelviLin.Include
{
    public class WareHead : System.Web.UI.UserControl
    {
        protected ImageButton ImageButton1;
        protected LinkButton LinkButton1;

        /// <summary>
        /// Default shown when HR_BaseInfor has no row or its st column is empty.
        /// </summary>
        protected string HighMember = "诚信通";
        protected string HotTel = "";

        /// <summary>
        /// HRhtml and signin stay empty strings when HR_OperateInfor has no row.
        /// </summary>
        protected string HRhtml = "";
        protected string signin = "";


        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Clears the return markers that LinkButton1_Click stores for guests, along with
            // Right, before navigating away.
            if (Session["returnpage"] != null)
            {
                Session["returnpage"] = null;
            }
            if (Session["openpage"] != null)
            {
                Session["openpage"] = null;
            }
            if (Session["Right"] != null)
            {
                Session["Right"] = null;
            }
            // Signed-in users go to the CompanyLogin target through NavigateManage; guests go to
            // the sign-in URL chosen in Page_Load.
            if (Session["FrontUserId"] != null)
            {
                NavigateManage.Instance.RedirectionT("CompanyLogin", Response);
            }
            else
            {
                Response.Redirect(this.signin);
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // WareId must be present and numeric in the query string, otherwise the parse throws.
            int iWareId = int.Parse(Request.QueryString["WareId"].ToString());
            // Collection type 1 is written into CollectStyle for every collect made from this
            // control.
            int iColType = 1;
            string msg = "";
            string script = "";


            DataView dvWare = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareInfor where Wareid=" + iWareId.ToString(), "HR_WareInfor");
            // Guests get a reopen target chosen by the ware's WareStyle, BuyDetail for the
            // buy-side literal and SellDetail otherwise; for example, WareId 42 with .html on a
            // sell-side ware gives /SellDetail/42.html. This branch reads dvWare[0], so the ware
            // row must exist.
            if (Session["FrontUserId"] == null)
            {
                Session["returnpage"] = "abc";
                if (dvWare[0]["WareStyle"].ToString() == "求购")
                {
                    Session["openpage"] = "/BuyDetail/" + iWareId.ToString() + HRhtml;
                }
                else
                {
                    Session["openpage"] = "/SellDetail/" + iWareId.ToString() + HRhtml;
                }
                Response.Redirect("/Member/signin" + HRhtml);
            }
            else
            {
                // A row matching both ObjectId and UserId means the user already collected this
                // ware, so only an alert is registered and nothing is inserted.
                if (Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_Collection where ObjectId=" + iWareId.ToString() + " and UserId=" + Session["FrontUserId"].ToString(), "HR_Collection").Count > 0)
                {
                    msg = "您已经收藏过此信息，不允许重复收藏！";
                    script = "<script language='javascript'>";
                    script += "alert('" + msg.Trim() + "');" + "</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MessageBox", script);

                    return;
                }
                else
                {
                    msg = "成功收藏！";

                    //初始ID
                    int id = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("CollectId", "HR_Collection") + 1;

                    // The new key is the current maximum CollectId plus one; for example, a
                    // maximum of 57 gives 58.
                    string insert = "insert into HR_Collection(CollectId,UserId,ObjectId,CollectStyle) values(" + id.ToString() + "," + Session["FrontUserId"].ToString() + ", "
                                    + iWareId + "," + iColType + ")";
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(insert);

                    script = "<script language='javascript'>";
                    script += "alert('" + msg.Trim() + "');" + "</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MessageBox", script);
                }
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Only the first row of HR_BaseInfor is read; an empty st or er column leaves the
            // matching default in place.
            DataView dv1 = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
            if (dv1.Count > 0)
            {
                if (dv1[0]["st"].ToString() != "")
                {
                    this.HighMember = dv1[0]["st"].ToString();
                }
                if (dv1[0]["er"].ToString() != "")
                {
                    this.HotTel = dv1[0]["er"].ToString();
                }
            }

            DataView dvOp = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
            if (dvOp.Count > 0)
            {
                // CreateHtml equal to 1 selects static .html links; any other value selects .aspx.
                if (dvOp[0]["CreateHtml"].ToString() == "1")
                {
                    HRhtml = ".html";
                    signin = "/Member/signin.html";
                }
                else
                {
                    HRhtml = ".aspx";
                    signin = "/Member/signin.aspx";
                }
            }
        }
    }
}
