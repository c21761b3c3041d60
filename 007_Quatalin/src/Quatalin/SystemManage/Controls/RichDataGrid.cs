/*
 * Data grid whose row, header and pager CSS classes come from a numbered style code. At init it
 * applies code 2, fills in a default image folder only when none was set, and sets a 25-pixel
 * header height. Setting DatagridStyle stores the code and assigns the classes at once, and the
 * getter returns the stored code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JalneMex.Web;
using JalneMex.Data;
using JalneMex.Web.UI.WebControls.EzDataGrid;

namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// RichDataGrid 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:RichDataGrid runat=server></{0}:RichDataGrid>")]
	
	public class RichDataGrid : MyDataGrid
	{
		private string datagridStyle;
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			// A code given in markup is applied before init runs, so this line replaces it with 2;
			// a code set later in the page life cycle, such as in Page_Load, still takes effect.
			this.DatagridStyle="2";
			if(this.ImageDirectory=="")
			{
				this.ImageDirectory="../../Images/DataGrid/";
			}
			this.HeaderStyle.Height=25;
		}

		public string DatagridStyle
		{
			set
			{
				datagridStyle=value;
				// Codes 1 to 3 leave the pager class as it was, while 4 to 10 and every other
				// value also set it. An unknown code such as "0", or null, falls to default, which
				// gives only the header the OpaquePartMain class.
				switch(datagridStyle)
				{
					case "1":
						this.AlternatingItemStyle.CssClass="subnav";
						this.ItemStyle.CssClass="OpaquePartMain";
						this.HeaderStyle.CssClass="modhead";
						break;
					case "2":
						// Both row kinds share DataGridItem and differ by one extra class each,
						// the reverse of the pairing that code 10 uses.
						this.AlternatingItemStyle.CssClass="OpaquePartMain DataGridItem";
						this.ItemStyle.CssClass="subnav DataGridItem";
						this.HeaderStyle.CssClass="modhead";
						break;
					case "3":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="modhead";
						break;
					case "4":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="";
                        this.PagerStyle.CssClass = "modhead";
						break;
					case "5":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="OpaquePartMain";
						this.PagerStyle.CssClass = "";
						break;
					case "6":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="subnav";
						this.PagerStyle.CssClass = "";
						break;
					case "7":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="subnav";
						this.PagerStyle.CssClass = "modhead";
                        break;
					case "8":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="OpaquePartMain";
						this.PagerStyle.CssClass = "modhead";
						break;
					case "9":
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="OpaquePartMain";
						this.PagerStyle.CssClass = "";
                        break;
					case "10":
						this.AlternatingItemStyle.CssClass="OpaquePartMain";
						this.ItemStyle.CssClass="subnav";
						this.HeaderStyle.CssClass="modhead";
						this.PagerStyle.CssClass = "modhead";
						break;
					default:
						this.AlternatingItemStyle.CssClass="";
						this.ItemStyle.CssClass="";
						this.HeaderStyle.CssClass="OpaquePartMain";
						this.PagerStyle.CssClass="";
						break;
				}
			}
			get
			{return this.datagridStyle;}
		}
	}
}
