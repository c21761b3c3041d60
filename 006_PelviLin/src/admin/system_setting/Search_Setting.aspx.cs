/*
 * Edits `HR_SearchGood` rows through `SystemPanel1`. `Page_Load` checks rights on each request
 * and, on the first load, sets `Id` as the panel key and wires the channel drop-down to the client
 * `GetContent` call. `SaveButton1_Click` requires a channel, then inserts when `BaseTextBox1` is
 * empty and updates otherwise. `GridDataBind` loads the whole table into the panel.
 */
using System;
using System.Data;
using JalneMex.Web.Service;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.system_setting
{
    public partial class Search_Setting : AdminPage
    {
        public void GridDataBind()
        {
            DataView dv = new DataView();
            string sql = "";
            sql = "select * from HR_SearchGood";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_SearchGood");
            SystemPanel1.Dt = dv.Table;
            SystemPanel1.Retrieve();
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the `BillManageM` type for Ajax calls made from the page's script.
            Ajax.Utility.RegisterTypeForAjax(typeof(HRb2b_Base.SystemAjax.BillManageM));
            // Rights are checked on every request. A result of 0 sends the user to
            // the error page.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });
                BaseDropDownList1.Attributes["onchange"] = "javascript:return GetContent(this);";
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // An empty selection means no channel was picked; the save stops and focus returns to
            // the list.
            if (BaseDropDownList1.SelectedValue == "")
            {
                RegisterMessageBox("请选择频道！");
                BaseDropDownList1.Focus();
            }
            else
            {
                DataRow newRow;
                if (BaseTextBox1.Text.Trim() == "")
                {
                    newRow = WebDataService.CreateNewDr(SystemPanel1);
                    // The new id is the current maximum plus one, so a maximum of 7 gives 8.
                    // Writing it back into `BaseTextBox1` makes the next save update this row
                    // instead of inserting again.
                    int newId = DataSqlHelper.Instance.GetMaxNo("Id", SystemPanel1.TableName) + 1;
                    newRow["Id"] = newId;
                    SystemPanel1.SaveDataUseMaxNo(newRow, "Id");
                    RegisterMessageBox("提交成功");
                    BaseTextBox1.Text = newId.ToString();
                }
                else
                {
                    // Both rows are built from the panel's current contents and handed to
                    // `UpdateDataNoCheck` as the new and old values.
                    newRow = WebDataService.CreateNewDr(SystemPanel1);
                    DataRow oldRow = WebDataService.CreateNewDr(SystemPanel1);
                    SystemPanel1.UpdateDataNoCheck(newRow, oldRow);
                    RegisterMessageBox("修改成功");
                }
            }
        }
    }
}
