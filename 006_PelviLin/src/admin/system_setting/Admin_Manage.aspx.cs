/*
 * Lists the system users in a grid and lets an administrator add a user, delete one, open its
 * rights page or reset its password. Page_Load checks the session user's rights on every request.
 * On first load it sets the panel's key column and binds the grid. Grid commands rebind the list
 * through GridDataBind. Adding a user saves the row through SystemPanel1 with the next UserId,
 * then grants one HR_SysAddRight row for each entry in HR_AdminRightList inside a single
 * transaction. Both add and reset store an MD5 hash of the password plus the same fixed suffix, so
 * the two paths must keep that suffix identical.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PelviLin.admin.system_setting {
    public class Admin_Manage : PelviLin.PririVik_Base.AdminPage {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;



        /// <summary>
        /// Handles the grid's row buttons. The row is located by e.Item.ItemIndex, and hidden
        /// labels in that row carry the data: Label2 holds the UserId and Label1 the name matched
        /// against HR_SysLogin_record.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e) {

            string strsql = "";
            Label Label2;
            int i = e.Item.ItemIndex;
            if (e.CommandName == "UpdateR") {
                Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                // Response.Redirect with one argument ends the request, so the rebind below is not
                // reached for this command.
                Response.Redirect("Admin_Right.aspx?UserId=" + Label2.Text.ToString());
            }
            if (e.CommandName == "DeleteR") {
                Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                // Three deletes run one after another through ExecuteNonQuery, outside any
                // transaction: the user row, its login records matched by name, then its rights
                // rows.
                strsql = "Delete from  HR_SysUser  where UserId =" + Label2.Text.ToString() + "";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strsql);
                strsql = "Delete from  HR_SysLogin_record  where user_name ='" + Label1.Text.ToString().Replace("'", "''") + "'";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strsql);
                strsql = "Delete from  HR_SysAddRight  where UserId =" + Label2.Text.ToString() + "";
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strsql);
            }

            // The rebind runs before the Change branch, so Items[i] below refers to the freshly
            // bound row at the same index of the UserId-ordered list.
            GridDataBind(); //绑定数据

            if (e.CommandName == "Change") {   //重置密码
                Label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                // Format "N" gives 32 hex digits without hyphens, and the first 8 become the new
                // plain password, for example "3f2504e0".
                string NewPsd = Guid.NewGuid().ToString("N").Substring(0, 8);//随机的新密码
                // Uses the same suffix and "MD5" algorithm as SaveButton1_Click, so a reset
                // password is stored in the same hash form as one set at creation.
                string Psd = HashCryptString(NewPsd + "{PASSWORD_SALT}", "MD5");
                strsql = "update HR_SysUser set Password='" + Psd + "' where UserId=" + Label2.Text.ToString() + "";

                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.BeginTransaction();
                try {
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strsql);
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.CommitTransaction();
                }
                catch (Exception ex) {
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                    Response.Write(ex);
                }

                // Shows the generated plain text so the administrator can pass it on, because the
                // table keeps only the hash.
                RegisterMessageBox("修改成功，密码已重置为" + NewPsd);
            }
        }

        #region GridDataBind()
        /// <summary>
        /// Loads every HR_SysUser row ordered by UserId and binds it. That order fixes the row
        /// index that ItemCommand relies on.
        /// </summary>
        private void GridDataBind() {
            string sql = "";
            sql = "select * from  HR_SysUser  order by UserId ";
            DataView Dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_SysUser");
            EzBaseDataGrid1.DataSource = Dv;
            EzBaseDataGrid1.DataBind();
            if (Dv != null) {
                Dv.Dispose();
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e) {
            // A CheckRights result of 0 means no access to this full URL. Session["SysUserId"]
            // must be set, or ToString on null throws.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0) {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//权限不够
            }
            if (!this.Page.IsPostBack) {
                // Registers UserId as the panel's key column before any save goes through the
                // panel.
                SystemPanel1.CreatePrimaryKeys(new string[] { "UserId" });

                GridDataBind();
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e) {
            // PromiteSql inspects the panel's inputs. True means sensitive characters were found,
            // and nothing is saved.
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))//防SQL注入
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }

            if (BaseTextBox1.Text.Trim() == "") {
                RegisterMessageBox("输入用户名！");
                BaseTextBox1.Focus();
                return;
            }

            if (BaseTextBox2.Text.Trim() == "") {
                RegisterMessageBox("输入密码！");
                this.BaseTextBox2.Focus();
                return;
            }

            String strsql = "";
            // Duplicate check: any existing row with the trimmed name, with single quotes doubled,
            // blocks the insert.
            strsql = "select * from HR_SysUser where userName='" + BaseTextBox1.Text.Trim().Replace("'", "''") + "'";
            DataView DvRepeat = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strsql, "HR_SysUser");

            if (DvRepeat.Count > 0) {
                RegisterMessageBox("用户名重复！请重新输入");
                return;
            }

            if (DvRepeat != null) {
                DvRepeat.Dispose();
            }

            DataRow newDr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
            // The next UserId is the current maximum plus 1; a maximum of 7 gives 8. The same
            // MaxNo is reused for the rights rows below.
            int MaxNo = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("UserId", SystemPanel1.TableName) + 1;
            newDr["UserId"] = MaxNo;
            // The hash replaces the plain text typed into BaseTextBox2 before the row is saved.
            string PassWord = HashCryptString(BaseTextBox2.Text.Trim() + "{PASSWORD_SALT}", "MD5");
            newDr["PassWord"] = PassWord;
            SystemPanel1.SaveDataUseMaxNo(newDr, "UserId");

            //绑定权限
            DataView DvForRight = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AdminRightList", "HR_AdminRightList");
            // Each right listed in HR_AdminRightList becomes one HR_SysAddRight row, so a new user
            // starts with every listed right. The inserts commit together or roll back together.
            int i = 0;
            Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.BeginTransaction();
            try {
                for (i = 0; i < DvForRight.Count; i++) {
                    strsql = "insert into HR_SysAddRight(UserId,RightId,FileName)values(" + MaxNo.ToString() + ", " + DvForRight[i]["Id"].ToString() + ", '" + DvForRight[i]["FileName"].ToString() + "')";
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strsql);
                }
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.CommitTransaction();
            }
            catch (Exception ex) {
                Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }

            // Rebinds so the new user appears, then clears both inputs for the next entry.
            GridDataBind();
            this.BaseTextBox1.Text = "";
            this.BaseTextBox2.Text = "";
        }
    }
}
