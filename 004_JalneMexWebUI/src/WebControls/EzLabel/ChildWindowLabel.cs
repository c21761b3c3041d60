/*
 * Label that can display a lookup result instead of the value it is given. When a DataTable is
 * stored, setting ControlText filters the table's default view with RowFilter, with the value
 * substituted for each "?". It then shows the HiddenColumn field of the first matching row.
 * Without a table it shows the value itself, and in either case the raw value goes to
 * ControlValue. Dt, RowFilter and HiddenColumn are write-only and kept in ViewState.
 */
namespace JalneMex.Web.UI.WebControls.EzLabel
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JalneMex.Common;
	using JalneMex.XML;
    public class ChildWindowLabel : BaseLabel, IEzControl, IMyControl
    {
        private MyConvert convert = new MyConvert();

        public ChildWindowLabel()
            : base()
        {
        }

        #region IEzControl 成员

        public string ControlText
        {
            get
            {
                return this.Text;
            }
            set
            {
                DataTable dt = null;
                DataView dv = null;
                string rowFilter = "";
                if (ViewState["Dt"] != null)
                {
                    dt = (DataTable)ViewState["Dt"];
                    dv = dt.DefaultView;
                    if (ViewState["RowFilter"] != null)
                    {
                        rowFilter = ViewState["RowFilter"].ToString();

                        // Single quotes are doubled, so for the value a'b the filter "Code='?'"
                        // becomes "Code='a''b'".
                        rowFilter = rowFilter.Replace("?", value == null ? value : value.Replace("'", "''"));

                        // The filter stays on the table's default view after this call.
                        dv.RowFilter = rowFilter;
                    }
                    // When no row matches, the text is empty. When a row matches, HiddenColumn
                    // must be set.
                    if (dv.Count > 0)
                    {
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
            set
            {
                ViewState["Dt"] = value;
            }
        }

        public string RowFilter
        {
            set
            {
                ViewState["RowFilter"] = value;
            }
        }

        public string HiddenColumn
        {
            set
            {
                ViewState["HiddenColumn"] = value;
            }
        }

        #endregion
    }
}
