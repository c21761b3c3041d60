/*
 * Shows a summary of one ware and lets the visitor post an enquiry message about it. Page_Load
 * requires a WareId in the query string and sends visitors without one to the sell list. When
 * SellMessge is not "0", visitors without a FrontUserId session go to the sign-in page. On the
 * first request it registers MessageID as SystemPanel1's key and fills the ware, seller and
 * visitor labels through SelectData. SaveButton1_Click checks the panel input and the session
 * verification code, saves the panel as a new message row, optionally calls SendWareMail, and
 * returns the visitor to the page stored under returnpage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzTextBox;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage;
using SystemControls.SqlHelper;
using PelviLin.PririVik_Base;

namespace PelviLin.message
{
    public class Enquiry : FrontPage
    {
        protected BaseCheckBox BaseCheckBox1;
        protected BaseCheckBox BaseCheckBox2;
        protected BaseCheckBox BaseCheckBox3;
        protected BaseCheckBox BaseCheckBox4;
        protected BaseCheckBox BaseCheckBox5;
        protected BaseCheckBox BaseCheckBox6;
        protected BaseCheckBox BaseCheckBox7;
        protected BaseCheckBox BaseCheckBox8;
        protected BaseCheckBox BaseCheckBox9;

        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel2;
        protected BaseLabel BaseLabel3;
        protected BaseLabel BaseLabel4;
        protected BaseLabel BaseLabel5;
        protected BaseLabel BaseLabel6;
        protected BaseLabel BaseLabel7;
        protected BaseLabel BaseLabel8;


        protected BaseTextBox BaseTextBox1;
        protected BaseTextBox BaseTextBox2;
        protected BaseTextBox BaseTextBox3;
        protected BaseTextBox BaseTextBox4;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HyperLink HyperLink1;
        protected HyperLink HyperLink2;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Image Image2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected MuliteTextBox MuliteTextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected SaveButton SaveButton1;
        protected SystemPanel SystemPanel1;
        protected string imageSrc = "";
        /// <summary>
        /// Parsed from the query string on every request, postbacks included, so the click handler
        /// also has it.
        /// </summary>
        protected int WareId = 0;



        protected void Page_Load(object sender, EventArgs e)
        {
            // In the branch where ContactKey accepts the WareId key, int.Parse throws on a
            // non-numeric value. Server.Transfer ends the current request, so nothing after either
            // transfer runs.
            if (ContactKey(this.Request.QueryString.AllKeys, "WareId"))
            {
                WareId = int.Parse(this.Request.QueryString["WareId"].ToString());
                if (SellMessge != "0" && this.Session["FrontUserId"] == null)
                {
                    this.Context.Server.Transfer(signin);
                }
            }
            else
            {
                this.Context.Server.Transfer("/Sell/Sell.aspx");
            }
            if (!this.Page.IsPostBack)
            {
                this.WareId = int.Parse(this.Request.QueryString["WareId"].ToString());
                // Registers MessageID as the panel's key column, which is the same column later
                // handed to SaveDataUseMaxNo.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "MessageID" });
                this.SelectData(this.WareId);                   
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // When PromiteSql returns true, the whole panel's input is rejected with a message
            // saying it contains disallowed characters, and nothing is saved.
            if (CommonService.Instance.PromiteSql(SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else
            {
                // The text in BaseTextBox4 must match the session value exactly, case included. A
                // missing session value also fails the check.
                if (this.Session["ValidCode"] == null || this.BaseTextBox4.Text != this.Session["ValidCode"].ToString())
                {
                    this.RegisterMessageBox("输入验证码不正确，请重新输入！");

                }
                else
                {
                    // Clearing the code as soon as it matches makes each code work for one
                    // submission only.
                    this.Session["ValidCode"] = null;
                    // The new row takes its values from the panel's controls. MessageType is then
                    // fixed to 1, and the row is saved with MessageID as the numbering column.
                    DataRow dr = WebDataService.CreateNewDr(this.SystemPanel1);
                    this.WareId = int.Parse(this.Request.QueryString["WareId"].ToString());
                    dr["MessageType"] = 1;
                    this.SystemPanel1.SaveDataUseMaxNo(dr, "MessageID");
                    DataView dvMessage = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MailInfor", "HR_MailInfor");
                    // Mail is sent only when the first HR_MailInfor row has WareSend "1"; an empty
                    // table sends nothing.
                    if (dvMessage.Count > 0 && dvMessage[0]["WareSend"].ToString() == "1")
                    {
                        SendMail sendMail = SendMail.Instance;
                        sendMail.SendWareMail(WareId);
                    }
                    if (dvMessage != null)
                    {
                        dvMessage.Dispose();
                    }
                    // The success alert and the top-frame redirect appear only when a return page
                    // is stored. The key is cleared first, so it serves one submission. Without
                    // it, the postback shows no confirmation.
                    if (this.Session["returnpage"] != null && this.Session["returnpage"].ToString() != "")
                    {
                        string yypage = this.Session["returnpage"].ToString();
                        this.Session["returnpage"] = null;
                        string message="发送成功!";
                        Response.Write("<script language='javascript'>");
                        Response.Write("alert('" + message + "');");
                        Response.Write("top.location.href='" + yypage + "';");
                        Response.Write("</script>");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the ware together with subquery columns for its class names and its owner's
        /// company and user fields, then copies the first row into the page. When no row matches,
        /// every control keeps its markup value.
        /// </summary>
        private void SelectData(int id)
        {
            DataView m_dv = null;
            string strSql = @"select HR_WareInfor.* ,(Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,
            (Select RealName from HR_CompanyInfor where HR_CompanyInfor.UserID=HR_WareInfor.UserID) as RealName ,
            (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.BigId) as BigName,
            (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.MediumId) as MediumName,
            (Select Name from HR_WareClass where HR_WareClass.WareClassId=HR_WareInfor.SmallId) as SmallName,
            (select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId ) as TrustLevel,
            (select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId ) as UserName,
            (Select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName ,
            (Select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,
            (Select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType
            from HR_WareInfor where HR_WareInfor.WareId=" + id.ToString() + " order by HR_WareInfor.UpdateDate Desc";
            m_dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareInfor");
            if (m_dv.Count > 0)
            {
                // imageSrc and Image2 are set only for a non-empty ImageName1; otherwise Image2
                // keeps its markup URL.
                if (MyConvert.Instance.ToString(m_dv[0]["ImageName1"]) != "")
                {
                    imageSrc = m_dv[0]["ImageName1"].ToString();
                    this.Image2.ImageUrl = "../UploadFiles/Ware/" + m_dv[0]["ImageName1"].ToString();
                }
                this.HyperLink1.Text = HttpUtility.HtmlEncode(m_dv[0]["WareTitle"].ToString());
                this.HyperLink1.NavigateUrl = "/SellDetail/" + id.ToString() + this.HRhtml;
                this.Label1.Text = HttpUtility.HtmlEncode(m_dv[0]["Price"].ToString());
                this.Label2.Text = HttpUtility.HtmlEncode(m_dv[0]["Units"].ToString());
                // Records the ware id and the owner's UserId and company name. For a signed-in
                // visitor, it also records the visitor's id plus the UserName and CompanyName from
                // the base page.
                this.BaseLabel2.Text = id.ToString();
                this.BaseLabel4.Text = m_dv[0]["UserId"].ToString();
                this.BaseLabel5.Text = m_dv[0]["CompanyName"].ToString();
                if (this.Session["FrontUserId"] != null)
                {
                    this.BaseLabel6.Text = this.Session["FrontUserId"].ToString();
                    this.BaseLabel7.Text = UserName;
                    this.BaseLabel8.Text = CompanyName;
                }
                this.Label3.Text = HttpUtility.HtmlEncode(m_dv[0]["Units"].ToString());
                this.Label4.Text = HttpUtility.HtmlEncode(m_dv[0]["SmallOrderNum"].ToString());
                this.Label5.Text = HttpUtility.HtmlEncode(m_dv[0]["GoodsTotal"].ToString());
                // When the stored price is the negotiable-price text, the unit label beside it is
                // hidden, because there is no amount for it to qualify.
                if (this.Label1.Text == "价格面议")
                {
                    this.Label2.Visible = false;
                }
                this.HyperLink2.Text = HttpUtility.HtmlEncode(m_dv[0]["RealName"].ToString());
                // With TwoConfirm "1", the seller link is an absolute http address built from the
                // seller's UserName and TwoBack. Otherwise it is a site-relative UserName page
                // with the HRhtml extension.
                if (this.TwoConfirm == "1")
                {
                    this.HyperLink2.NavigateUrl = "http://" + m_dv[0]["UserName"].ToString() + this.TwoBack;
                }
                else
                {
                    this.HyperLink2.NavigateUrl = "~/" + m_dv[0]["UserName"].ToString() + this.HRhtml;
                }
            }

            if (m_dv != null)
            {
                m_dv.Dispose();
            }
        }
    }
}
