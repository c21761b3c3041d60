/*
 * Event data carrying one result string, fixed by the constructor and exposed read-only through
 * Results.
 */
namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	using System;

	public class DialogResultEventArgs : EventArgs
	{
		private string results;

		public DialogResultEventArgs(string results)
		{
			this.results = results;
		}

		/// <summary>
		/// 获取
		/// </summary>
		public string Results
		{
			get
			{
				return results;
			}
		}
	}
}
