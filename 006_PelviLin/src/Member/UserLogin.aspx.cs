/*
 * Signs a member in and chooses where to send them next. UserLoginM.MemberLogin returns an empty
 * string on success, and the click handler then redirects using the session values returnpage,
 * openpage and Right, clearing openpage and Right so they apply only once. Page_Load sends an
 * already signed-in user to Index.aspx unless a return page is pending, and it registers the Ajax
 * types and focuses the first box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using PelviLin.PririVik_Base.SystemAjax;
using SystemControls.Controls;
using Ajax;

namespace PelviLin.Member
{
    public partial class UserLogin : FrontPage
    {
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionT("CompanyLogin", Response);
        }

        protected void MyImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PelviLin.HRb2b_Base.SystemAjax.UserLoginM UserLoginM1 = new PelviLin.HRb2b_Base.SystemAjax.UserLoginM();
            string strTemp = "";
            // Both inputs are trimmed before checking. Any non-empty result is treated as a failed
            // login, so this handler does no redirect and shows nothing itself.
            strTemp = UserLoginM1.MemberLogin((BaseTextBox1.Text).Trim(), (BaseTextBox2.Text).Trim());
            if (strTemp == "")
            {
                // If returnpage is not set, the user goes to Index.aspx. If returnpage is set but
                // openpage is null, no branch redirects and the login page is rendered again.
                if (this.Session["returnpage"] == null)
                {
                    Response.Redirect("Index.aspx");
                }
                else
                {
                    if (this.Session["openpage"] != null)
                    {
                        string new_url = this.Session["openpage"].ToString();
                        this.Session["openpage"] = null;
                        // Right chooses a gate for the saved page. "2" requires FrontMemberType
                        // "2" and otherwise sends the user to Apply_Trust.aspx, while "1", any
                        // other value or a missing Right go straight to the saved URL.
                        if (this.Session["Right"] != null)
                        {
                            string temp1 = this.Session["Right"].ToString();
                            this.Session["Right"] = null;
                            switch (temp1)
                            {
                                case "1":
                                    Response.Redirect(new_url);
                                    break;
                                case "2":
                                    if (this.Session["FrontMemberType"].ToString() == "2")
                                    {
                                        Response.Redirect(new_url);
                                    }
                                    else
                                    {
                                        Response.Redirect("/Member/Apply_Trust.aspx");
                                    }
                                    break;
                                default:
                                    Response.Redirect(new_url);
                                    break;
                            }

                        }
                        else
                        {
                            Response.Redirect(new_url);
                        }
                    }
                }

            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A pending returnpage keeps a signed-in user on this page so they can sign in
                // again for that target.
                if (this.Session["returnpage"] == null)
                {
                    if (this.Session["FrontUserId"] != null)
                    {
                        Response.Redirect("Index.aspx");
                    }

                }
                // Registers both types with the Ajax library so the page's client script can call
                // their methods.
                Ajax.Utility.RegisterTypeForAjax(typeof(UserRegister));
                Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.HRb2b_Base.SystemAjax.UserLoginM));
                SetFoucs(BaseTextBox1);

            }


        }
    }
}
