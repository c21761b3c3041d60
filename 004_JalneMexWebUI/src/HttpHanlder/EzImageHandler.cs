/*
 * Serves GIF images embedded in the executing assembly, chosen by the ImageName query-string value
 * and copied to the response in 1024-byte chunks.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Reflection;

namespace JalneMex.Web.UI.HttpHanlder
{
    /// <summary>
    /// EzImageHandler 的摘要说明
    /// </summary>
    public class EzImageHandler : IHttpHandler
    {
        public EzImageHandler()
        {

        }

        #region IHttpHandler 成员

        /// <summary>
        /// Streams the embedded resource JalneMex.Web.Images.{ImageName}.gif, so ImageName=logo
        /// reads JalneMex.Web.Images.logo.gif. The ImageName parameter must be present, because
        /// Trim is called on it directly.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            string imageName = context.Request.QueryString["ImageName"].Trim();
            // A blank or whitespace-only name writes no image, but the response is still ended
            // below.
            if (imageName != "")
            {
                Assembly m_assembly = Assembly.GetExecutingAssembly();
                string imageUri=@"JalneMex.Web.Images."+imageName+".gif";
                context.Response.ContentType="image/gif";
                using (Stream inStream = m_assembly.GetManifestResourceStream(imageUri))
                {
                    byte[] Buffer = new byte[1024];
                    // Starting at 1 lets the loop run at least once; it stops after Read returns 0
                    // at the end of the resource, and that final zero-length write adds nothing.
                    int BytesRead = 1;
                    Stream OutStream = context.Response.OutputStream;
                    while (BytesRead > 0)
                    {
                        BytesRead = inStream.Read(Buffer, 0, 1024);
                        OutStream.Write(Buffer,0,BytesRead);
                    }
                }

            }
            // Ends the response on both paths, so nothing else is written after the image bytes.
            context.Response.End();

        }

        public bool IsReusable
        {
            get
            {
                // The handler keeps no per-request fields, so ASP.NET may reuse one instance
                // across requests.
                return true;
            }
        }

        #endregion
    }
}
