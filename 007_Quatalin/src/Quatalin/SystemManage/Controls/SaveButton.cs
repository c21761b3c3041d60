/*
 * Registers a Text-defaulted button for the toolbox; it adds nothing to MyButton, and its
 * initialization only defers to the base class.
 */
using System;

using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// SaveButton 的摘要说明。
	/// </summary>
	[
		DefaultProperty("Text"),
		ToolboxData("<{0}:SaveButton runat=server></{0}:SaveButton>"),
	]
	public class SaveButton : Quatalin.SystemManage.Controls.MyButton
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
		}
	}
}
