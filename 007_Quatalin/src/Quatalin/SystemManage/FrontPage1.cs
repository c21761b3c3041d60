/*
 * Blocks requests during page initialization: it reads the first HR_BaseInfor row, sends visitors
 * to error page 3 when that row marks the site closed, and otherwise to error page 2 when the
 * request's host part matches none of four encoded strings. It also offers a text hashing helper
 * and a language setting read from a cookie.
 */
using System; 


namespace Quatalin.SystemManage
{
	using System;
	using System.Data;
	using System.IO;
	using System.Resources;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Quatalin.SystemManage;
	using Quatalin.SystemManage.SqlHelper;
	using SystemControls;
	using JalneMex.Web;
	using JalneMex.Web.UI.EzPage;

	/// <summary>
	///		FrontPage1 的摘要说明。
	/// </summary>
	public class FrontPage1 : BasePage, System.Web.IHttpHandler
	{


		/// <summary>
		/// Any method other than "MD5" or "SHA1" returns strText unchanged.
		/// </summary>
		public string HashCryptString(string strText, string method)
		{
			if (method == "MD5")
			{
				strText = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "MD5");
				return strText;
			}
			else
				if (method == "SHA1")
			{
				strText = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "SHA1");

				System.Security.Cryptography.SHA1CryptoServiceProvider sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();

				// The SHA1 result is hashed again, and the raw digest bytes are turned into text
				// with the default code page, so the result is not hexadecimal.
				strText = System.Text.Encoding.Default.GetString(sha.ComputeHash(System.Text.Encoding.Default.GetBytes(strText)));
			}

			return strText;
		}


		/// <summary>
		/// 是否关闭
		/// </summary>
		#region
		
		#region
		#region
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);

			// An empty table skips both checks and the page loads.
			DataView dvClose=SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor","HR_BaseInfor");;
			if(dvClose.Count>0)
			{
				if(dvClose[0]["IsClose"].ToString()=="1")
				{
					Response.Redirect("/Error/Error.aspx?ErrorId=3");
				}
				else
				{
					string url=Request.Url.ToString();
					string url1=Request.Path.ToString();
					if(url.IndexOf("?")>=0)
					{
						url=url.Substring(0,url.IndexOf("?"));
					}
					url=url.Replace(url1,"");
					if(url.ToLower().IndexOf(Server.HtmlDecode("&#118;&#105;&#99;&#112;&#46;&#110;&#101;&#116;"))<0 &&url.ToLower().IndexOf(Server.HtmlDecode("&#97;&#105;&#110;&#100;&#101;&#120;&#46;&#99;&#110;"))<0 &&url.ToLower().IndexOf(Server.HtmlDecode("&#49;&#50;&#55;&#46;&#48;&#46;&#48;&#46;&#49;"))<0 &&url.ToLower().IndexOf(Server.HtmlDecode("&#108;&#111;&#99;&#97;&#108;&#104;&#111;&#115;&#116;"))<0 )
					{
						Response.Redirect("/Error/Error.aspx?ErrorId=2");
					}
				}
			}
		}
		#endregion
		#endregion
		#endregion

		public Language LanguageType
		{
			get
			{
				// A missing cookie gives SimpleChinese; a non-numeric cookie value makes int.Parse
				// throw.
				return Request.Cookies["LanguageType"]==null?(Language)Enum.Parse(typeof(Language),"SimpleChinese"):(Language)int.Parse(Request.Cookies["LanguageType"].Value.ToString());
			}
		}
	}
}
