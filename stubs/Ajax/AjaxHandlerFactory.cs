// Stand-in written for this project for the Ajax.NET library (namespace Ajax); not the original.
// Serves the calls of the client proxies that Utility.RegisterTypeForAjax writes. Web.config:
//   <add verb="POST" path="ajax/*.ashx" type="Ajax.AjaxHandlerFactory, Ajax" />
// The file name names the type ("Full.Type.Name,Assembly.ashx"), ?method= the [AjaxMethod] to run;
// the body is the JSON array of its arguments; the answer is {"value":...} or {"value":null,"error":"..."}.
namespace Ajax
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using System.Web;
	using System.Web.Script.Serialization;
	using System.Web.SessionState;

	public class AjaxHandlerFactory : IHttpHandlerFactory
	{
		public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			string name = VirtualPathUtility.GetFileName(context.Request.FilePath);
			name = name.Substring(0, name.Length - ".ashx".Length);
			Type type = Type.GetType(name, false, true);
			MethodInfo method = null;
			if (type != null && context.Request.QueryString["method"] != null)
			{
				method = type.GetMethod(context.Request.QueryString["method"], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			}
			AjaxMethodAttribute attribute = method == null ? null : (AjaxMethodAttribute)Attribute.GetCustomAttribute(method, typeof(AjaxMethodAttribute), true);
			if (attribute == null)
			{
				return new AjaxHandler(type, null);
			}
			switch (attribute.RequireSessionState)
			{
				case HttpSessionStateRequirement.ReadWrite:
					return new AjaxSessionHandler(type, method);
				case HttpSessionStateRequirement.Read:
					return new AjaxReadOnlySessionHandler(type, method);
				default:
					return new AjaxHandler(type, method);
			}
		}

		public void ReleaseHandler(IHttpHandler handler)
		{
		}
	}

	public class AjaxHandler : IHttpHandler
	{
		private Type type;
		private MethodInfo method;

		public AjaxHandler(Type type, MethodInfo method)
		{
			this.type = type;
			this.method = method;
		}

		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext context)
		{
			JavaScriptSerializer json = new JavaScriptSerializer();
			Hashtable answer = new Hashtable();
			context.Response.ContentType = "application/json";
			context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
			if (method == null)
			{
				context.Response.StatusCode = 404;
				answer["value"] = null;
				answer["error"] = "没有找到方法";
				context.Response.Write(json.Serialize(answer));
				return;
			}
			try
			{
				string body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd();
				ArrayList given = body.Trim().Length == 0 ? new ArrayList() : json.Deserialize<ArrayList>(body);
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = new object[parameters.Length];
				for (int i = 0; i < parameters.Length; i++)
				{
					object arg = i < given.Count ? given[i] : null;
					args[i] = arg == null ? null : json.ConvertToType(arg, parameters[i].ParameterType);
				}
				object target = method.IsStatic ? null : Activator.CreateInstance(type);
				answer["value"] = method.Invoke(target, args);
			}
			catch (Exception ex)
			{
				if (ex is TargetInvocationException && ex.InnerException != null)
				{
					ex = ex.InnerException;
				}
				answer["value"] = null;
				answer["error"] = ex.Message;
			}
			context.Response.Write(json.Serialize(answer));
		}
	}

	public class AjaxSessionHandler : AjaxHandler, IRequiresSessionState
	{
		public AjaxSessionHandler(Type type, MethodInfo method) : base(type, method)
		{
		}
	}

	public class AjaxReadOnlySessionHandler : AjaxHandler, IReadOnlySessionState
	{
		public AjaxReadOnlySessionHandler(Type type, MethodInfo method) : base(type, method)
		{
		}
	}
}
