using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	/// <summary>
	/// CheckBoxGridColumn 的摘要说明。
	/// </summary>
	public class CheckBoxGridColumn:System.Web.UI.WebControls.DataGridColumn
	{
		/// <summary>
		/// Header and item cells are both centred and fixed at 5% width, so the checkbox column
		/// stays narrow and lines up under its header.
		/// </summary>
		public CheckBoxGridColumn()
		{
			HeaderStyle.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
			HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
			ItemStyle.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
			ItemStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
			ItemStyle.Width = Unit.Percentage(5);
			HeaderStyle.Width = Unit.Percentage(5);
		}

		/// <summary>
		/// Occurs when the checked property changes
		/// </summary>
		public event SelectedChangedHander SelectedChanged;

		/// <summary>
		/// Initializes a cell in the column and adds it to the
		/// parent container control.
		/// </summary>
		/// <param name="cell">Cell to initialize</param>
		/// <param name="columnIndex">Column index for this cell</param>
		/// <param name="itemType">Type of the cell</param>
		public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType) 
		{
			//always must call the base class implementation first
			base.InitializeCell(cell, columnIndex, itemType);

			//create an item checkbox
			CheckBox itemCheck = new CheckBox();
			// Every row's checkbox gets this same ID. Each row is its own naming container, and
			// the select-all loop finds the box through FindControl("ItemCheck").
			itemCheck.ID = "ItemCheck";

			//based on the type of the container, take a decision what to do  其它 Else控件，如分页控件
			switch (itemType)
			{
				case ListItemType.Header:
					cell.DataBinding+=new EventHandler(cell_HeaderDataBinding);
					CheckBox headerCheck = new CheckBox();
					headerCheck.AutoPostBack = true;
					headerCheck.CheckedChanged += new EventHandler(headerCheck_CheckedChanged);
					// The click returns whatever SelectAll returns. That function comes from the
					// script block registered just below.
					headerCheck.Attributes.Add("onclick","javascript:return SelectAll(this);");
					cell.Controls.Add(headerCheck);
					#region 加入全选脚本
                    // The key guard emits the select-all script once per page, even when several
                    // grids or header cells use this column.
                    if(!Owner.Page.IsClientScriptBlockRegistered("CheckSelectAll"))
					{
						StreamReader myStreamReader = new StreamReader(typeof(CheckBoxGridColumn).Assembly.GetManifestResourceStream(typeof(CheckBoxGridColumn),"CheckBoxGridColumnJs.js"));
						try
						{
							// The resource text is emitted verbatim inside a script tag, wrapped
							// in HTML comment markers.
							string strScript = "<script language='javascript'>\r\n<!--\r\n"+ myStreamReader.ReadToEnd()+"\r\n-->\r\n</script>";
							Owner.Page.RegisterClientScriptBlock("CheckSelectAll",strScript);
						}
						finally
						{
							if(myStreamReader!=null)
								myStreamReader.Dispose();
						}
					}
					#endregion
					break;
				case ListItemType.Item:
					cell.DataBinding+=new EventHandler(cell_DataBinding);
					cell.Controls.Add(itemCheck);
					break;
				case ListItemType.AlternatingItem:
					cell.DataBinding+=new EventHandler(cell_DataBinding);
					cell.Controls.Add(itemCheck);
					break;
				case ListItemType.EditItem:
					cell.DataBinding+=new EventHandler(cell_DataBinding);
					cell.Controls.Add(itemCheck);
					break;
				case ListItemType.SelectedItem:
					cell.DataBinding+=new EventHandler(cell_DataBinding);
					cell.Controls.Add(itemCheck);
					break;
				// Any other item type, such as the footer, gets the same item checkbox as a data
				// row.
				default:
					cell.DataBinding+=new EventHandler(cell_DataBinding);
					cell.Controls.Add(itemCheck);
					break;
			}
		}

		/// <summary>
		/// Event handler for the header check box checked change 
		/// event
		/// </summary>
		/// <param name="sender">Object that fired this event</param>
		/// <param name="e">Arguments for the event</param>
		private void headerCheck_CheckedChanged(object sender, 
			System.EventArgs e)
		{
			// Subscribers are raised before the rows are changed, so they still see the old row
			// checkbox states.
			if(SelectedChanged != null)
			{//触发事件
				SelectedChanged(sender,e);
			}
			CheckBox headerCheck =(CheckBox)sender;
			DataGrid myDataGrid = this.Owner;
			//check/uncheck all items
			for(int i=0;i<myDataGrid.Items.Count;i++)
			{
				// This assumes every entry in Items was built by InitializeCell and therefore
				// holds an "ItemCheck" box.
				CheckBox itemCheck =(CheckBox)myDataGrid.Items[i].FindControl("ItemCheck");
				if(headerCheck.Checked)
				{
					itemCheck.Checked=true;
				}
				else
				{
					itemCheck.Checked=false;
				}
			}
		}

		private void cell_HeaderDataBinding(object sender,EventArgs e)
		{
		}

		private void cell_DataBinding(object sender,EventArgs e)
		{
			TableCell cell =(TableCell)sender;
			CheckBox itemCheck =(CheckBox)cell.FindControl("ItemCheck");
		}

	}
}
