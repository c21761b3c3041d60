/*
 * Writes database connection settings and site paths into the site's Web.config from a setup form,
 * then moves to the next setup page. On click, it first counts HR_SysUser rows; once users exist,
 * only a session with a SysUserId may rewrite the settings. Page_Load makes the button run a
 * client-side check first.
 */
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
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            int admins = 0;
            // If the query throws, admins stays 0, so the form is treated as a fresh install and
            // no login is required.
            try { admins = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select UserId from HR_SysUser", "HR_SysUser").Count; }
            catch (Exception) { }//数据库还连不上：尚未安装
            if ((Session["SysUserId"] == null || Session["SysUserId"].ToString() == "") && admins > 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//安装后只有管理员可以修改
            }
            string path = Server.MapPath("/Web.config");
            // Keeps the site root with its trailing backslash, e.g. "D:\site\Web.config" becomes
            // "D:\site\".
            string path1 = path.Replace("Web.config", "");
            MyReadXml MyReadXml = new MyReadXml();
            XmlDocument MyDocument = null;
            MyReadXml.DocumentPath = path;
            MyDocument = MyReadXml.GetInstanceXmlDc();
            XmlNode MyNodeName1 = MyReadXml.GetXmlNode("appSettings");
            System.Text.StringBuilder dsn = new System.Text.StringBuilder();//含;或=的值加引号，不会多出别的连接项
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(dsn, "server", TextBox1.Text.Trim());
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(dsn, "uid", TextBox3.Text.Trim());
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(dsn, "pwd", TextBox4.Text.Trim());
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(dsn, "database", TextBox2.Text.Trim());
            // The three entries are taken by position, so the appSettings order must stay
            // connection string, data folder, root; an extra child node there, such as a comment,
            // would shift the writes.
            MyNodeName1.ChildNodes[0].Attributes["value"].Value = dsn.ToString();
            MyNodeName1.ChildNodes[1].Attributes["value"].Value = path1 + "App_Data\\";
            MyNodeName1.ChildNodes[2].Attributes["value"].Value = path1;
            MyDocument.Save(path);
            Response.Redirect("Install01.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning the script's result lets CheckRight cancel the postback by returning
            // false.
            ImageButton1.Attributes["onclick"] = "javascript:return CheckRight();";
        }
    }
}
