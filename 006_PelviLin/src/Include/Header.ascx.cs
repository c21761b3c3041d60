/*
 * Builds the shared page header from site-wide settings in HR_BaseInfor and HR_OperateInfor.
 * Page_Load reads those settings on every request into protected strings that the markup can emit,
 * and on the first load it fills the hot-search label. The search button turns the drop-down
 * choice into a redirect to a listing page, with the keyword in the query string. For company
 * searches it can jump straight to a matching company's own page. The sign-in link clears a few
 * session entries, then sends the user either to a login route or to the sign-in page picked by
 * the CreateHtml setting.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using PelviLin.HRb2b_Base;

using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Include
{
    public class Header : System.Web.UI.UserControl
    {
        protected PelviLin.UserControl.Ad Ad1;
        protected DropDownList DropDownList1;
        protected ImageButton ImageButton1;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected TextBox TextBox1;
        protected TextBox Textbox2;

        /// <summary>
        /// This default stays in place when the first HR_BaseInfor row has an empty "st" column or
        /// the table has no rows.
        /// </summary>
        protected string HighMember = "诚信通";
        protected string HotTel = "";
        protected string HRhtml = "";
        protected string signin = "";
        protected void Page_Load(object sender, EventArgs e)
        {


            // Only the first row of each settings table is read, and an empty table leaves every
            // default untouched.
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");

            if (dv1.Count > 0)
            {
                if (dv1[0]["st"].ToString() != "")
                {

                    HighMember = dv1[0]["st"].ToString();
                }
                if (dv1[0]["er"].ToString() != "")
                {
                    HotTel = dv1[0]["er"].ToString();
                }

            }
            // A CreateHtml value of "1" selects static .html links and any other value selects
            // .aspx. If HR_OperateInfor has no rows, HRhtml and signin both stay empty, and the
            // company redirect and the sign-in redirect then use those empty values.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
            if (dv.Count > 0)
            {
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                    HRhtml = ".html";
                    signin = "/Member/signin.html";
                }
                else
                {
                    signin = "/Member/signin.aspx";
                    HRhtml = ".aspx";
                }
            }

            // This runs on every request, postbacks included, unlike the block below.
            Ajax.Utility.RegisterTypeForAjax(typeof(HRb2b_Base.SystemAjax.UserLoginM));
            if (!Page.IsPostBack)
            {
                // Label1 is appended to, so calling this only on the first load keeps postbacks
                // from adding the hot-search text again to the text that view state restores.
                CreateHotUrl();
                // The button posts back only when the client-side KeyCheck() returns true.
                ImageButton1.Attributes["onclick"] = "javascript:return KeyCheck();";

            }

        }

        private void CreateHotUrl()
        {

            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select HotSearch from HR_BaseInfor", "HR_BaseInfor");
            if (dv.Count > 0)
            {
                // Column 0 is HotSearch from the query above, added after any text the markup
                // already gave Label1.
                this.Label1.Text = Label1.Text + dv[0][0].ToString();
            }



        }

        /// <summary>
        /// Each value has its own if block. Response.Redirect(string) ends the response by throwing
        /// ThreadAbortException, so the first match wins. A value that matches no branch causes no
        /// redirect and the page renders again.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {

            string key = TextBox1.Text.Trim();
            if (DropDownList1.SelectedValue == "Sell")
            {
                Response.Redirect("/Sell/SellList.aspx?ClassId=1&KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Buy")
            {
                Response.Redirect("/Buy/BuyList.aspx?ClassId=2&KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Company")
            {

                // A non-empty key is matched with LIKE against company phone numbers, with single
                // quotes doubled. Only the first joined company row is used.
                if (key != "")
                {

                    DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select top 1 * from HR_CompanyInfor, HR_CompanyUser where HR_CompanyInfor.UserId=HR_CompanyUser.UserId and HR_CompanyInfor.Tel like '%" + key.Replace("'", "''") + "%'", "HR_CompanyInfor");
                    if (dv1.Count > 0)
                    {
                        DataView dvs = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
                        // When a company matches but HR_OperateInfor is empty, nothing redirects
                        // here and the remaining checks find no match.
                        if (dvs.Count > 0)
                        {

                            if (dvs[0]["TwoConfirm"].ToString() == "1")
                            {
                                Response.Redirect("http://" + dv1[0]["UserName"].ToString() + dvs[0]["TwoBack"].ToString());
                            }
                            else
                            {
                                Response.Redirect("~/" + dv1[0]["UserName"].ToString() + this.HRhtml);
                            }
                        }
                    }
                    else
                    {
                        Response.Redirect("/Company/Company_List.aspx?KeyWord=" + key);

                    }
                }
                else
                {
                    Response.Redirect("/Company/Company_List.aspx?KeyWord=" + key);
                }
            }
            // Processing, Cooperation and Proxy reuse SellList with ClassId 4, 3 and 5. Sell and
            // Buy use ClassId 1 and 2.
            if (DropDownList1.SelectedValue == "Processing")
            {
                Response.Redirect("/Sell/SellList.aspx?ClassId=4&KeyWord=" + key);
            }

            if (DropDownList1.SelectedValue == "Cooperation")
            {
                Response.Redirect("/Sell/SellList.aspx?ClassId=3&KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Proxy")
            {
                Response.Redirect("/Sell/SellList.aspx?ClassId=5&KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "News")
            {
                Response.Redirect("/News/NewsList.aspx?KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Price")
            {

                Response.Redirect("/News/Price.aspx?KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Show")
            {
                Response.Redirect("/expo/Expo_List.aspx?KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "Job")
            {

                Response.Redirect("/Job/Zp_List.aspx?KeyWord=" + key);
            }
            if (DropDownList1.SelectedValue == "LookForJob")
            {

                Response.Redirect("/Job/Qz_List.aspx?KeyWord=" + key);
            }
        }
        /// <summary>
        /// Clears the returnpage, openpage and Right session entries before leaving. A user with
        /// FrontUserId set goes through NavigateManage to the "CompanyLogin" route, and anyone else
        /// goes to the signin value chosen in Page_Load.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {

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

            if (Session["FrontUserId"] != null)
            {
                NavigateManage.Instance.RedirectionT("CompanyLogin", Response);
            }
            else
            {
                Response.Redirect(signin);

            }
        }
    }
}
