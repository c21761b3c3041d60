/*
 * A MyButton preset with the find caption that skips page validation, so clicking it posts back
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
	/// FindButton 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:FindButton runat=server></{0}:FindButton>")]
	public class FindButton : MyButton
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			this.Text ="查 询";
			this.CausesValidation =false;
		}

	}
}
