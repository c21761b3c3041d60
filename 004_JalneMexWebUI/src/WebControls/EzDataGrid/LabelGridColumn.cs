/*
 * A bound grid column that also carries the IBaseGridColumn data: column name, data type, value
 * and a show flag, each kept in the column's ViewState so it survives postbacks together with the
 * grid.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
    public class LabelGridColumn : BoundColumn,IBaseGridColumn
    {
        #region IBaseGridColumn 成员

        public string ColumnName
        {
            get
            {
                if (ViewState["ColumnName"] != null)
                    return ViewState["ColumnName"].ToString();
                else
                    return "";
                
            }
            set
            {
                ViewState["ColumnName"] = value;
            }
        }

        public DataType ColumnType
        {
            get
            {
                // Defaults to DataType.StringType when unset; likewise ColumnName falls back to an
                // empty string, ColumnValue to null and ColumnIsShow to false.
                if (ViewState["ColumnType"] != null)
                    return (DataType)ViewState["ColumnType"];
                else
                    return DataType.StringType;
            }
            set
            {
                ViewState["ColumnType"] = value;
            }
        }

        public object ColumnValue
        {
            get
            {
                // The stored object is returned as it was assigned, of whatever type.
                if(ViewState["ColumnValue"]!=null)
                    return ViewState["ColumnValue"];
				else
					return null;
            }
            set
            {
                ViewState["ColumnValue"] = value;
            }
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
            set
            {
                ViewState["ColumnIsShow"] = value;
            }
        }

        #endregion
    }
}
