/*
 * Form page for adding or editing a friend record through SystemPanel1, keyed on FriendID. On
 * first load it shows the session user id. It then fills name and company fields from an
 * HR_Message row when MessageID is given; otherwise it checks the user's right and may disable
 * saving. After that, if UserId is given, it fills the fields from that company user's joined
 * rows. On save, input that PromiteSql flags is rejected. A FriendID in the query string means
 * update; without one, a new id of max plus one is saved.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;
using SystemControls.SqlHelper;

namespace PelviLin.Member
{
    public class Add_Friend : PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Declares FriendID as the panel's primary key before any data is loaded into the
                // form.
                SystemPanel1.CreatePrimaryKeys(new string[] { "FriendID" });
                string strSql = "";
                DataView dv = null;
                // ToString on a missing session entry throws NullReferenceException, so the page
                // needs FrontUserId to be set.
                BaseLabel2.Text = Session["FrontUserId"].ToString();
                if (ContactKey(Request.QueryString.AllKeys, "MessageID"))
                {
                    // A non-numeric MessageID makes int.Parse throw FormatException, so only an
                    // integer reaches the query.
                    strSql = "select * from HR_Message where MessageID=" + int.Parse(Request.QueryString["MessageID"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_Message");
                    if (dv.Count > 0)
                    {
                        BaseTextBox2.Text = dv[0]["RealName"].ToString();
                        BaseTextBox3.Text = dv[0]["ForCompanyName"].ToString();
                    }
                }
                else
                {
                // The right check runs only when no MessageID is given; a result of 0 disables the
                // save button. Arriving from a message skips the check.
                if (RightCheck("MyCircle", "HR_Friend") == 0)
                {
                    SaveButton1.Enabled = false;
                }
            }

                // Runs whether or not MessageID was present. When a row is found it overwrites the
                // name and company boxes set from the message and stores the user id in
                // BaseLabel3.
                if (ContactKey(Request.QueryString.AllKeys, "UserId"))
                {
                    strSql = "select * from HR_CompanyUser,HR_CompanyInfor " +
                        " where HR_CompanyUser.UserId=HR_CompanyInfor.UserId and HR_CompanyUser.UserId=" + int.Parse(Request.QueryString["UserId"].ToString());
                    dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_CompanyUser");
                    if (dv.Count > 0)
                    {
                        BaseTextBox1.Text = dv[0]["UserName"].ToString();
                        BaseTextBox2.Text = dv[0]["RealName"].ToString();
                        BaseTextBox3.Text = dv[0]["CompanyName"].ToString();
                        BaseLabel3.Text = dv[0]["UserId"].ToString();
                    }
                }
                // dv stays null when neither MessageID nor UserId is in the query string.
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // A true result means the panel's input holds flagged characters, so a message is
            // shown and nothing is saved.
            if (CommonService.Instance.PromiteSql(SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            DataRow drOld;
            DataRow drNew;
            int MaxNo = 0;
            #region 修改操作
            // Only the presence of the FriendID key is checked to choose an update; its value is
            // not read here.
            if (ContactKey(Request.QueryString.AllKeys, "FriendID"))
            {
                drNew = WebDataService.CreateNewDr(SystemPanel1);
                drOld = WebDataService.CreateOldDr(SystemPanel1);
                SystemPanel1.UpdateDataNoCheck(drNew, drOld);
                // After the update, the script shows an alert and closes the browser window.
                ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");
            }
            #endregion
            #region 添加操作
            else
            {
                drNew = WebDataService.CreateNewDr(SystemPanel1);
                // The new key is the current maximum plus one: if the highest FriendID is 41, this
                // record gets 42.
                MaxNo = DataSqlHelper.Instance.GetMaxNo("FriendID", SystemPanel1.TableName) + 1;
                drNew["FriendID"] = MaxNo;
                SystemPanel1.SaveDataUseMaxNo(drNew, "FriendID");
                // Redirecting after the insert sends the user to the friend list page.
                Response.Redirect("Manage_MyFriend.aspx");
            }
            #endregion

        }
    }
}
