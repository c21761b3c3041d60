using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.XML;
using System.Xml;

namespace PelviLin.Install
{
    public partial class Install : System.Web.UI.Page
    {
        /// <summary>
        /// Writes appSettings entries by position: child 0 gets the connection string, child 1 the
        /// App_Data folder, child 2 the site root. Reordering or inserting keys in Web.config would
        /// overwrite the wrong values.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string path = Server.MapPath("/Web.config");
            // "D:\site\Web.config" gives "D:\site\", so child 1 becomes "D:\site\App_Data\".
            string path1 = path.Replace("Web.config", "");
            MyReadXml MyReadXml = new MyReadXml();
            XmlDocument MyDocument = null;
            MyReadXml.DocumentPath = path;
            MyDocument = MyReadXml.GetInstanceXmlDc();
            XmlNode MyNodeName1 = MyReadXml.GetXmlNode("appSettings");
            MyNodeName1.ChildNodes[0].Attributes["value"].Value = "server=" + TextBox1.Text.Trim() + ";uid=" + TextBox3.Text.Trim() + ";pwd=" + TextBox4.Text.Trim() + ";database=" + TextBox2.Text.Trim() + "";
            MyNodeName1.ChildNodes[1].Attributes["value"].Value = path1 + "App_Data\\";
            MyNodeName1.ChildNodes[2].Attributes["value"].Value = path1;
            MyDocument.Save(path);
            Response.Redirect("Install01.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ImageButton1.Attributes["onclick"] = "javascript:return CheckRight();";
        }
    }
}
