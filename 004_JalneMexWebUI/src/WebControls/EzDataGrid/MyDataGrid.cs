/*
 * Data grid that configures itself from an XML layout file when it initializes. OnInit turns off
 * automatic columns, makes sure DocumentPath names DataViewConfig.xml under the DocumentPath app
 * setting, then calls InstanceDataGrid. That method finds the Table element whose Id equals the
 * TableName kept in ViewState and reads the page size, sorting and which command buttons to show.
 * It then builds one grid column per child of the table's last child, and finally calls
 * CreateButtons. The table's first child holds the button settings, with Edit, Delete and Select
 * at child positions 0, 1 and 2.
 */
namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Xml;
	using JalneMex.XML;

	/// <summary>
	///		MyDataGrid 的摘要说明。
	/// </summary>
	[DefaultEvent("PageNavigate")]
	public class MyDataGrid : EzBaseDataGrid
	{
		/// <summary>
		/// Reads as an empty string when unset.
		/// </summary>
		public string DocumentPath
		{
			get
			{
				if(ViewState["DocumentPath"] != null)
					return ViewState["DocumentPath"].ToString();
				return "";
			}
			set 
			{
				ViewState["DocumentPath"] = value;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			this.AutoGenerateColumns = false;
			// The first check covers a missing key and the second covers an empty path. The
			// setting is trimmed before the file name is appended, so "Config/ " gives
			// "Config/DataViewConfig.xml".
			if(ViewState["DocumentPath"] == null)
				ViewState["DocumentPath"] = System.Configuration.ConfigurationSettings.AppSettings["DocumentPath"].Trim() +"DataViewConfig.xml";
			if(DocumentPath == null || DocumentPath == "")
			{
				DocumentPath = System.Configuration.ConfigurationSettings.AppSettings["DocumentPath"].Trim() +"DataViewConfig.xml";
			}
			// Columns and buttons are rebuilt during init on every request.
			this.InstanceDataGrid();
		}

		/// <summary>
		/// 根据之前设计好的Config配置文件，自动完成DataWindow之相关的外观设置
		/// </summary>
		public void InstanceDataGrid()
		{
			MyReadXml myDataSource = new MyReadXml();
			XmlNode columnNode = null;
			XmlNode DataWindow = null;
			int i = 0;
			int j=0;
			// Returns without changes when no path is stored.
			if(ViewState["DocumentPath"] == null)
				return;
			myDataSource.DocumentPath = ViewState["DocumentPath"].ToString();
			myDataSource.GetInstanceXmlDc();
			// TableName must already be stored in ViewState, because its value selects the Table
			// element by its Id attribute.
			DataWindow = myDataSource.GetXmlNode("Table","Id",ViewState["TableName"].ToString());
			// PageSize must be an integer string. Each Show flag and AllowSorting counts as set
			// only when its trimmed value is exactly "True", so "true" means off.
			this.PageSize = int.Parse(DataWindow.Attributes["PageSize"].Value.ToString());
			if(DataWindow.Attributes["ShowEdit"].Value.Trim() =="True")
			{
				// Buttons are added in the order Edit, Select, Delete, although their settings sit
				// at child positions 0, 2 and 1.
				ButtonItems.Add(this.CreateButtonItems(DataWindow.FirstChild.ChildNodes[0],ButtonCommandName.Edit)); 
			}
			if(DataWindow.Attributes["ShowSelect"].Value.Trim() =="True")
			{
				ButtonItems.Add(this.CreateButtonItems(DataWindow.FirstChild.ChildNodes[2],ButtonCommandName.Select)); 
			}
			if(DataWindow.Attributes["ShowDelete"].Value.Trim() =="True")
			{
				ButtonItems.Add(this.CreateButtonItems(DataWindow.FirstChild.ChildNodes[1],ButtonCommandName.Delete)); 
			}
			if(DataWindow.Attributes["AllowSorting"].Value.Trim() =="True")
				this.AllowSorting = true;
			else
				this.AllowSorting = false;
			if (DataWindow.Attributes["ShowNo"].Value.Trim() =="True")
			{
				// The numbering column goes to position 0 before any configured column is added.
				OrderGridColumn myItemTemplateColumn=new OrderGridColumn(); 
				this.Columns.AddAt(0,myItemTemplateColumn); 
			}
			columnNode = DataWindow.LastChild;
			for(i=0;i<columnNode.ChildNodes.Count;i++)
			{
				System.Xml.XmlNode xNode = columnNode.ChildNodes[i] ; 
				System.Web.UI.WebControls.DataGridColumn thisColumn = null;
				// Each child describes one column. ColumnStyle is matched case-sensitively and
				// picks both the column class and which attributes of the node's first child are
				// read.
				switch (xNode.Attributes["ColumnStyle"].Value.Trim() )
				{
					case "Button":
						thisColumn = new ButtonColumn();  
						((ButtonColumn)thisColumn).DataTextField =xNode.Attributes["ColumnName"].Value.Trim() ;
						// Only the exact value "Link" makes a link button; anything else makes a
						// push button.
						if(xNode.ChildNodes[0].Attributes["ButtonType"].Value.Trim() =="Link")
						{
							((ButtonColumn)thisColumn).ButtonType = ButtonColumnType.LinkButton;
						}
						else
						{
							((ButtonColumn)thisColumn).ButtonType = ButtonColumnType.PushButton;
						}
						// Config column i goes to index i+1, leaving index 0 for a numbering or
						// check box column; for example, i=2 lands at index 3. When fewer columns
						// exist yet, it goes to the end.
						this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
					case "DateTime":
						// The date format, current-date format and separator all come from the
						// first child, and the separator is not trimmed.
						thisColumn = new DateTimeGridColumn();
						((DateTimeGridColumn)thisColumn).DataField =xNode.Attributes["ColumnName"].Value.Trim() ;
						((DateTimeGridColumn)thisColumn).DateFormat =xNode.ChildNodes[0].Attributes["DateFormat"].Value.Trim() ;
						((DateTimeGridColumn)thisColumn).NowFormat =xNode.ChildNodes[0].Attributes["NowFormat"].Value.Trim() ;
						((DateTimeGridColumn)thisColumn).Split=xNode.ChildNodes[0].Attributes["SplitChar"].Value ;
						this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
					case "Label":
						thisColumn = new LabelGridColumn();
						((BoundColumn)thisColumn).DataField =xNode.Attributes["ColumnName"].Value.Trim() ;
						this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
					case "CheckBox":
						thisColumn = new CheckBoxGridColumn(); 
						// Check box columns always go to position 0, ahead of a numbering column.
						// With ShowNo on, the numbering column moves to position 1.
						this.Columns.AddAt(0,thisColumn); 
						break;
					case "Link":
						thisColumn = new HyperLinkColumn();  
						((HyperLinkColumn)thisColumn).DataTextField =xNode.Attributes["ColumnName"].Value.Trim() ;
						((HyperLinkColumn)thisColumn).NavigateUrl=xNode.ChildNodes[0].Attributes["Src"].Value.Trim() ;
						//当前列的导航URL
						((HyperLinkColumn)thisColumn).Target=xNode.ChildNodes[0].Attributes["TargetName"].Value.Trim() ;//当前列的Target
						this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
					case "OpenWin":
						thisColumn = new OpenWinGridColumn();
						((OpenWinGridColumn)thisColumn).DataField =xNode.Attributes["ColumnName"].Value.Trim() ;
						((OpenWinGridColumn)thisColumn).JavascriptUrl=xNode.ChildNodes[0].Attributes["JavascriptUrl"].Value.Trim() ;
						((OpenWinGridColumn)thisColumn).ContentUrl=xNode.ChildNodes[0].Attributes["Src"].Value.Trim() ;
						// Each child of this node supplies one name and one value, added to
						// ParmName and ParmValue at the same index. For example, two children
						// leave two entries in each list.
						XmlNode childNodes = xNode.ChildNodes[0];
						((OpenWinGridColumn)thisColumn).ParmName = new ArrayList();
						((OpenWinGridColumn)thisColumn).ParmValue = new ArrayList();
						for (j=0;j<childNodes.ChildNodes.Count;j++)
						{
							((OpenWinGridColumn)thisColumn).ParmName.Add(childNodes.ChildNodes[j].Attributes["ParmName"].Value.Trim());
							((OpenWinGridColumn)thisColumn).ParmValue.Add(childNodes.ChildNodes[j].Attributes["ParmValue"].Value.Trim());
						}
						this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
					case "Mulite":
						thisColumn = new MuliteGridColumn();
						((BoundColumn)thisColumn).DataField =xNode.Attributes["ColumnName"].Value.Trim() ;
							this.Columns.AddAt(Math.Min(i+1,this.Columns.Count),thisColumn); 
						break;
				}

				// The show, name and type settings are applied before the header and styles.
				CreateTableInfor(thisColumn,xNode);
				// The caption is wrapped in a one-cell table so the header is centred, unwrapped,
				// bold and 12 pixels high.
				thisColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>"+xNode.Attributes["ColumnCaption"].Value.Trim()+"</b></font></td></tr></table>";
				thisColumn.ItemStyle.Wrap = false;
				// An empty ColumnLength leaves the width unset. Otherwise it must be an integer,
				// and it sets both the header and item widths in pixels.
				if(xNode.Attributes["ColumnLength"].Value.Trim() != "")
				{
					thisColumn.HeaderStyle.Width = System.Web.UI.WebControls.Unit.Pixel(int.Parse(xNode.Attributes["ColumnLength"].Value.Trim()));//列的长度
					thisColumn.ItemStyle.Width =System.Web.UI.WebControls.Unit.Pixel(int.Parse(xNode.Attributes["ColumnLength"].Value.Trim())) ;//列的长度
				}
				// Only lower-case center, left and right are recognised; other values keep the
				// default alignment.
				if(xNode.Attributes["ColumnAlign"].Value.Trim() =="center")
				{
					thisColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
				}
				if(xNode.Attributes["ColumnAlign"].Value.Trim() =="left")
				{
					thisColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
				}
				if(xNode.Attributes["ColumnAlign"].Value.Trim() =="right")
				{
					thisColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
				}
				// The column is visible only for the exact value "True".
				if(xNode.Attributes["Visible"].Value.Trim() =="True")
					thisColumn.Visible = true;
				else
					thisColumn.Visible = false;

			}
			this.HeaderStyle.HorizontalAlign=System.Web.UI.WebControls.HorizontalAlign.Center;
			this.HeaderStyle.VerticalAlign=System.Web.UI.WebControls.VerticalAlign.Middle;
			// CreateButtons runs after ButtonItems holds the enabled command buttons.
			this.CreateButtons();
		}

		/// <summary>
		/// Copies one button's settings from its config node. HeaderText, CommandText, ShowImage,
		/// InforText and ClientClickJs must all be present, and ShowImage is on only for "True".
		/// </summary>
		private ButtonCommandItem CreateButtonItems(System.Xml.XmlNode xmlNode,ButtonCommandName commandName)
		{
			ButtonCommandItem item = new ButtonCommandItem();
			item.HeaderText = xmlNode.Attributes["HeaderText"].Value.ToString();
			item.CommandText = xmlNode.Attributes["CommandText"].Value.ToString();
			if(xmlNode.Attributes["ShowImage"].Value.Trim() =="True")
				item.ShowImage = true;
			else
				item.ShowImage = false;
			item.InforText = xmlNode.Attributes["InforText"].Value.ToString();
			item.CommandName  = commandName;
			item.ClientClickJs = xmlNode.Attributes["ClientClickJs"].Value.ToString(); 
			return item;

		}
		/// <summary>
		/// Applies column metadata only to columns that implement IBaseGridColumn. When
		/// ColumnIsShow is "True", only that flag is set. Otherwise the flag is cleared and
		/// ColumnName and ColumnType are copied. A ColumnType other than String, DateTime or Number
		/// leaves the type unchanged.
		/// </summary>
		private void CreateTableInfor(DataGridColumn column,System.Xml.XmlNode xmlNode)
		{
			if(column is IBaseGridColumn )
			{
				if(xmlNode.Attributes["ColumnIsShow"].Value.Trim() =="True")
					((IBaseGridColumn)column).ColumnIsShow = true;
				else
				{
					((IBaseGridColumn)column).ColumnIsShow = false;
					((IBaseGridColumn)column).ColumnName = xmlNode.Attributes["ColumnName"].Value.Trim();
					switch(xmlNode.Attributes["ColumnType"].Value.Trim())
					{
						case "String":
							((IBaseGridColumn)column).ColumnType = DataType.String;
							break;
						case "DateTime":
							((IBaseGridColumn)column).ColumnType = DataType.DateTime;
							break;
						case "Number":
							((IBaseGridColumn)column).ColumnType = DataType.Number;
							break;
					}
				}
			}
			
		}

	}
}
