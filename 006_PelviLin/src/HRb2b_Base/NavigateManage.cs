/*
 * Sends the browser to a page chosen by a rule id. Each method reads the site base address from
 * the first row of HR_baseInfor and loads NavigateRule.xml from the folder in the DocumentPath app
 * setting. It then finds the NavigateRule node whose Id matches the trimmed rule name and appends
 * that node's ToUrl attribute to the base address. Redirection does a server-side redirect,
 * RedirectionS writes a script that sets location.href and RedirectionT sets top.location.href;
 * the overloads that take a message show an alert first. One shared object is handed out through
 * Instance.
 */
using System;
using System.Xml;

using JalneMex.XML;
using JalneMex.Data;
using System.Web;
using System.Configuration;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.HRb2b_Base
{
	public class NavigateManage
	{
		/// <summary>
		/// Holds the single shared object; it stays null until Instance is first read.
		/// </summary>
		private static NavigateManage instance=null;

		/// <summary>
		/// The constructor is private, so callers obtain the object only through Instance.
		/// </summary>
		private NavigateManage()
		{
		}
		/// <summary>
		/// 用户跳转
		/// </summary>
		public void Redirection(string ruleName,HttpResponse response)
		{
			string sql="select url from HR_baseInfor";
 		    // The file name is joined straight onto the setting with no separator added, so
 		    // DocumentPath must end with one: "D:\docs\" gives "D:\docs\NavigateRule.xml".
 		    string xmlPath= ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "NavigateRule.xml";

			MyReadXml myReadXml=new MyReadXml();
			XmlNode xmlNode=null;
			string url=string.Empty;
			
			// The path is assigned before GetInstanceXmlDc and GetXmlNode are called; every method
			// in this class uses this same order.
			myReadXml.DocumentPath=xmlPath;
			myReadXml.GetInstanceXmlDc();

            // The base address is read before the rule is looked up, and only the Url column of
            // the first row is used. It is joined to ToUrl as plain text, so a base of "site/" and
            // a ToUrl of "Member/Index.aspx" give "site/Member/Index.aspx".
            url=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_baseInfor")[0]["Url"].ToString();
			
			xmlNode=myReadXml.GetXmlNode("NavigateRule","Id",ruleName.Trim());
			// When no rule has a matching Id, the method returns without redirecting or writing
			// anything.
			if(xmlNode!=null)
			{
				// HttpResponse.Redirect(string) ends the response, so code placed after this call
				// does not run when a rule matches.
				response.Redirect(url+ xmlNode.Attributes["ToUrl"].Value.Trim());
			}
		}
		/// <summary>
		/// 用户跳转,脚本跳转
		/// </summary>
		public void RedirectionS(string ruleName,HttpResponse response)
		{
			System.Data.DataView dv;
			string sql="select url from HR_baseInfor";
 		    string xmlPath= ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "NavigateRule.xml";

			MyReadXml myReadXml=new MyReadXml();
			XmlNode xmlNode=null;
			string url=string.Empty;
			
			myReadXml.DocumentPath=xmlPath;
			myReadXml.GetInstanceXmlDc();
			
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_baseInfor");
            url=dv[0]["Url"].ToString();
			
			xmlNode=myReadXml.GetXmlNode("NavigateRule","Id",ruleName.Trim());
			if(xmlNode!=null)
			{
				response.Write("<script language='javascript'>");
				// The target is written inside single quotes in a script block, so the browser
				// moves the current window or frame after the page reaches it.
				response.Write("location.href='" + url + xmlNode.Attributes["ToUrl"].Value.Trim() + "';");
				response.Write("</script>");
			}
            // This overload is the only one that disposes its view after use.
            if(dv!=null)
            {
                dv.Dispose();
            }
		}
		/// <summary>
		/// 用户跳转,脚本跳转
		/// </summary>
		public void RedirectionS(string message,string ruleName,HttpResponse response)
		{
			string sql="select url from HR_baseInfor";
 		    string xmlPath= ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "NavigateRule.xml";

			MyReadXml myReadXml=new MyReadXml();
			XmlNode xmlNode=null;
			string url=string.Empty;
			
			myReadXml.DocumentPath=xmlPath;
			myReadXml.GetInstanceXmlDc();

            url=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_baseInfor")[0]["Url"].ToString();
			
			xmlNode=myReadXml.GetXmlNode("NavigateRule","Id",ruleName.Trim());
			if(xmlNode!=null)
			{
				response.Write("<script language='javascript'>");
				response.Write("alert('" + message + "');");
				response.Write("location.href='" + url + xmlNode.Attributes["ToUrl"].Value.Trim() + "';");
				response.Write("</script>");
			}
		}

		public void RedirectionT(string ruleName,HttpResponse response)
		{
			string sql="select url from HR_baseInfor";
 		    string xmlPath= ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "NavigateRule.xml";

			MyReadXml myReadXml=new MyReadXml();
			XmlNode xmlNode=null;
			string url=string.Empty;
			
			myReadXml.DocumentPath=xmlPath;
			myReadXml.GetInstanceXmlDc();

            url=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_baseInfor")[0]["Url"].ToString();
			
			xmlNode=myReadXml.GetXmlNode("NavigateRule","Id",ruleName.Trim());
			if(xmlNode!=null)
			{
				response.Write("<script language='javascript'>");
				// top.location replaces the whole browser window, even when this response is
				// loaded inside a frame.
				response.Write("top.location.href='" + url + xmlNode.Attributes["ToUrl"].Value.Trim() + "';");
				response.Write("</script>");
			}
		}
		
		public void RedirectionT(string message,string ruleName,HttpResponse response)
		{
			string sql="select url from HR_baseInfor";
 		    string xmlPath= ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "NavigateRule.xml";

			MyReadXml myReadXml=new MyReadXml();
			XmlNode xmlNode=null;
			string url=string.Empty;
			
			myReadXml.DocumentPath=xmlPath;
			myReadXml.GetInstanceXmlDc();

            url=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_baseInfor")[0]["Url"].ToString();
			
			xmlNode=myReadXml.GetXmlNode("NavigateRule","Id",ruleName.Trim());
			if(xmlNode!=null)
			{
				response.Write("<script language='javascript'>");
				response.Write("alert('" + message + "');");
				response.Write("top.location.href='" + url + xmlNode.Attributes["ToUrl"].Value.Trim() + "';");
				response.Write("</script>");
			}
		}
		
		
		/// <summary>
		/// The object is created on first access, and the same object is returned on every later
		/// access.
		/// </summary>
		public static NavigateManage Instance
		{
			get
			{
			   if(instance==null)
			   {
			     instance=new NavigateManage();
			   }
			   return instance;
			}
		}
	}
}
