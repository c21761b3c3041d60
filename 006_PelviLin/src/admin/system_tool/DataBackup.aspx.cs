/*
 * Backs up the SQL Server database through SQLDMO into a folder named in TextBox1 and records each
 * backup in HR_DataBackup. The backup log is listed newest first, and any logged file can be
 * deleted or downloaded. Connection details come from the first appSettings entry of the site's
 * Web.config and are split by position. On the first load the folder box is filled with the folder
 * used by the latest backup.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using PelviLin.HRb2b_Base;
using System.Xml;
using JalneMex.XML;

namespace PelviLin.admin.system_tool
{
    /// <summary>
    /// DataBackup 的摘要说明。
    /// </summary>
    public class DataBackup : PelviLin.PririVik_Base.AdminPage
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        #region Web 窗体设计器生成的代码

        #endregion

        /// <summary>
        /// The steps run in this order: read the connection settings, connect, back up to a file
        /// named from the current time, then log the backup and refresh the grid. The log row is
        /// inserted only if SQLBackup returns without throwing.
        /// </summary>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            SQLDMO.Backup oBackup = new SQLDMO.BackupClass();
            SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
            string linkStr = Server.MapPath("/Web.config");
            string checkFile = linkStr.Replace("Web.config", "");
            MyReadXml readXml = new MyReadXml();
            XmlDocument dc = null;
            readXml.DocumentPath = linkStr;
            dc = readXml.GetInstanceXmlDc();

            // The first child of appSettings must be the connection string; its value attribute is
            // taken whatever the key is named.
            string DBConnectionStr = readXml.GetXmlNode("appSettings").ChildNodes[0].Attributes["value"].Value;

            oSQLServer.LoginSecure = false;
            // Parsing is positional. Parts 0 to 3 must be server, user, password and database as
            // key=value pairs, so "a=S;b=U;c=P;d=D" yields S, U, P and D. Split('=')[1] keeps only
            // the text up to any second '='.
            string server = DBConnectionStr.Split(';')[0].ToString().Split('=')[1].ToString();
            string username = DBConnectionStr.Split(';')[1].ToString().Split('=')[1].ToString();
            string password = DBConnectionStr.Split(';')[2].ToString().Split('=')[1].ToString();

            // Connect runs outside the try block, so a failed login is not caught by the handler
            // below.
            oSQLServer.Connect(server, username, password);
            System.DateTime dt = DateTime.Now;
            // The two formats join into yyyyMMddHHmmss followed by ".bak", which gives 14 digits
            // and the extension.
            string sfileName = dt.ToString("yyyyMMdd") + dt.ToString("HHmmss") + ".bak";
            try
            {
                oBackup.Action = SQLDMO.SQLDMO_BACKUP_TYPE.SQLDMOBackup_Database;
                oBackup.Database = DBConnectionStr.Split(';')[3].ToString().Split('=')[1].ToString();

                SQLDMO.QueryResults qr2 = oSQLServer.EnumAvailableMedia(SQLDMO.SQLDMO_MEDIA_TYPE.SQLDMOMedia_FixedDisk);

                // The mapped folder is joined to the file name with no separator. TextBox1 must
                // therefore end with "/" (for example "/backup/") for the file to land inside that
                // folder.
                oBackup.Files = Server.MapPath(TextBox1.Text) + sfileName;


                oBackup.BackupSetName = DBConnectionStr.Split(';')[3].ToString().Split('=')[1].ToString();
                oBackup.BackupSetDescription = "数据库备份";
                oBackup.Initialize = true;
                oBackup.SQLBackup(oSQLServer);
                // The log Id is the current maximum plus one, so the first backup gets 1 on an
                // empty table.
                int maxNo = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("Id", "HR_DataBackup") + 1;
                // Single quotes are doubled in the session user name and the folder text; the file
                // name holds only digits and ".bak".
                string strInsert = "insert into HR_DataBackup(Id,SysUserName,BackFileName,UploadName)values(" + maxNo +
                                   ", '" + Session["SysUserName"].ToString().Replace("'", "''") + "', '" + sfileName + "','" +
                                   TextBox1.Text.Trim().Replace("'", "''") + "')";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strInsert);
                RegisterMessageBox("数据库备份成功!");
                GridDataBind();
            }
            catch (System.Exception ex)
            {
                // Any failure inside the try block is written raw into the page output instead of
                // a message box.
                Response.Write(ex);
            }
        }

        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 0 is the log Id, and cells 1 and 2 are joined as the relative folder and file
            // name under the PhysicalAttachPath setting.
            int id = int.Parse(e.Item.Cells[0].Text);
            string strInsert = "";
            int myIndex = e.Item.ItemIndex;
            string path = e.Item.Cells[1].Text;
            string fileName = e.Item.Cells[2].Text;
            if (e.CommandName.ToString() == "DeleteR")
            {
                // The log row is removed before the file. If File.Delete throws, the row is
                // already gone.
                strInsert = "Delete from  HR_DataBackup  where Id=" + id.ToString();
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strInsert);
                System.IO.File.Delete(System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + path + fileName);
            }
            if (e.CommandName.ToString() == "Upload")
            {
                FileInfo file = new FileInfo(System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + path + fileName); //要下载的文件路径
                if (file.Exists)
                {
                    // Clear drops the page markup already buffered, so the response carries only
                    // the headers and the file bytes. Close ends the response, which means the
                    // grid rebind below produces no visible page.
                    Response.Clear();
                    Response.AddHeader("Content-Disposition", "attachment;filename=" + Server.UrlEncode(fileName));
                    Response.AddHeader("Content-Length", file.Length.ToString());
                    Response.ContentType = "application/octet-stream;charset=gb2321";
                    Response.WriteFile(file.FullName);
                    Response.Flush();
                    Response.Close();
                }
            }
            GridDataBind();
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind();
        }

        private void GridDataBind()
        {
            // Sorting by Id descending puts the latest backup first, matching the Top 1 query in
            // Page_Load.
            string strSelect = "select * from HR_DataBackup order by Id desc";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSelect, "HR_DataBackup");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            //在此处放置用户代码以初始化页面
            //验证权限
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                GridDataBind();
                // Takes the newest log row. Its UploadName, when not empty, prefills TextBox1 so
                // the next backup goes to the same folder.
                System.Data.DataView dv =
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(
                        "select Top 1 * from HR_DataBackup order by Id desc", "HR_DataBackup");
                if (dv.Count > 0)
                {
                    if (dv[0]["UploadName"].ToString() != "")
                    {
                        TextBox1.Text = dv[0]["UploadName"].ToString();
                    }
                }
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }
    }
}
