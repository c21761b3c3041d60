/*
 * Lets an admin add or edit a help entry in HR_HelpInfor, with a rich-text editor for its Content
 * and a drop-down of help classes. Page_Load checks rights, then on first load binds the class
 * list and, when the query string has Id, fills the panel and editor from that row.
 * SaveButton1_Click updates that row when Id is present and otherwise inserts a new row with the
 * next Id.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzPanel;
using SystemControls.SqlHelper;
using JalneMex.Web.Service;
using PelviLin.PririVik_Base;

namespace PelviLin.admin.other_setting
{
    public partial class Add_Help : AdminPage
    {
        /// <summary>
        /// Fills the drop-down from every HR_HelpClass row in ClassSort order, showing Name as the
        /// text and Id as the value.
        /// </summary>
        private void BindClassList(BaseDropDownList dropDown)
        {
            DataView dv;
            string sqlSelect = "select * from HR_HelpClass order by ClassSort ";
            dv = DataSqlHelper.Instance.ExecuteDataView(sqlSelect, "HR_HelpClass");
            dropDown.BindList(dv, "Name", "Id");

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // With Id, rights are checked against the URL path without its query string, so a link
            // such as Add_Help.aspx?Id=7 is judged like the bare page; without Id the full URL is
            // used. A zero result redirects to the error page, which by default ends the response.
            if (ContactKey(Request.QueryString.AllKeys, "Id"))
            {
                if (this.CheckRights(Session["SysUserId"].ToString(), this.Request.Url.GetLeftPart(UriPartial.Path)) == 0)
                {
                    this.Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            else
            {
                if (this.CheckRights(Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
                {
                    this.Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            if (!this.Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });

                BindClassList(BaseDropDownList1);
                DataView dv = new DataView();
                if (ContactKey(Request.QueryString.AllKeys, "Id"))
                {
                    // int.Parse throws on a non-numeric Id, so only an integer reaches the query
                    // text.
                    int Id = int.Parse(Request.QueryString["Id"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_HelpInfor where Id=" + Id.ToString());
                    if (dv.Count > 0)
                    {
                        this.SystemPanel1.Dt = dv.Table;
                        this.SystemPanel1.Retrieve();
                        // Content is put into the editor separately from the panel's Retrieve.
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                    }
                    if (dv != null)
                    {
                        dv.Dispose();
                    }
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
           
            // When PromiteSql flags the panel's input, only a message box is shown and nothing is
            // saved.
            if (CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
               
            }
            else
            {
                DataRow dr = WebDataService.CreateNewDr(this.SystemPanel1);
                if (ContactKey(Request.QueryString.AllKeys, "Id"))
                {
                    DataRow dr_New = WebDataService.CreateNewDr(this.SystemPanel1);
                    DataRow dr_Old = WebDataService.CreateOldDr(this.SystemPanel1);
                    dr_New["Content"] = FCKeditor1.Value;
                    this.SystemPanel1.UpdateDataNoCheck(dr_New, dr_Old);

                    this.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    // The new Id is the current maximum plus one, e.g. a table whose highest Id is
                    // 41 gets 42.
                    int maxno = DataSqlHelper.Instance.GetMaxNo("Id", this.SystemPanel1.TableName) + 1;
                    dr["Id"] = maxno;
                    dr["Content"] = FCKeditor1.Value;
                    this.SystemPanel1.SaveDataUseMaxNo(dr, "Id");
                    RegisterMessageBox("提交成功");
                    // Clears the panel so another entry can be typed.
                    this.SystemPanel1.Reset();
                }
            }

            
        }
    }
}
