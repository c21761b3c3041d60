/*
 * Declares a WebControl subclass that adds no members and renders like its base class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common;
using Lion.Web.WebHtmlEditor;
using JalneMex.Web.Service ;
using System.Security.Permissions;
using System.Security.Principal;


namespace JalneMex.Web.UI.WebControls
{
	public class EzBaseControl:WebControl 
	{		

		public EzBaseControl() 
		{			
		}		
	}

}
