/*
 * Text box that switches itself to multi-line mode after the base init, overriding any TextMode
 * set before init.
 */
namespace JalneMex.Web.UI.WebControls.EzTextBox
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		MuliteTextBox 的摘要说明。
	/// </summary>
	public class MuliteTextBox : BaseTextBox
	{
		public MuliteTextBox():base()
		{

		}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.TextMode = TextBoxMode.MultiLine;
        }
	}
}
