// Stand-in written for this project for the Ajax.NET library (namespace Ajax); not the original.
// Marks a public method that Utility.RegisterTypeForAjax puts on the page's client proxy
// and that AjaxHandlerFactory runs, with the session state asked for.
namespace Ajax
{
	using System;

	public enum HttpSessionStateRequirement
	{
		None,
		Read,
		ReadWrite
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class AjaxMethodAttribute : Attribute
	{
		private HttpSessionStateRequirement requirement;

		public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None)
		{
		}

		public AjaxMethodAttribute(HttpSessionStateRequirement requirement)
		{
			this.requirement = requirement;
		}

		public HttpSessionStateRequirement RequireSessionState
		{
			get { return requirement; }
		}
	}
}
