/*
 * Restores a SQL Server database from a backup file picked in a paged grid of HR_DataBackup rows.
 * On a "Restore" command the item handler builds the backup path from an app setting, the text box
 * and the row's file name cell, and reads the database name out of the first appSettings value in
 * Web.config. It then kills every other session on that database, runs RESTORE DATABASE from
 * master and clears the connection pools. Page_Load checks the session user's rights and binds the
 * grid on first load, and paging and every item command rebind it. RestoreDB does a similar
 * kill-then-restore through SQLDMO with its own server login.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using SQLDMO;

namespace PelviLin.admin.system_tool
{
    public class DataRestore : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected TextBox TextBox1;

        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cell 0 must hold an integer: int.Parse runs for every command, before the command
            // name is checked, and throws on anything else.
            int ID = int.Parse(e.Item.Cells[0].Text);
            int strIndex = e.Item.ItemIndex;
            string strFilename = e.Item.Cells[1].Text;

            if (e.CommandName == "Restore")
            {
                // Plain concatenation with no separator added, so the setting and the text box
                // must end with one, e.g. "D:\bak\" + "sub\" + "a.bak".
                string strFilename2 = System.Configuration.ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim() + TextBox1.Text.Trim() + strFilename;
                
                string conStr=System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0].ToString(); 
                string filePath = Server.MapPath("/Web.config");
                string fileAdd = filePath.Replace("Web.config", "");

                #region 由web.config中获取连接数据库
                JalneMex.XML.MyReadXml XmlAgent = new JalneMex.XML.MyReadXml();
                System.Xml.XmlDocument XmlDoc=null;
                XmlAgent.DocumentPath = filePath;
                XmlDoc=XmlAgent.GetInstanceXmlDc();
                // ChildNodes[0] is the first child node under appSettings, so the connection
                // string entry has to come first there.
                string database = XmlAgent.GetXmlNode("appSettings").ChildNodes[0].Attributes["value"].Value;
                // Takes the fifth '='-separated piece, so the database key must be last, e.g.
                // "server=s;uid=u;pwd=p;database=db" splits into five pieces and gives "db".
                string databaseName = database.Split('=')[4];
                #endregion

                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    #region 恢复数据库
                    conn.Open();
                    // Lists the sessions attached to the target database except this connection's
                    // own (@@SPID), so the restore can get exclusive use of it.
                    SqlCommand comm = new SqlCommand("SELECT spid FROM master.dbo.sysprocesses ,master.dbo.sysdatabases "+ 
                    "WHERE master.dbo.sysprocesses.dbid=master.dbo.sysdatabases.dbid "+
                    "AND master.dbo.sysdatabases.Name=@DatabaseName AND spid<>@@SPID", conn); 
                    comm.Parameters.AddWithValue("@DatabaseName", databaseName);

                    SqlDataReader sdr = comm.ExecuteReader(); 

                    System.Collections.ArrayList c = new System.Collections.ArrayList(); 

                    while (sdr.Read()) 
                    { 
                        // GetInt16 matches the smallint spid column of sysprocesses.
                        c.Add(sdr.GetInt16(0)); 
                    } 
                    // The reader must be closed before the KILL commands run on the same
                    // connection, which allows only one open reader at a time.
                    sdr.Close();

                    for (int i = 0; i <c.Count; i++)
                    {
                        SqlCommand sqlComm = new SqlCommand(string.Format("KILL {0}", c[i]), conn);
                        sqlComm.ExecuteNonQuery();
                    }

                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.CommandType = CommandType.Text;
                    sqlCmd.Connection = conn;

                    sqlCmd.CommandText = "restore database "+databaseName+" from disk='"+strFilename2+"'";
                    // Moving this connection to master keeps it off the target database, which
                    // would otherwise hold the restore back.
                    conn.ChangeDatabase("master");
                    sqlCmd.ExecuteNonQuery();
                    // Pooled connections to the restored database belonged to killed sessions, so
                    // clearing the pools makes later opens start fresh.
                    SqlConnection.ClearAllPools();
                    #endregion

                    RegisterMessageBox(sqlCmd.CommandText.ToString().Replace("'", "\\'"));
                }

            }
            // Runs after any command, not only "Restore", so the grid always shows the current
            // backup list.
            GridDataBind();
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();
        }


        private void GridDataBind()
        {
            // Newest backups come first, by descending Id.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_DataBackup order by Id desc", "HR_DataBackup"); 
            EzBaseDataGrid1.DataSource = dv; EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // CheckRights returning 0 means no access; the URL is taken without its query string,
            // and a missing SysUserId session value throws here.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                // Response.Redirect with one argument ends the response, so the grid is not bound
                // for a denied user.
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (Page.IsPostBack == false)
            {
                GridDataBind();
            }
        }
        /// <summary>
        /// Returns true after a restore, or false after any exception. The SQLDMO connection is
        /// closed in the finally block on both paths.
        /// </summary>
        public bool RestoreDB(string strDbName, string strFileName, string strServerName, string strUserName, string strPwd)
        {
            SQLDMO.SQLServer oServer = new SQLDMO.SQLServerClass();
            try
            {
                string strServer = strServerName;
                string strUser = strUserName;
                string strPass = strPwd;
                oServer.Connect(strServer, strUser, strPass);
                QueryResults oQresults = oServer.EnumProcesses(-1);
                int intUserColID = -1;
                int intDBColID = -1;
                // QueryResults columns are 1-based, and the search stops once both the SPID and
                // DBNAME columns are found.
                for (int i = 1; i <= oQresults.Columns; i++)
                {
                    //寻找进程ID的ColID
                    string strValue = oQresults.get_ColumnName(i);
                    if (strValue.ToUpper().Trim() == "SPID")
                    {
                        intUserColID = i;
                    }
                    else if (strValue.ToUpper().Trim() == "DBNAME")
                    {
                        intDBColID = i;
                    }
                    if (intUserColID != -1 && intDBColID != -1)
                    {
                        break;
                    }
                }
                for (int i = 1; i <= oQresults.Rows; i++)
                {
                    //循环所有现有连接进程，包括本连接进程
                    int intSPID = oQresults.GetColumnLong(i, intUserColID);
                    // Database names are compared without regard to case, so "HR" matches "hr".
                    if (oQresults.GetColumnString(i, intDBColID).ToUpper() == strDbName.ToUpper())
                    {
                        //中止符合条件的连接进程
                        oServer.KillProcess(intSPID);
                    }
                }
                SQLDMO.Restore oRestore = new SQLDMO.RestoreClass();
                oRestore.Action = SQLDMO.SQLDMO_RESTORE_TYPE.SQLDMORestore_Database;
                oRestore.Files = strFileName;
                oRestore.Database = strDbName;
                // ReplaceDatabase lets the restore overwrite a database that already exists under
                // that name.
                oRestore.ReplaceDatabase = true;
                oRestore.SQLRestore(oServer);
                RegisterMessageBox("数据库还原成功！");
                return true;
            }
            catch (Exception e)
            {
                string strMess = "恢复数据库失败,请关闭所有和该数据库连接的程序！" + e.Message;
                return false;
            }
            finally
            {
                oServer.DisConnect();
            }
        }

         
           

    }
}
