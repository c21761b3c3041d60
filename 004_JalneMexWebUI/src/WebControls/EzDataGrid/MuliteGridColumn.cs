/*
 * A DataGrid bound column that puts its raw HeaderText into the header cell and passes each bound
 * cell's text through JudgeFunction.ReplaceHtmlEncode after binding. Its Column properties keep
 * per-column metadata in view state so it survives postbacks, reading as an empty string, DataType
 * 0, null and false while unset.
 */
using System;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
    public class MuliteGridColumn : System.Web.UI.WebControls.BoundColumn, IBaseGridColumn
    {
        public MuliteGridColumn()
        {
        }

        public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType)
        {
            // The base call runs first so BoundColumn sets the cell up before this method adjusts
            // it.
            base.InitializeCell(cell, columnIndex, itemType);

            switch (itemType)
            {
                case ListItemType.Header:
                    // Replaces whatever header content the base set, so markup in HeaderText
                    // reaches the page as written.
                    cell.Text = HeaderText;
                    break;
                case ListItemType.Item:
                    // Attached after the base call, so it runs after any binding handler the base
                    // put on the cell and sees the text that handler wrote.
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                case ListItemType.AlternatingItem:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                case ListItemType.EditItem:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                case ListItemType.SelectedItem:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                // Every non-header type, footer and separator included through this default
                // branch, gets the same handler.
                default:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
            }
        }

        private void cell_DataBinding(object sender, EventArgs e)
        {
            // A new JudgeFunction is made for each bound cell, and the cell text is replaced with
            // its result.
            JalneMex.Service.JudgeFunction judgeFunction = new JalneMex.Service.JudgeFunction();
            TableCell cell = (TableCell)sender;
            cell.Text = judgeFunction.ReplaceHtmlEncode(cell.Text);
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
            set { this.ViewState["ColumnName"] = value; }
        }

        public DataType ColumnType
        {
            get
            {
                if (this.ViewState["ColumnType"] != null)
                    return (DataType)this.ViewState["ColumnType"];
                else
                    return (DataType)0;
            }
            set { this.ViewState["ColumnType"] = value; }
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
            set { this.ViewState["ColumnValue"] = value; }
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
            set { this.ViewState["ColumnIsShow"] = value; }
        }
    }
}
