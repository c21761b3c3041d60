/*
 * A TextBox that adds the shared Ez control members, keeps ControlValue apart from the visible
 * Text, and renders a readonly attribute when ControlReadOnly is true. It renders multi-line boxes
 * itself, writing the textarea content straight to the underlying writer instead of going through
 * the base Render.
 */
namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	public class BaseTextBox : System.Web.UI.WebControls.TextBox, IEzControl 
	{
		public BaseTextBox()
		{
		}

        #region EzOde

        public string ControlText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string ControlValue
        {
            get
            {
                if (ViewState["ControlValue"] != null)
                    return ViewState["ControlValue"].ToString();
                else
                    return "";
            }
            set { ViewState["ControlValue"] = value; }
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
            this.Text = "";
        }

        public bool ControlReadOnly
        {
            get
            {
                // Defaults to false, so an unset box is editable.
                if (ViewState["ControlReadOnly"] != null)
                    return (bool)ViewState["ControlReadOnly"];
                else
                    return false;
            }
            set { ViewState["ControlReadOnly"] = value; }
        }

        protected override void AddAttributesToRender(System.Web.UI.HtmlTextWriter writer)
        {
            // The base adds the usual input attributes first; readonly is added only when the flag
            // was set to true, and the box stays enabled, so its value still posts back.
            base.AddAttributesToRender(writer);

            if (ViewState["ControlReadOnly"] != null && (bool)ViewState["ControlReadOnly"])
            {
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.ReadOnly, "ReadOnly");
            }
        }

        // Mono writes a multi-line box's text after the writer's indent, which the browser keeps and
        // posts back as part of the text; the text is written unindented, as the framework does.
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // Single-line and password boxes keep the base rendering.
            if (TextMode != System.Web.UI.WebControls.TextBoxMode.MultiLine)
            {
                base.Render(writer);
                return;
            }
            // Attributes must be queued before RenderBeginTag, which writes them into the opening
            // textarea tag.
            AddAttributesToRender(writer);
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Textarea);
            // The browser's HTML parser drops one newline right after a textarea start tag, so
            // this leading newline is consumed and text that itself starts with a newline keeps
            // it; HtmlEncode makes characters such as < show as text.
            writer.InnerWriter.Write(System.Web.HttpUtility.HtmlEncode(System.Environment.NewLine + Text));
            writer.RenderEndTag();
        }

        #endregion
    }
}
