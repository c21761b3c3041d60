/*
 * Shows the dialog control at design time only as the standard placeholder box.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;

namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	public class DialogDesigner : ControlDesigner
	{
		public override string  GetDesignTimeHtml()
		{
			return CreatePlaceHolderDesignTimeHtml();
		}
	}
}
