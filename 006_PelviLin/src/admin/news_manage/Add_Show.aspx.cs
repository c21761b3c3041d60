/*
 * Serves one admin form that either edits an existing HR_ShowInfor row or inserts a new one,
 * depending on whether the query string carries ShowId. On the first request, Page_Load fills
 * SystemPanel1, the rich-text editor and the BeginDate input from that row. It also declares
 * ShowId as the panel's key. SaveButton1_Click builds rows from the panel and then updates or
 * inserts. BeginDate and ShowRemark are read and written by hand, apart from the panel's Retrieve
 * and row building.
 */
using System;
using System.Data;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;


namespace PelviLin.admin.news_manage
{
    public partial class Add_Show : PelviLin.PririVik_Base.AdminPage
    {
        protected int ShowId ;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The client-side SaveCheck result decides whether the postback happens, because a
            // false return cancels the click.
            this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            this.RegisterCheckScript(this.SystemPanel1, "AddShowInfor", "/js/CheckFunction.js");
            
            // CheckRights gets the user id and the URL path without its query string, and a result
            // of zero sends the user to the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                DataView View1 = new DataView();
                if (ContactKey(Request.QueryString.AllKeys, "ShowId"))
                {
                    // int.Parse throws if ShowId is not a whole number; for example, ShowId=5
                    // loads the row where ShowId=5.
                    ShowId = int.Parse(Request.QueryString["ShowId"].ToString());
                    View1 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowInfor where ShowId=" + ShowId.ToString());
                    // With no matching row the form stays empty, but a save still takes the update
                    // branch, since that branch depends only on the query key.
                    if (View1.Count > 0)
                    {
                        SystemPanel1.Dt = View1.Table;
                        SystemPanel1.Retrieve();
                        this.FCKeditor1.Value = View1[0]["ShowRemark"].ToString();
                        this.BeginDate.Value = View1[0]["BeginDate"].ToString();
                    }
                }
                SystemPanel1.CreatePrimaryKeys(new String[] { "ShowId" });
                if (View1 != null)
                {
                    View1.Dispose();
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // A true result from PromiteSql on the panel's input stops the save and shows a
            // message, and nothing is written.
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            else
            {
                DataRow NewDr = WebDataService.CreateNewDr(SystemPanel1);
                if (ContactKey(Request.QueryString.AllKeys, "ShowId"))
                {
                    DataRow NewDrs = WebDataService.CreateNewDr(SystemPanel1);
                    DataRow OldDrs = WebDataService.CreateOldDr(SystemPanel1);
                    NewDrs["BeginDate"] = Request.Params["BeginDate"].ToString();
                    NewDrs["ShowRemark"] = this.FCKeditor1.Value;


                    SystemPanel1.UpdateDataNoCheck(NewDrs, OldDrs);

                    this.ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
                }
                else
                {
                    // The new key is one above the current maximum: if GetMaxNo returns 12, the
                    // row is saved with ShowId 13.
                    int MaxNo = DataSqlHelper.Instance.GetMaxNo("ShowId", this.SystemPanel1.TableName) + 1;
                    NewDr["ShowId"] = MaxNo;
                    NewDr["BeginDate"] = Request.Params["BeginDate"].ToString();
                    NewDr["ShowRemark"] = this.FCKeditor1.Value;
                    this.SystemPanel1.SaveDataUseMaxNo(NewDr, "ShowId");
                    this.RegisterMessageBox("提交成功");
                    // The panel and the editor are cleared so the same page can take another
                    // entry.
                    this.SystemPanel1.Reset();
                    this.FCKeditor1.Value = "";
                }
            }
        }
    }
}
