/*
 * Two numeric edit kinds for a text box: Int is 0 and Double is 1.
 */
using System;

namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	#region 属性枚举
	public enum EditType
	{
		Int=0, 
		Double=1, 
	}

	#endregion
}
