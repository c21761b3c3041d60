namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	/// <summary>
	///		EzMessageBox 的摘要说明。
	/// </summary>
	public class EzMessageBox : System.Web.UI.Page
	{
		/// <summary>
		/// Adds no members to Page.
		/// </summary>
		public EzMessageBox()
		{

		}
	}
}
