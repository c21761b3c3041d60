/*
 * A MyButton preset with the add caption that skips page validation, so clicking it posts back
 * even while the form's validators fail.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Data;
using JalneMex.Web;
using JalneMex.Web.UI.WebControls;


namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// AddButton 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:AddButton runat=server></{0}:AddButton>")]
	public class AddButton : MyButton
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			this.Text ="添 加";
			this.CausesValidation =false;
		}
	}
}
