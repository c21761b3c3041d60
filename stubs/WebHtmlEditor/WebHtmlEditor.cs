// Stand-in written for this project for the WebHtmlEditor control (Lion.Web.WebHtmlEditor.WebHtmlEditor); not the original.
// The editor's Text (HTML text) is shown in an editable text area and read back from the postback.
namespace Lion.Web.WebHtmlEditor
{
	using System.Collections.Specialized;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class WebHtmlEditor : WebControl, IPostBackDataHandler
	{
		public WebHtmlEditor() : base(HtmlTextWriterTag.Textarea)
		{
		}

		public string Text
		{
			get
			{
				object text = ViewState["Text"];
				return text == null ? "" : (string)text;
			}
			set { ViewState["Text"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write(HttpUtility.HtmlEncode(Text));
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null || !Enabled)
			{
				return false;
			}
			Text = posted;
			return true;
		}

		public void RaisePostDataChangedEvent()
		{
		}
	}
}
