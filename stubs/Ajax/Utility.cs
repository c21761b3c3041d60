// Stand-in written for this project for the Ajax.NET library (namespace Ajax); not the original.
// RegisterTypeForAjax writes on the current page a client object named after the class, with one
// function per [AjaxMethod]: the method's arguments, then a callback that gets { value, error }.
// The call is posted (XMLHttpRequest, asynchronous) to ajax/<type>,<assembly>.ashx, served by AjaxHandlerFactory.
namespace Ajax
{
	using System;
	using System.Reflection;
	using System.Text;
	using System.Web;
	using System.Web.UI;

	public class Utility
	{
		private const string CoreScript =
			"function Ajax_Call(url, method, args, callback)\n" +
			"{\n" +
			"\tvar x = new XMLHttpRequest();\n" +
			"\tx.open('POST', url + '?method=' + encodeURIComponent(method), true);\n" +
			"\tx.setRequestHeader('Content-Type', 'application/json; charset=utf-8');\n" +
			"\tx.onreadystatechange = function()\n" +
			"\t{\n" +
			"\t\tif (x.readyState != 4) return;\n" +
			"\t\tvar res;\n" +
			"\t\ttry { res = JSON.parse(x.responseText); } catch (e) { res = { value: null, error: x.status + ' ' + x.statusText }; }\n" +
			"\t\tres.request = x;\n" +
			"\t\tif (typeof callback == 'function') callback(res);\n" +
			"\t};\n" +
			"\tx.send(JSON.stringify(args));\n" +
			"}\n";

		public static void RegisterTypeForAjax(Type type)
		{
			Page page = HttpContext.Current.Handler as Page;
			if (page == null)
			{
				return;
			}
			ClientScriptManager cs = page.ClientScript;
			cs.RegisterClientScriptBlock(typeof(Utility), "Ajax_Call", CoreScript, true);
			cs.RegisterClientScriptBlock(typeof(Utility), type.AssemblyQualifiedName, GetProxyScript(type, page.ResolveUrl("~/ajax/")), true);
		}

		internal static string GetProxyScript(Type type, string handlerPath)
		{
			string url = handlerPath + type.FullName + "," + type.Assembly.GetName().Name + ".ashx";
			StringBuilder js = new StringBuilder();
			js.Append("var ").Append(type.Name).Append(" =\n{\n");
			bool first = true;
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				if (!method.IsDefined(typeof(AjaxMethodAttribute), true))
				{
					continue;
				}
				StringBuilder args = new StringBuilder();
				foreach (ParameterInfo p in method.GetParameters())
				{
					args.Append(args.Length > 0 ? ", " : "").Append(p.Name);
				}
				js.Append(first ? "" : ",\n").Append("\t").Append(method.Name).Append(": function(")
					.Append(args).Append(args.Length > 0 ? ", " : "").Append("callback) { Ajax_Call('")
					.Append(url).Append("', '").Append(method.Name).Append("', [").Append(args).Append("], callback); }");
				first = false;
			}
			js.Append("\n};\n");
			return js.ToString();
		}
	}
}
