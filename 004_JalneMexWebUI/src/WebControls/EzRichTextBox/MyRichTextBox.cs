/*
 * Adapts the base HTML editor to IEzControl and IMyControl so the ControlSerive helpers can fill,
 * clear and lock it. ControlText reads and writes the editor's Text. ControlValue, ColumnName,
 * ColumnType, ColumnValue and ColumnIsShow live in ViewState and, when unset, read as empty,
 * empty, String, null and false. Setting ControlReadOnly also enables or disables the editor.
 */
namespace JalneMex.Web.UI.WebControls.EzRichTextBox
{
    using System;
   
    using System.Resources;
    using System.Security;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Lion.Web.WebHtmlEditor;

    /// <summary>
    /// 多行文本
    /// </summary>
    public class MyRichTextBox : WebHtmlEditor, IEzControl, IMyControl
    {
        public MyRichTextBox():base()
		{
		}

		#region IEzControl 成员

        /// <summary>
        /// 控件内容
        /// </summary>
		public string ControlText
		{
			get
			{
                return base.Text;
			}
			set
			{
                base.Text = value;
			}
		}

        /// <summary>
        /// 控件值
        /// </summary>
		public string ControlValue
		{
			get
			{
				if(ViewState["ControlValue"] !=null)
					return ViewState["ControlValue"].ToString();
				return "";
			}
			set 
			{
				ViewState["ControlValue"] = value;
			}
		}

        /// <summary>
        /// 数据源列名
        /// </summary>
		public string ColumnName
		{
			get
			{
				if(ViewState["ColumnName"] !=null)
					return ViewState["ColumnName"].ToString();
				return "";
			}
			set 
			{
				ViewState["ColumnName"] = value;
			}
		}

        /// <summary>
        /// 数据源列类型
        /// </summary>
		public DataType ColumnType
		{
			get
			{
				if(ViewState["ColumnType"] !=null)
					return (DataType)ViewState["ColumnType"];
				return DataType.String;
			}
			set 
			{
				ViewState["ColumnType"] = value;
			}
		}

        /// <summary>
        /// 数据源值
        /// </summary>
		public Object ColumnValue
		{
			get
			{
				if(ViewState["ColumnValue"] !=null)
					return ViewState["ColumnValue"];
				return null;
			}
			set 
			{
				ViewState["ColumnValue"] = value;
			}
		}

        /// <summary>
        /// 数据源列是否显示
        /// </summary>
		public bool ColumnIsShow
		{
			get
			{
				if(ViewState["ColumnIsShow"] !=null)
					return(bool) ViewState["ColumnIsShow"];
				return false;
			}
			set 
			{
				ViewState["ColumnIsShow"] = value;
			}
		}

        /// <summary>
        ///  清除控件内容
        /// </summary>
		public void ClearValue()
		{
            // Only the text is emptied. Retrieve calls this before writing ControlText and
            // ColumnValue, so an editor whose column is not filled keeps its previous ControlValue
            // and ColumnValue.
            base.Text = "";
        }
		#endregion

		#region IMyControl 成员

        /// <summary>
        /// 控件是否只读
        /// </summary>
		public bool ControlReadOnly
		{
			get
			{
				// An unset read-only flag reads as true.
				if(ViewState["ControlReadOnly"] !=null)
					return(bool) ViewState["ControlReadOnly"];
				return true;
			}
			set 
			{
                // The flag is stored and its inverse is passed to Enabled.
                ViewState["ControlReadOnly"] = value;
                // ControlSerive.SetReadOnly reaches the editor through this setter, so passing
                // true stops editing.
                base.Enabled = !value;
			}
		}

        #endregion
    }
}
