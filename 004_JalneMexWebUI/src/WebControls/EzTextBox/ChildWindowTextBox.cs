/*
 * A BaseTextBox whose ControlText setter can look the given value up in a view-state DataTable and
 * show another column of the first matching row, while ControlValue keeps the value passed in. Dt,
 * RowFilter and HiddenColumn are write-only inputs to that lookup.
 */
using System;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Data;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	public class ChildWindowTextBox : BaseTextBox,IEzControl 
	{
		private MyConvert convert = new MyConvert();
		public ChildWindowTextBox()
		{
		}




        /// <summary>
        /// Listing IEzControl again on the class makes interface calls reach this member; through a
        /// BaseTextBox reference the base ControlText runs instead.
        /// </summary>
        new public string ControlText
        {
            get { return this.Text; }
            set 
            {
                if (ViewState["Dt"] != null)
                {
                    DataView dv = ((DataTable)ViewState["Dt"]).DefaultView;
                    string rowFilter="";
                    if (ViewState["RowFilter"] != null)
                    {
                        rowFilter = ViewState["RowFilter"].ToString();
                        // Each ? becomes the value with quotes doubled: filter Code = '?' and
                        // value O'Hara give Code = 'O''Hara'.
                        rowFilter = rowFilter.Replace("?", value == null ? value : value.Replace("'", "''"));
                        dv.RowFilter = rowFilter;
                    }
                    if (dv.Count > 0)
                    {
                        // HiddenColumn must be set once a row matches, or reading its name throws.
                        this.Text = convert.ToString(dv[0][ViewState["HiddenColumn"].ToString()]);
                    }
                    else
                    {
                        this.Text = "";
                    }
                }
                else
                {
                    this.Text = value;
                }
                ControlValue = value;
            }
        }





		public DataTable Dt
		{
			set { ViewState["Dt"] = value; }
		}

		public string RowFilter
		{
			set { ViewState["RowFilter"] = value; }
		}

		public string HiddenColumn
		{
			set { ViewState["HiddenColumn"] = value; }
		}
	}
}
