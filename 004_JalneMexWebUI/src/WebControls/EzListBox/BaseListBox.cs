/*
 * A ListBox implementing the shared Ez control interfaces: it reports the selected item's text and
 * value, keeps column metadata in ViewState and fills itself from a DataView. BindList clears the
 * items and adds one per view row, optionally after a leading item. SelectItemFromValue and
 * SelectItemFromText mark matching items, while ClearValue and ControlReadOnly reset the selection
 * and enablement.
 */
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Xml.Serialization;
namespace JalneMex.Web.UI.WebControls.EzListBox
{	
	public class BaseListBox:ListBox,IEzListControl,IEzControl,IMyControl
	{
		#region 接口成员

        public string ControlText
        {
            get
            {
                // With nothing selected, ControlText and ControlValue both read as an empty
                // string; with several items selected, SelectedItem gives the one with the lowest
                // index.
                if (this.SelectedItem != null)
                {
                    return this.SelectedItem.Text;
                }
                else
                {
                    return "";
                }
            }
            set
            {
               // The value passed in is matched against item values, not item texts, through
               // SelectItemFromValue.
               SelectItemFromValue(value);
            }
        }
        public string ControlValue
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    return this.SelectedItem.Value;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ;
            }
        }
        public string ColumnName
        {
            get
            {
                if (this.ViewState["ColumnName"] != null)
                    return this.ViewState["ColumnName"].ToString();
                else
                    return "";
            }
            set
            {
                this.ViewState["ColumnName"] = value;
            }
        }
        public DataType ColumnType
        {
            get
            {
                // Defaults match the grid column's: an empty name, StringType, a null value and
                // false for ColumnIsShow.
                if (this.ViewState["ColumnType"] != null)
                    return (DataType)this.ViewState["ColumnType"];
                else
                    return DataType.StringType;
            }
            set
            {
                this.ViewState["ColumnType"] = value;
            }
        }
        public object ColumnValue
        {
            get
            {
                if (this.ViewState["ColumnValue"] != null)
                    return this.ViewState["ColumnValue"];
                else
                    return null;
            }
            set
            {
                this.ViewState["ColumnValue"] = value;
            }
        }
        public void ClearValue()
        {
            // ClearSelection runs only when items exist; an empty list is left as is.
            if (this.Items.Count > 0)
            {
                this.ClearSelection();
            }
        }
        public bool ColumnIsShow
        {
            get
            {
                if (this.ViewState["ColumnIsShow"] != null)
                    return (bool)this.ViewState["ColumnIsShow"];
                else
                    return false;
            }
            set
            {
                this.ViewState["ColumnIsShow"] = value;
            }
        }
        public bool ControlReadOnly
        {
            get
                {
                  // Reads true when never set; Enabled changes only when the setter runs, which
                  // sets it to the inverse of the value.
                  if (this.ViewState["ControlReadOnly"]!=null)
                      return (bool)this.ViewState["ControlReadOnly"];
                  else
                      return true;
                }
            set
            {
                this.ViewState["ControlReadOnly"] = value;
                if (value)
                {
                    this.Enabled = false;
                }
                else
                this.Enabled=true;
            }
        }
		#endregion
        public void SelectItemFromText(string parm)
        {
            // A text with no matching item changes nothing, and earlier selections are not
            // cleared.
            if (this.Items.FindByText(parm) != null)
                this.Items.FindByText(parm).Selected = true;
        }
        #region 公共方法
        public void BindList(DataView dv,string textColumn,string valueColumn)
        {
            // Existing items are removed first, so each call replaces the whole list.
            this.Items.Clear();
            AddItems(dv,textColumn,valueColumn);

        }
        private void AddItems(DataView dv, string textColumn, string valueColumn)
        {
            int i = 0;
            for (i = 0; i < dv.Count; i++)
            {
                ListItem lt = new ListItem();
                // Each row's text and value cells are converted with ToString, so a DBNull cell
                // becomes an empty string. Rows are added in the view's order, after its sort and
                // filter.
                lt.Text = dv[i][textColumn].ToString();
                lt.Value = dv[i][valueColumn].ToString();
                this.Items.Add(lt);
            }
        }
        public void BindList(DataView dv, string textColumn, string valueColumn,object item)
        {
            this.Items.Clear();
            // item must be a ListItem or the cast throws InvalidCastException; it is placed before
            // all data rows.
            this.Items.Add((ListItem)item);
            AddItems(dv, textColumn, valueColumn);
        }
        public void RemoveSelectItems()
        {
        }
        public void SelectItemFromValue(string parm)
        {
            // A value with no matching item changes nothing, and other selected items stay
            // selected.
            if (this.Items.FindByValue(parm) != null)
                this.Items.FindByValue(parm).Selected = true;
        }
        #endregion
	}
}
