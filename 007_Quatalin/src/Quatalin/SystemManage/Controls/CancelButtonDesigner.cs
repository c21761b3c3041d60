/*
 * Gives the page designer fixed HTML, an input with a fixed caption and the buttoncss class, in
 * place of rendering the real control.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;

namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// CancelButtonDesigner 的摘要说明。
	/// </summary>
	internal class CancelButtonDesigner : System.Web.UI.Design.ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{
            return "<input type='rest' value='取 消' class='buttoncss'>";
		}
	}
}
