/*
 * Serves a script component embedded in this assembly as a UTF-8 text/x-component response,
 * copying the resource to the output 1 KB at a time and then ending the response.
 */
namespace JalneMex.Web.UI.HttpHanlder
{
	public class EzCheckNumberHandler : System.Web.IHttpHandler 
	{
		public bool IsReusable 
		{
			get 
			{
				return true;
			}
		}
		public void ProcessRequest(System.Web.HttpContext context) 
		{
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			string myName = "JalneMex.Web.UI.WebControls.EzTextBox.CheckEditText.htc";

			context.Response.ContentType = "text/x-component";
			context.Response.ContentEncoding = System.Text.Encoding.UTF8; 
			using(System.IO.Stream sr = myAssembly.GetManifestResourceStream(myName)) 
			{
				byte[] buffer = new byte[1024];
				int i = 1;
				System.IO.Stream sout = context.Response.OutputStream;
				// Read returns 0 at end of stream, so the last pass writes nothing and the loop
				// stops.
				while(i > 0) 
				{
					i = sr.Read(buffer,0,1024);
					sout.Write(buffer,0,i);
				}
			}
			context.Response.End();
		}
	}
}
