/*
 * Admin test page whose button writes the MD5 hash of a fixed string into the response.
 * HashCryptString matches UserRegister's version line for line: MD5 gives the uppercase hex
 * digest, SHA1 hashes twice and returns raw bytes as text, and any other method returns the input
 * unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PelviLin.admin
{
    public class WebForm1 : System.Web.UI.Page
    {
        protected Button Button1;
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox TextBox1;

        protected void Button1_Click(object sender, EventArgs e)
        {
            // No suffix is appended here, unlike the registration and login paths. Response.Write
            // emits the hash ahead of the rendered page markup.
            Response.Write(HashCryptString("PASSWORD_PLACEHOLDER", "MD5"));
            
        }

        public string HashCryptString(string strText, string method)
        {
            if (method == "MD5")
            {
                strText = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "MD5");
                return strText;
            }
            if (method == "SHA1")
            {
                strText = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "SHA1");
                System.Security.Cryptography.SHA1 encryptSHA1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                // Encoding.Default follows the server's code page, so the SHA1 text can differ
                // between machines.
                strText = System.Text.Encoding.Default.GetString(encryptSHA1.ComputeHash(System.Text.Encoding.Default.GetBytes(strText)));
            }
            return strText;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
