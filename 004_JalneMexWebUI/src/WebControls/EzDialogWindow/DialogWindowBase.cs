using System.ComponentModel;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	/// <summary>
	/// 对话窗口控件的基类,DialogControlConverter只列出这一类控件
	/// </summary>
	[Designer(typeof(DialogDesigner))]
	public abstract class DialogWindowBase : WebControl
	{
	}
}
