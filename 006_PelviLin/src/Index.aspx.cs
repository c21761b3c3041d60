/*
 * Loads site settings from the HR_OperateInfor, HR_BaseInfor and HR_SearchGood tables into
 * protected string fields that the page markup reads. On the first request it can then redirect
 * second-level domains. Page_Load must fill HRhtml and TwoBack before CheckDomain runs, because
 * the redirect target and the host comparison both use them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
namespace PelviLin
{
    public partial class Index : System.Web.UI.Page
    {
        /// <summary>
        /// Link suffix added to generated page URLs; Page_Load switches it to ".html" when static
        /// pages are enabled.
        /// </summary>
        protected string HRhtml = ".aspx";
        protected string signin = "";
        /// <summary>
        /// Stays "0" unless HR_OperateInfor has TwoConfirm set to "1"; only "1" turns on the domain
        /// check.
        /// </summary>
        protected string TwoConfirm = "0";
        protected string TwoBack = "";

        protected string SiteName = "";
        protected string MetaKeywords = "";
        protected string MetaDescription = "";
        protected string HotTel = "";
        protected string HighMember = "诚信通";

        /// <summary>
        /// Splits the request host on dots, and a host with more than four labels goes to the error
        /// page with ErrorId 5. Otherwise a first label outside the excluded names (www, localhost,
        /// china and the others listed) is treated as a subdomain. TwoBack without its first
        /// character is compared to the whole host, and on a mismatch the request goes to that
        /// label's page; for example, host "shop.example.com" with HRhtml ".aspx" goes to
        /// "~/shop.aspx".
        /// </summary>
        public void CheckDomain()
        {
            string url = System.Web.HttpContext.Current.Request.Url.Host.ToString();
            string strdomain = url;
            string[] anayurl = strdomain.Split('.');
            if (anayurl.Length > 4)
            {
                Response.Redirect("Error/Error.aspx?ErrorId=5");
                return;
            }
            else
            {
                string twodomain = anayurl[0].ToString();
                if (twodomain.ToLower() != "www" && twodomain.ToLower() != "域名" && twodomain != null && twodomain.ToString() != "" && twodomain.ToString() != "localhost" && twodomain.ToString() != "china")
                {
                    TwoBack = TwoBack.Substring(1, TwoBack.Length - 1);
                    if (TwoBack != url)
                    {
                        Response.Redirect("~/" + twodomain + HRhtml);
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Index);</script>");
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
            if (dv.Count > 0)
            {
                // CreateHtml "1" selects static ".html" URLs for both the suffix and the sign-in
                // path; any other value keeps ".aspx".
                if (dv[0]["CreateHtml"].ToString() == "1")
                {
                    HRhtml = ".html";
                    signin = "/Member/signin.html";
                }
                else
                {
                    HRhtml = ".aspx";
                    signin = "/Member/signin.aspx";
                }
                if (dv[0]["TwoConfirm"].ToString() == "1")
                {
                    TwoConfirm = dv[0]["TwoConfirm"].ToString();
                    TwoBack = dv[0]["TwoBack"].ToString();
                }
            }
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor", "HR_BaseInfor");
            if (dv1.Count > 0)
            {
                // An empty st or er column keeps the default declared on the field.
                if (dv1[0]["st"].ToString() != "")
                {
                    HighMember = dv1[0]["st"].ToString();
                }
                if (dv1[0]["er"].ToString() != "")
                {
                    HotTel = dv1[0]["er"].ToString();
                }
                // Title, keywords and description come from the SEO row with SeoClassId 1. Without
                // that row only SiteName is set, from the base information Name.
                DataView SearchDv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_SearchGood where SeoClassId=1", "HR_SearchGood");
                if (SearchDv.Count > 0)
                {
                    SiteName = SearchDv[0]["TitleAddWord"].ToString();
                    MetaKeywords = SearchDv[0]["MetaKeywords"].ToString();
                    MetaDescription = SearchDv[0]["MetaDescription"].ToString();
                }
                else
                {
                    SiteName = dv1[0]["Name"].ToString();
                }
                if (SearchDv != null)
                {
                    SearchDv.Dispose();
                }
            }
            if (dv1 != null)
            {
                dv1.Dispose();
            }
            if (!Page.IsPostBack)
            {
                // Uses the same type and key as the registration at the top of Page_Load, so
                // ClientScriptManager keeps only the first one.
                ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Index);</script>");
                DropDownList ddlClass = (DropDownList)Header1.FindControl("DropDownList1");

                // The domain check runs only on the first request and only when TwoConfirm was
                // loaded as "1".
                if (TwoConfirm == "1")
                {
                    CheckDomain();
                }


                HtmlMeta hm = new HtmlMeta();

                hm.ID = "meta1";
                hm.Attributes["content"] = "abcd";
                this.Controls.Add(hm);
            }
        }
    }
}
