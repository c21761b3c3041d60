/*
 * A DataGrid column that shows a field's value and, when the value is not blank, adds a clickable
 * glyph. The glyph calls the client function ShowContent with a URL built from ContentUrl plus
 * query parameters read from the same row. The header cell also carries a script include for
 * JavascriptUrl. DataField, ContentUrl and JavascriptUrl are plain fields, whereas the
 * IBaseGridColumn members live in ViewState.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public class OpenWinGridColumn : DataGridColumn ,IBaseGridColumn 
	{
		private string dataField;
		private string javascriptUrl ;
		private string contentUrl ;
		/// <summary>
		/// These are parallel lists. Entry i of ParmValue names the row column whose value fills
		/// query key i of ParmName, so ParmValue needs at least as many entries as ParmName.
		/// </summary>
		private ArrayList parmName = new ArrayList();
		private ArrayList parmValue = new ArrayList();

		public  string DataField
		{
			get
			{
				return dataField;
			}
			set
			{
				dataField = value;
			}
		}

		public string ContentUrl
		{
			set
			{
				contentUrl = value;
			}
		}

		public string JavascriptUrl
		{
			set
			{
				javascriptUrl = value;
			}
		}

		public ArrayList ParmName
		{
			get
			{
				return parmName;
			}
			set
			{
				parmName = value;
			}
		}

		public ArrayList ParmValue
		{
			get
			{
				return parmValue;
			}
			set
			{
				parmValue = value;
			}
		}

		public OpenWinGridColumn()
		{
		}

		public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType) 
		{
			base.InitializeCell(cell, columnIndex, itemType);
			switch (itemType) 
			{
				case System.Web.UI.WebControls.ListItemType.Header:
					cell.DataBinding += new EventHandler(cell_HeaderDataBinding);
					cell.Text = this.HeaderText ;
					// JavascriptUrl must be set before cells are created, or Trim throws on null.
					cell.Text = cell.Text+"<SCRIPT language='javascript' src='"+javascriptUrl.Trim()+"'></SCRIPT>"; 
					break;
				case System.Web.UI.WebControls.ListItemType.Item:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
				case System.Web.UI.WebControls.ListItemType.AlternatingItem:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
				case System.Web.UI.WebControls.ListItemType.EditItem:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					// Selected, footer, pager and separator items get no data-binding handler
					// here.
					break;
			}
		}

		private void cell_DataBinding(object sender, EventArgs e) 
		{
			TableCell c = (TableCell)sender;
			string url;
			int i =0;
			ArrayList vals = new ArrayList();
			DataGridItem d = (DataGridItem)c.NamingContainer;
			DataView s = (DataView)Owner.DataSource ;
			// The value is HTML-encoded, and a DBNull field gives "", which skips the link
			// entirely.
			c.Text  = HttpUtility.HtmlEncode(s[d.DataSetIndex][dataField].ToString()) ;
			if (c.Text.Trim() !="")
			{
				i = 0;
				while (i<parmName.Count)
				{
					// Values are URL-encoded with the response's content encoding, but keys are
					// appended unencoded.
					vals.Add(HttpUtility.UrlEncode(s[d.DataSetIndex][parmValue[i].ToString()].ToString(), c.Page.Response.ContentEncoding));
					i++;
				}
				if (parmName.Count==0)
				{
					url = contentUrl;
				}
				else
				{
					// With ParmName {"id","kind"}, ParmValue {"OrderId","Kind"} and a row holding
					// 5 and "a b", the URL becomes ContentUrl + "?id=5&kind=a+b".
					url = contentUrl+"?";
					i=0;
					while(i<parmName.Count) 
					{
						if (i==0) 
						{
							 url =url+parmName[i].ToString()+"="+vals[i].ToString();
						}
						else
						{
							url =url+"&"+parmName[i].ToString()+"="+vals[i].ToString();
						}
						i++;
					}
				}
					c.Text = c.Text+"<span style='FONT-SIZE: 8pt; CURSOR: hand; FONT-FAMILY: Webdings' onclick='javascript:return ShowContent(\""+url.Trim()+"\",\"\",\"fsdfs\", 230, 400);' title='查看详细信息'>6</span>" ; 
			}
		}

		private void cell_HeaderDataBinding(object sender, EventArgs e) 
		{
		}

		#region IBaseGridColumn 成员

		public string ColumnName
		{
			get
			{
				if (this.ViewState["ColumnName"]!=null)
					return this.ViewState["ColumnName"].ToString();
				return "" ;
			}
			set
			{
				this.ViewState["ColumnName"] = value ;
			}
		}

		public DataType ColumnType
		{
			get
			{
				if (this.ViewState["ColumnType"]!=null)
					return (DataType)this.ViewState["ColumnType"];
				return DataType.STRING;
			}
			set
			{
				this.ViewState["ColumnType"] = value ;
			}
		}

		public object ColumnValue
		{
			get
			{
				if (this.ViewState["ColumnValue"]!=null)
					return this.ViewState["ColumnValue"];
				return null;
			}
			set
			{
				this.ViewState["ColumnValue"] = value ;
			}
		}

		public bool ColumnIsShow
		{
			get
			{
				if (this.ViewState["ColumnIsShow"]!=null)
					return (bool)this.ViewState["ColumnIsShow"];
				return false ;
			}
			set
			{
				this.ViewState["ColumnIsShow"] = value ;
			}
		}

		#endregion
	}
}
