/*
 * Base for the add, back and find buttons: after the base attributes are written, it adds the
 * buttoncss class and an onfocus script that blurs the button as soon as it gains focus.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using JalneMex.Data;
using JalneMex.Web;
using JalneMex.Web.UI.WebControls.EzButton;


namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// MyButton 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:MyButton runat=server></{0}:MyButton>")]
	[DefaultProperty("Text")]
	public class MyButton : JalneMex.Web.UI.WebControls.EzButton.EzBaseButton
	{
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender (writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Class,"buttoncss");
			writer.AddAttribute("onfocus", "javascript:return this.blur();");
		}
		protected override void OnInit(EventArgs e)
		{
			// Only forwards to the base, so the presets set their caption and validation after
			// this call.
			base.OnInit (e);
		}
	}
}
