/*
 * Gives user controls a way to emit client-side validation for the controls inside a container.
 * Each RegisterCheckScript overload gets a validation service from Instance and asks it for a
 * script built from the container and the parameter name. It then registers two page blocks: a tag
 * that loads the script file, under the key "Page", and the generated script, under the key
 * "Head". The overloads differ only in whether a function name, a script path and an extra control
 * are passed; missing ones fall back to an empty function name and the service's JsPath.
 */
using System;

namespace JalneMex.Web.UI.EzUserControl 
{
	public class BaseUserControl : System.Web.UI.UserControl	    
	{	
		/// <summary>
		/// 用于获取或设置绑定在处理页面的客户端校验类
		/// </summary>
		public virtual JalneMex.Web.UI.EzPage.ClientCheckService Instance
		{
			// Each read builds a new service, so changes made to one returned instance are not
			// seen by the next read, and one RegisterCheckScript call may build two services.
			get
			{
				JalneMex.Web.UI.EzPage.ClientCheckService service=new JalneMex.Web.UI.EzPage.ClientCheckService();
				// The DocumentPath app setting must exist, because it is trimmed before use. The
				// rules file name is appended with no separator, so the setting needs its own
				// trailing slash: "C:\Docs\" gives "C:\Docs\ValidRules.xml".
				service.DocumentPath=System.Configuration.ConfigurationSettings.AppSettings["DocumentPath"].Trim()+"ValidRules.xml";
				service.JsPath=@"../../js/CheckFunction.js";			
				return service;
			}
		}
		public BaseUserControl() 
		{		
		}
		#region 客户端校验
		public void RegisterCheckScript(System.Web.UI.Control controlCollection,string parmName,string jsPath)
		{
			string Js="";
			string Html="";
			// An empty function name is passed when the caller gives none.
			Js=this.Instance.CreateClientJs("",controlCollection,parmName);		
			Html="<SCRIPT language='javascript' src='"+jsPath.Trim()+"'></SCRIPT>";
			// The include tag is registered before the generated script so that it comes first on
			// the page. Both keys are fixed, so a second call on the same page adds nothing under
			// a key that is already registered.
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}

		public void RegisterCheckScript(System.Web.UI.Control controlCollection,string parmName)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs("",controlCollection,parmName);		
			// Without a jsPath argument, the tag points at the service's default relative script
			// path.
			Html="<SCRIPT language='javascript' src='"+this.Instance.JsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}

		
		public void RegisterCheckScript(System.Web.UI.Control controlCollection,string parmName,string jsPath,System.Web.UI.Control control)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs("",controlCollection,parmName,control);		
			Html="<SCRIPT language='javascript' src='"+jsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}

		public void RegisterCheckScript(System.Web.UI.Control controlCollection,string parmName,System.Web.UI.Control control)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs("",controlCollection,parmName,control);		
			Html="<SCRIPT language='javascript' src='"+this.Instance.JsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}
		public void RegisterCheckScript(string functionName,System.Web.UI.Control controlCollection,string parmName,string jsPath)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs(functionName,controlCollection,parmName);		
			Html="<SCRIPT language='javascript' src='"+jsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}

		public void RegisterCheckScript(string functionName,System.Web.UI.Control controlCollection,string parmName)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs(functionName,controlCollection,parmName);		
			Html="<SCRIPT language='javascript' src='"+this.Instance.JsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}
		
		public void RegisterCheckScript(string functionName,System.Web.UI.Control controlCollection,string parmName,string jsPath,System.Web.UI.Control control)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs(functionName,controlCollection,parmName,control);		
			Html="<SCRIPT language='javascript' src='"+jsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}

		public void RegisterCheckScript(string functionName,System.Web.UI.Control controlCollection,string parmName,System.Web.UI.Control control)
		{
			string Js="";
			string Html="";
			Js=this.Instance.CreateClientJs(functionName,controlCollection,parmName,control);		
			Html="<SCRIPT language='javascript' src='"+this.Instance.JsPath.Trim()+"'></SCRIPT>";
			this.Page.RegisterClientScriptBlock("Page",Html.ToString().Trim());
			this.Page.RegisterClientScriptBlock("Head",Js.ToString().Trim());
		}
		#endregion
	}

}
