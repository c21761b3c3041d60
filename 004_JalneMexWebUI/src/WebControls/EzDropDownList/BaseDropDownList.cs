/*
 * A DropDownList that carries the same view-state column metadata as the other Ez controls and
 * adds helpers to fill it from a DataView and to select an item by text or by value. ControlText
 * and ControlValue both read the selected item's Value, and writing ControlText selects by value.
 * Filling always clears the existing items first; the three-argument BindList also inserts a blank
 * lead item.
 */
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Data;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzDropDownList
{
	public class BaseDropDownList : System.Web.UI.WebControls.DropDownList,IEzListControl 
	{

		public BaseDropDownList()
		{
		}

        #region EzOde

        public string ControlText
        {
            get
            {
                // With no items there is no selected item, so the getter returns an empty string.
                if (this.SelectedItem != null)
                {
                    return this.SelectedItem.Value;
                }
                else
                {
                    return "";
                }
            }
            // An unmatched value leaves the current selection in place.
            set { SelectItemFromValue(value); }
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
            }
        }

        public string ColumnName
        {
            get
            {
                if (ViewState["ColumnName"] != null)
                    return ViewState["ColumnName"].ToString();
                else
                    return "";
            }
            set { ViewState["ColumnName"] = value; }
        }

        public DataType ColumnType
        {
            get
            {
                if (ViewState["ColumnType"] != null)
                    return (DataType)ViewState["ColumnType"];
                else
                    return (DataType)0;
            }
            set { ViewState["ColumnType"] = value; }
        }

        public object ColumnValue
        {
            get
            {
                if (ViewState["ColumnValue"] != null)
                    return ViewState["ColumnValue"];
                else
                    return null;
            }
            set { ViewState["ColumnValue"] = value; }
        }

        public bool ColumnIsShow
        {
            get
            {
                if (ViewState["ColumnIsShow"] != null)
                    return (bool)ViewState["ColumnIsShow"];
                else
                    return false;
            }
            set { ViewState["ColumnIsShow"] = value; }
        }

        public void ClearValue()
        {
            // With no item flagged, a DropDownList treats its first item as selected, which after
            // BindList is the blank lead item.
            if (this.Items.Count > 0)
            {
                this.ClearSelection();
            }
        }

        public bool ControlReadOnly
        {
            get
            {
                // Reads true until a value is set, but Enabled changes only in the setter, so an
                // untouched list is still enabled.
                if (ViewState["ControlReadOnly"] != null)
                    return (bool)ViewState["ControlReadOnly"];
                else
                    return true;
            }
            set
            {
                ViewState["ControlReadOnly"] = value;
                // The list is disabled rather than given a readonly attribute, and a disabled
                // select posts no value back.
                this.Enabled = !value;
            }
        }

        #endregion


        /// <summary>
        /// 从文本属性为参数的选项中选定相匹配的选项
        /// </summary>
        /// <param name="parm">匹配文本属性的参数</param>
        public void SelectItemFromText(string parm)
        {
            // With no match nothing changes. ClearSelection runs first because a DropDownList
            // throws at render time when more than one item is selected.
            if (this.Items.FindByText(parm) != null)
            {
                this.ClearSelection();
                this.Items.FindByText(parm).Selected = true;
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="dv">提供综合信息的数据源</param>
        /// <param name="textColumn">绑定到文本的属性</param>
        /// <param name="valueColumn">绑定到值的属性</param>
        public void BindList(DataView dv, string textColumn, string valueColumn)
        {
            ListItem li = new ListItem();

            this.Items.Clear();

            // Example: a view with two rows gives three items, the first being this blank one with
            // value 0, which ControlValue returns when nothing else is chosen.
            li.Value = "0";
            li.Text = "";
            this.Items.Add(li);

            AddItems(dv, textColumn, valueColumn);
        }
        private void AddItems(DataView dv, string textColumn, string valueColumn)
        {
            ListItem li = new ListItem();
            // Each row's text and value columns become strings, DBNull becoming an empty string; a
            // column name missing from the view throws.
            for (int i = 0; i < dv.Count; i++)
            {
                li = new ListItem();

                li.Text = dv[i][textColumn].ToString();
                li.Value = dv[i][valueColumn].ToString();

                this.Items.Add(li);
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="dv">提供综合信息的数据源</param>
        /// <param name="textColumn">绑定到文本的属性</param>
        /// <param name="valueColumn">绑定到值的属性</param>
        /// <param name="item">第一行显示的属性</param>
        public void BindList(DataView dv, string textColumn, string valueColumn, object item)
        {
            this.Items.Clear();
            // item must be a ListItem or the cast throws; here the caller chooses the lead item's
            // text and value.
            this.Items.Add((ListItem)item);
            AddItems(dv, textColumn, valueColumn);
        }

        public void RemoveSelectItems()
        {
        }

        /// <summary>
        /// 从值属性为参数的选项中选定相匹配的选项
        /// </summary>
        /// <param name="parm">要匹配的值属性的参数</param>
        public void SelectItemFromValue(string parm)
        {
            // Same matching as SelectItemFromText but on each item's Value; ControlText's setter
            // goes through here.
            if (this.Items.FindByValue(parm) != null)
            {
                this.ClearSelection();
                this.Items.FindByValue(parm).Selected = true;
            }
        }
	}
}
