/*
 * Supplies a grid column that shows each row's running number across pages instead of bound data.
 * The constructor sets a fixed HTML header and a centred 5% width. InitializeCell writes the
 * header text directly and, for every other item type, hooks a DataBinding handler that computes
 * the number when the row binds.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class OrderGridColumn : DataGridColumn
	{	
		public OrderGridColumn()
		{
			this.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>序 号</b></font></td></tr></table>";
			this.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
			this.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
			this.ItemStyle.VerticalAlign = VerticalAlign.Middle;
			this.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
			this.ItemStyle.Width = Unit.Percentage(5);
			this.HeaderStyle.Width = Unit.Percentage(5);
		}

		public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
		{
			base.InitializeCell(cell, columnIndex, itemType);
			switch (itemType)
			{
				case ListItemType.Header:
					cell.Text = this.HeaderText;
                    
					break;

				case ListItemType.Item:					
					cell.DataBinding += new EventHandler(this.cell_DataBinding);
					break;
				case ListItemType.AlternatingItem:
					cell.DataBinding += new EventHandler(this.cell_DataBinding);
					break;
                
				case ListItemType.EditItem:
					cell.DataBinding += new EventHandler(this.cell_EditDataBinding);
					break;
				case ListItemType.SelectedItem:
					cell.DataBinding += new EventHandler(this.cell_DataBinding);
					break;    
				default:					
					cell.DataBinding += new EventHandler(this.cell_DataBinding);
					break;							
			}
		}

		private void cell_DataBinding(object sender, EventArgs e)
		{
			TableCell cell = (TableCell) sender;
			// The cell's naming container is taken to be its row's DataGridItem, whose ItemIndex
			// is the position on the current page.
			DataGridItem container = (DataGridItem) cell.NamingContainer;//does this by design)
			DataGrid dataGrid = this.Owner;
			// Number = PageSize × CurrentPageIndex + ItemIndex + 1. With 10 rows per page, the
			// fourth row (ItemIndex 3) on the third page (index 2) shows 10 × 2 + 3 + 1 = 24.
			cell.Text = ( dataGrid.PageSize * dataGrid.CurrentPageIndex + container.ItemIndex + 1).ToString();
		}

		private void cell_EditDataBinding(object sender, EventArgs e)
		{
			TableCell cell = (TableCell) sender;
			DataGridItem container = (DataGridItem) cell.NamingContainer;//does this by design)
			DataGrid dataGrid = this.Owner;
			// Edit rows get the same number they show in view mode.
			cell.Text = ( dataGrid.PageSize * dataGrid.CurrentPageIndex + container.ItemIndex + 1).ToString();
		}
	}
}
