/*
 * Renders a plain HTML reset input with a fixed cancel caption and the buttoncss class, styled at
 * init with a repeating header background image and a one-pixel goldenrod ridge border. Because
 * its type is reset, clicking it clears the form in the browser and does not post back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using JalneMex.Data;
using JalneMex.Web;

namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// CancelButton 的摘要说明。
	/// </summary>

	[ToolboxData("<{0}:CancelButton runat=server></{0}:CancelButton>")]
	[DefaultProperty("Text")]
	[Designer(typeof(CancelButtonDesigner))]
	
	public class CancelButton : System.Web.UI.WebControls.WebControl
	{

		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				return HtmlTextWriterTag.Input ;
			}
		}

		protected override void AddAttributesToRender(
			HtmlTextWriter writer)
		{
			base.AddAttributesToRender (writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Class,"buttoncss");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"reset");
			writer.AddAttribute(HtmlTextWriterAttribute.Value,"取 消");
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			// The image path is relative, so it resolves against the page's own URL; only pages
			// two folders below the folder holding Images find the picture.
			this.Style.Add("BACKGROUND-IMAGE", "url(../../Images/Panel/header.gif)");
			this.Style.Add("BACKGROUND-REPEAT", "repeat-x");
			this.BorderStyle = System.Web.UI.WebControls.BorderStyle.Ridge;
			this.BorderWidth = Unit.Pixel(1);
			this.BorderColor = System.Drawing.Color.Goldenrod;
		}
	}
}
