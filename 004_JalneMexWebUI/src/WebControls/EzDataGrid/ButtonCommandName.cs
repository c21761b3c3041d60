/*
 * Three command values a grid button can carry: Edit, Delete, Select.
 */
namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	#region 属性枚举设置
	/// <summary>
	/// 按钮的状态选择
	/// </summary>
	public enum ButtonCommandName 
	{ 
		Edit,
		Delete,
		Select,
	}
	#endregion
}
