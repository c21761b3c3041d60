/*
 * Hands each request mapped to this factory a compiled page, but first transfers it to an error
 * page when a closed-site flag row exists in HR_WebKey and the URL matches none of the exempt page
 * names. Any exception makes it return null.
 */
using System;
using System.Web;
using System.Web.UI;




using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;
namespace Quatalin.SystemManage
{
	/// <summary>
	///		接管所有Aspx文件的页面导航
	/// </summary>
	public class ControlPageNavigate:IHttpHandlerFactory
	{
		bool ContactKey(string[] parms, string key) 
		{
			for (int i = 0; i<parms.Length;i++) 
			{
				if (parms[i] == key == true) 
				{
					return true;
				}
			}
			return false;
		}
		IHttpHandler CreatePage( string virtualPage, string inputFile, HttpContext context)
		{
			
			return PageParser.GetCompiledPageInstance(virtualPage, inputFile, context);
		}
		public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			try 
			{
				// Each check is a case-insensitive substring match on the URL, and the database
				// count runs last, only when no exempt name matched, because && stops at the first
				// false test.
				if((url.ToLower().IndexOf("siteconfig.aspx")<0) && (url.ToLower().IndexOf("error/error.aspx")<0)&& (url.ToLower().IndexOf("webroot")<0) && (url.ToLower().IndexOf("login.aspx")<0)&& (url.ToLower().IndexOf("image.aspx")<0)&& (url.ToLower().IndexOf("skincollection")<0)&& (url.ToLower().IndexOf("systemerror")<0)&& (CommonService.Instance.GetNum("HR_WebKey","where Id=1 and IsClose='1'")>0))
				{
					context.Server.Transfer("/error/Error.aspx?ErrorId=3");
					return null;
				}
				return CreatePage( url, pathTranslated, context);
			}
			catch
			{
				return null;
			}
		}
		public void ReleaseHandler( IHttpHandler handler)
		{
		}


	}
}
