/*
 * Picks the IHttpHandler for a request from the trimmed FactoryType query-string value. Each of
 * the four known values gets a new handler object on every call, and any other value gets null.
 * ReleaseHandler does nothing, so handlers are never pooled or reused.
 */
using System;
using System.Web;

namespace JalneMex.Web.UI.HttpHanlder
{
    /// <summary>
    /// 作用:控制器
    /// </summary>
    public class EzHttpHandlerFactory : IHttpHandlerFactory
    {
        public EzHttpHandlerFactory()
        {
        }
        public void ReleaseHandler(IHttpHandler handler)
        {
            // nothing
        }
        public IHttpHandler GetHandler(HttpContext context,
            string requestType, string url, string pathTranslated)
        {
            switch(context.Request.QueryString["FactoryType"].Trim())
            {
                case "Image":
                    return new EzImageHandler();
                case "DateTime":
                    return new WebControls.EzDateTimeControl.EzCalendarPage();
                case "MessageBox":
                    return new WebControls.EzDialogWindow.EzMessageBox();
                case "CheckNumber":
                    return new EzCheckNumberHandler();
                default:
                    return null;
            }
        }
    }
}
