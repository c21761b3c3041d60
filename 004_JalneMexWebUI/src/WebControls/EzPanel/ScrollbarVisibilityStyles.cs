/*
 * Three scrollbar display choices, with numeric values fixed at 0 to 2.
 */
namespace JalneMex.Web.UI.WebControls.EzPanel
{
	#region 属性枚举设置
	/// <summary>
	/// 滚动条状态选择
	/// </summary>
	public enum ScrollbarVisibilityStyles
	{
		Auto=0, 
		Visible=1, 
		None=2, 
	}
		
	#endregion
}
