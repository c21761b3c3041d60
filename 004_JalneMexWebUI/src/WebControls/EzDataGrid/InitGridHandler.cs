/*
 * Declares two delegates with the standard sender and EventArgs signature.
 */
using System;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public delegate void PageNavigateHandler(object sender, EventArgs e);
	public delegate void SelectedChangedHander(object sender, EventArgs e);
}
