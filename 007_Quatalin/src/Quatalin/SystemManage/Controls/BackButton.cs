/*
 * A MyButton preset with the back caption that skips page validation, so clicking it posts back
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
	/// BackButton 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:BackButton runat=server></{0}:BackButton>")]
	public class BackButton : MyButton
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			this.Text ="返 回";
			this.CausesValidation =false;
		}

	}
}
