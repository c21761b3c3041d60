/*
 * Adds or edits one HR_FriendUrl row through SystemPanel1. A FriendId in the query string selects
 * edit mode: the page loads that row on the first request and updates it on save. Without a
 * FriendId, the save inserts a row with the next FriendId above the current maximum. The rights
 * check runs first and redirects on failure.
 */
using System;
using System.Data;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;
using JalneMex.Service;

namespace PelviLin.admin.other_setting
{

    public partial class Add_FriendUrl : PelviLin.PririVik_Base.AdminPage    
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // The key is declared on every first request, before any row is loaded.
                SystemPanel1.CreatePrimaryKeys(new String[] { "FriendId" });
                
                DataView View1 = new DataView();
                if (ContactKey(Request.QueryString.AllKeys, "FriendId"))
                {
                    int FriendId = Int32.Parse(Request.QueryString["FriendId"].ToString());
                    // Int32.Parse throws on a non-numeric FriendId, and with no matching row the
                    // form stays empty.
                    View1 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_FriendUrl where FriendId=" + FriendId.ToString());
                    if (View1.Count > 0)
                    {
                        SystemPanel1.Dt = View1.Table;
                        SystemPanel1.Retrieve();
                    }
                }
                if (View1 != null)
                {
                    View1.Dispose();
                }
            }

        }
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            DataRow NewDr = WebDataService.CreateNewDr(SystemPanel1);
            // The mode follows the query string alone, the same test Page_Load uses.
            if (ContactKey(Request.QueryString.AllKeys, "FriendId"))
            {
                DataRow NewDrs = WebDataService.CreateNewDr(SystemPanel1);
                DataRow OldDrs = WebDataService.CreateOldDr(SystemPanel1);
                SystemPanel1.UpdateDataNoCheck(NewDrs, OldDrs);

                // The registered startup script shows an alert and then closes the browser window.
                this.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
            }
            else
            {
                // If GetMaxNo returns 20, the new row gets FriendId 21.
                int MaxNo = DataSqlHelper.Instance.GetMaxNo("FriendId", this.SystemPanel1.TableName) + 1;
                NewDr["FriendId"] = MaxNo;
                this.SystemPanel1.SaveDataUseMaxNo(NewDr,"FriendId");

                this.RegisterMessageBox("提交成功");
                // Only the four text boxes are cleared, and the page stays open for another entry.
                this.BaseTextBox1.Text = "";
                this.BaseTextBox2.Text = "";
                this.BaseTextBox3.Text = "";
                this.BaseTextBox4.Text = "";
            }
        }
    }

   
}
