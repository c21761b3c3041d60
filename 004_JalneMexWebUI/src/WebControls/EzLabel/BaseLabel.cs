/*
 * A Label that exposes the shared Ez control members: ControlText is the visible Text, while
 * ControlValue and the Column metadata are separate view-state entries, so the shown text and the
 * stored value can differ. ControlReadOnly is only stored and changes nothing in rendering.
 */
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using JalneMex.Common;

namespace JalneMex.Web.UI.WebControls.EzLabel
{
	public class BaseLabel : System.Web.UI.WebControls.Label,IEzControl 
	{
		public BaseLabel()
		{
		}

        #region ControlText ControlValue ControlReadOnly
        /// <summary>
        /// 设置 或获取 控件显示的文本
        /// </summary>
        public string ControlText
        {
            // Label keeps Text in view state itself, so ControlText survives postbacks.
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 设置获取 控件的值
        /// </summary>
        public string ControlValue
        {
            get
            {
                // ControlValue is not tied to Text: setting one leaves the other as it was, and it
                // is empty until set.
                if (ViewState["ControlValue"] != null)
                    return ViewState["ControlValue"].ToString();
                else
                    return "";
            }
            set { ViewState["ControlValue"] = value; }
        }
        #endregion

        #region EzOde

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
            // Only the visible text is cleared; ControlValue and the column metadata keep their
            // values.
            this.Text = "";
        }

        public bool ControlReadOnly
        {
            get
            {
                // Defaults to true when unset, while BaseTextBox defaults to false.
                if (ViewState["ControlReadOnly"] != null)
                    return (bool)ViewState["ControlReadOnly"];
                else
                    return true;
            }
            set { ViewState["ControlReadOnly"] = value; }
        }
        #endregion

    }
}
