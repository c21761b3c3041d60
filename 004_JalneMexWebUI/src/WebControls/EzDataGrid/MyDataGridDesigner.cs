/*
 * Builds the design-time preview for MyDataGrid by reading the grid's table definition from an XML
 * document and rendering an ordinary DataGrid set up from it. GetDesignTimeHtml finds the Table
 * node whose Id equals TableName and applies its page size, sorting and row-number settings. It
 * adds one BoundColumn per child of that node's last child and collects Edit, Select and Delete
 * button items from its first child into buttonItems. CreateButtons then turns those items into
 * columns through EzDataGridService, choosing the image or text variant of each. The rendered
 * DataGrid markup is what the designer shows.
 */
using System;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;

using JalneMex.XML;
using JalneMex.Service;
namespace JalneMex.Web.UI.WebControls.EzDataGrid 
{
	/// <summary>
	/// MyDataGrid设计器类
	/// </summary>
	public class MyDataGridDesigner
			:ControlDesigner
	{
		/// <summary>
		/// Set in Initialize and read for TableName, DocumentPath and ImageDirectory, so Initialize
		/// must run before GetDesignTimeHtml.
		/// </summary>
		private MyDataGrid myDataGrid;
		/// <summary>
		/// Filled by GetDesignTimeHtml and read by CreateButtons; the two share this field instead
		/// of passing the items as an argument.
		/// </summary>
		private CommandItemCollection buttonItems = new CommandItemCollection();
		private EzDataGridService dataGridService = new EzDataGridService();
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);
			myDataGrid = (MyDataGrid)component;
		}
        public MyDataGridDesigner()
		{
		}
		/// <summary>
		/// 在页面中显示的HTML代码
		/// </summary>
		/// <returns></returns>
		public override string GetDesignTimeHtml()
		{
            DataGrid myDg = new DataGrid();
			// Replaced on every call so that repeated redraws do not add the same button columns
			// again.
			this.buttonItems = new CommandItemCollection();
			// If either setting is empty, nothing is configured and an empty DataGrid with no
			// columns is rendered.
			if( myDataGrid.TableName != "" && myDataGrid.DocumentPath != "" )
			{
				
				MyReadXml rXml = new MyReadXml();
				System.Xml.XmlNode columnNodeRoot = null;
				System.Xml.XmlNode tableNode = null;
				
				rXml.DocumentPath = myDataGrid.DocumentPath;
				rXml.GetInstanceXmlDc();
				tableNode = rXml.GetXmlNode("Table","Id",myDataGrid.TableName);
				// The PageSize attribute must hold an integer string, because int.Parse throws on
				// anything else.
				myDg.PageSize = int.Parse(tableNode.Attributes["PageSize"].Value.ToString());
				//添加按钮列
				if( tableNode.Attributes["ShowEdit"].Value.Trim() == "True")
				{
					// Button definitions are read by position under the table's first child: index
					// 0 is Edit, 1 is Delete and 2 is Select. Items are added in the order Edit,
					// Select, Delete, which is the order their columns appear.
					this.buttonItems.Add(this.CreateButtonItems(tableNode.FirstChild.ChildNodes[0],ButtonCommandName.Edit));
				}
				if( tableNode.Attributes["ShowSelect"].Value.Trim() == "True")
				{
					this.buttonItems.Add(this.CreateButtonItems(tableNode.FirstChild.ChildNodes[2],ButtonCommandName.Select));
				}

				if( tableNode.Attributes["ShowDelete"].Value.Trim() == "True")
				{
					this.buttonItems.Add(this.CreateButtonItems(tableNode.FirstChild.ChildNodes[1],ButtonCommandName.Delete));
				}
				// Flag attributes match only the exact trimmed text "True"; "true" or any other
				// value counts as false.
				if( tableNode.Attributes["AllowSorting"].Value.Trim() == "True")
				{
					myDg.AllowSorting = true;
				}
				else
				{
					myDg.AllowSorting = false;
				}
				if( tableNode.Attributes["ShowNo"].Value.Trim() == "True")
				{
					OrderGridColumn order = new OrderGridColumn();
					// The row-number column goes first; bound columns are appended after it and
					// button columns come last.
					myDg.Columns.AddAt(0,order);
				}

				// Each child of the table node's last child becomes one BoundColumn, in document
				// order.
				columnNodeRoot = tableNode.LastChild;
				
				for(int i=0;i<columnNodeRoot.ChildNodes.Count;i++)
				{
					System.Xml.XmlNode columnNode = columnNodeRoot.ChildNodes[i];
					
					BoundColumn dbColumn = null;
					dbColumn = new BoundColumn();
					dbColumn.DataField = columnNode.Attributes["ColumnName"].Value.Trim();
					myDg.Columns.Add(dbColumn);
					// The caption is placed unescaped in a one-cell, no-wrap, centered table in
					// bold 12px text.
					dbColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'>" 
						+ "<b>" + columnNode.Attributes["ColumnCaption"].Value.Trim() +"</b>" + "</font></td></tr></table>";
					dbColumn.ItemStyle.Wrap  = false;
					// An empty ColumnLength leaves the width unset; "120" gives both header and
					// items a width of 120 pixels.
					if( columnNode.Attributes["ColumnLength"].Value.Trim() != "")
					{
						dbColumn.HeaderStyle.Width = Unit.Pixel(int.Parse(columnNode.Attributes["ColumnLength"].Value.Trim()));
						dbColumn.ItemStyle.Width = Unit.Pixel(int.Parse(columnNode.Attributes["ColumnLength"].Value.Trim()));
					}
					// Alignment matches lowercase words only; "Center" matches none of the three
					// and keeps the default alignment.
					if( columnNode.Attributes["ColumnAlign"].Value.Trim() == "center" )
					{
						dbColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
					}
					if( columnNode.Attributes["ColumnAlign"].Value.Trim() == "left" )
					{
						dbColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
					}
					if( columnNode.Attributes["ColumnAlign"].Value.Trim() == "right" )
					{
						dbColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
					}
					if( columnNode.Attributes["Visible"].Value.Trim() == "True" )
					{
						dbColumn.Visible = true;
					}
					else
					{
						dbColumn.Visible = false;
					}
				}
                myDg.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                myDg.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
				
				// Button columns are appended after all bound columns.
				this.CreateButtons(myDg);
			}
			System.IO.StringWriter sw = new System.IO.StringWriter();
			System.Web.UI.HtmlTextWriter tw = new System.Web.UI.HtmlTextWriter(sw);
			myDg.RenderControl(tw);
			return sw.ToString();
		}
		/// <summary>
		/// 创建按钮项
		/// </summary>
		/// <param name="xmlNode"></param>
		/// <param name="commandName"></param>
		/// <returns></returns>
		private ButtonCommandItem CreateButtonItems(System.Xml.XmlNode xmlNode,ButtonCommandName commandName)
		{
			ButtonCommandItem buttonCommand = new ButtonCommandItem();
			buttonCommand.HeaderText = xmlNode.Attributes["HeaderText"].Value.ToString();
			buttonCommand.CommandText = xmlNode.Attributes["CommandText"].Value.ToString();
			if( xmlNode.Attributes["ShowImage"].Value.Trim() == "True" )
				buttonCommand.ShowImage = true;
			else 
				buttonCommand.ShowImage = false;

			buttonCommand.InforText = xmlNode.Attributes["InforText"].Value.ToString();
			// The command kind comes from the caller, not from the XML. CreateButtons uses it to
			// choose the column type.
			buttonCommand.CommandName = commandName;
			return buttonCommand;
		}
		/// <summary>
		/// 创建按钮列
		/// </summary>
		/// <param name="datagrid">mydatagrid控件</param>
		public virtual void CreateButtons(DataGrid datagrid )
		{
			//如果一个按钮都没有
			if( this.buttonItems.Count == 0)
				return;

			//遍历这个集合, 然后分别相应的按钮列
			for( int foreachIndex = 0; foreachIndex < buttonItems.Count; foreachIndex++ )
			{
				ButtonCommandItem cmdItem = buttonItems[foreachIndex];
				
				// Only Edit becomes an EditCommandColumn; Select and Delete become ButtonColumns.
				if( cmdItem.CommandName == ButtonCommandName.Edit )
				{
					//创建编辑列
					EditCommandColumn editColumn = this.CreateEditColumn(cmdItem);
					datagrid.Columns.Add(editColumn);
				}
				else
				{
					//创建按钮列
					ButtonColumn buttonColumn = this.CreateButtonColumn(cmdItem);
					datagrid.Columns.Add(buttonColumn);
				}
			}
			
		}
		/// <summary>
		/// 创建编辑列
		/// </summary>
		/// <param name="commandItem">按钮项</param>
		/// <returns></returns>
		private EditCommandColumn CreateEditColumn( ButtonCommandItem commandItem )
		{
			if( commandItem.ShowImage == true)
			{
				// The image path is a plain concatenation with no separator added: "img/" plus
				// "edit.gif" gives "img/edit.gif".
				return dataGridService.CreateImageEditColumn(commandItem.HeaderText,
					myDataGrid.ImageDirectory + commandItem.CommandText,
					commandItem.InforText,commandItem.ClientClickJs);
			}
			else
				return dataGridService.CreateEditColumn(
				commandItem.HeaderText,commandItem.CommandText,commandItem.ClientClickJs);
		}
		/// <summary>
		/// 创建按钮列
		/// </summary>
		/// <param name="commandItem">按钮项</param>
		/// <returns></returns>
		private ButtonColumn CreateButtonColumn( ButtonCommandItem commandItem)
		{
			//生成图片按钮
			if( commandItem.ShowImage == true)
			{
				// CommandName.ToString() yields the enum member name, for example "Delete", which
				// becomes the column's command name.
				return dataGridService.CreateImageButtonColumn(commandItem.HeaderText,
					myDataGrid.ImageDirectory+commandItem.CommandText,
					commandItem.InforText,commandItem.CommandName.ToString(),
					commandItem.ClientClickJs);
			}
			else
				return dataGridService.CreateButtonColumn(
					commandItem.HeaderText,
					commandItem.CommandText,commandItem.CommandName.ToString(),
					commandItem.ClientClickJs);
		}
	}
}
