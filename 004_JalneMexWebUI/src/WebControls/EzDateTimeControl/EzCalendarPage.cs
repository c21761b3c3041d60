using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDateTimeControl
{
	/// <summary>
	/// Serves only the embedded calendar.htm resource. The file is decoded as GB2312 and written
	/// straight to the response during OnInit, before the base initialisation runs.
	/// </summary>
	public class EzCalendarPage : Page
	{
		public EzCalendarPage()
		{
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			using (StreamReader reader = new StreamReader(typeof(DateTimeSelectControl).Assembly.GetManifestResourceStream(typeof(DateTimeSelectControl),"calendar.htm"), Encoding.GetEncoding("gb2312")))
			{
				string content = reader.ReadToEnd();

				           
				Response.Write(content);
			}
		}
		#endregion
	}
}
