/*
 * Grid with a fixed look set at init: its own background colours for the header, the grid and the
 * items, no border or cell padding, and 1-pixel cell spacing.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalneMex.Web;
using JalneMex.Data;
using JalneMex.Web.UI.WebControls.EzDataGrid;

namespace SystemControls.Controls
{
	/// <summary>
	/// FrontDataGrid 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:FrontDataGrid runat='server'></{0}:FrontDataGrid>")]
	
	public class FrontDataGrid : MyDataGrid
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			this.HeaderStyle.BackColor=System.Drawing.Color.FromName("#F0F0F0");
			this.BackColor=System.Drawing.Color.FromName("#E4E4E4");
			this.ItemStyle.BackColor=System.Drawing.Color.FromName("#FFFFFF");
			this.BorderWidth=System.Web.UI.WebControls.Unit.Pixel(0);
			this.CellPadding=0;
			this.CellSpacing=1;
		}
	}
}
