// Stand-in written for this project for the FCKeditor.Net control (FredCK.FCKeditorV2.FCKeditor); not the original.
// The editor's Value (HTML text) is shown in an editable text area and read back from the postback.
namespace FredCK.FCKeditorV2
{
	using System.Collections.Specialized;
	using System.Web;
	using System.Web.UI;

	public class FCKeditor : Control, IPostBackDataHandler
	{
		private string value = "";

		public string Value
		{
			get { return value; }
			set { this.value = value == null ? "" : value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
			writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
			writer.Write(HttpUtility.HtmlEncode(Value));
			writer.RenderEndTag();
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null)
			{
				return false;
			}
			Value = posted;
			return true;
		}

		public void RaisePostDataChangedEvent()
		{
		}
	}
}
