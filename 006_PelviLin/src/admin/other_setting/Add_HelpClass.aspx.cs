/*
 * Code-behind for an admin page that maintains the HR_HelpClass help categories, each with a name
 * and a ClassSort position. Page_Load checks rights and then shows the grid and the next free sort
 * number. GridDataBind reads all rows by sort order and then calls FormatData to fill each row's
 * sort drop-down. The grid's update and delete commands and the save button change the table and
 * then call GridDataBind, and ClassLevel where needed, so the page reloads from the database
 * instead of patching itself.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzPanel;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using PelviLin.PririVik_Base;

namespace PelviLin.admin.other_setting
{
    public class Add_HelpClass : AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        /// <summary>
        /// Holds the name of a new category, which the save handler requires to be non-empty.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        /// <summary>
        /// When CheckRights returns 0 for the session user and the full request URL, the user is
        /// sent to the error page; otherwise the grid is built only on the first load and then
        /// survives postbacks through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(this.Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
            {
                this.Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!this.Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys("Id");
                GridDataBind();
                ClassLevel();
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void GridDataBind()
        {
            string Str = "";
            Str = "select * from  HR_HelpClass  order by ClassSort ";
            DataView DV = DataSqlHelper.Instance.ExecuteDataView(Str, "HR_HelpClass");
            EzBaseDataGrid1.DataSource = DV;
            EzBaseDataGrid1.DataBind();
            // Must run after DataBind, because FormatData walks the grid items that DataBind has
            // just created.
            FormatData(DV);

        }

        /// <summary>
        /// Shows the sort number a new category would get, as the current maximum plus one: with
        /// ClassSort values 1, 2 and 5 the label shows 6, and on an empty table isnull turns the
        /// null maximum into 0, so it shows 1.
        /// </summary>
        private void ClassLevel()
        {
            DataView dv = new DataView();
            dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_HelpClass ", "HR_HelpClass");
            BaseLabel2.Text = dv[0]["max1"].ToString();
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// 重绑定
        /// </summary>
        /// <param name="dv"></param>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction judge = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                dropDown.BindList(dv, "ClassSort", "ClassSort");

                ListItem first = dropDown.Items.FindByValue("0");
                if (first != null)
                {
                    dropDown.Items.Remove(first);
                }

                dropDown.SelectedValue = EzBaseDataGrid1.Items[i].Cells[1].Text;

            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        #region 事件
            #region EzBaseDataGrid1 事件
        /// <summary>
        /// EzBaseDataGrid1翻页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind();

        }

        /// <summary>
        /// EzBaseDataGrid1_ItemCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The first two cells are expected to hold the row's Id and ClassSort; int.Parse
            // throws if either is not numeric.
            int OldId = int.Parse(e.Item.Cells[0].Text);
            int ClassSort = int.Parse(e.Item.Cells[1].Text);
            string Str = "";
            int i = e.Item.ItemIndex;

            if (e.CommandName == "UpdateR")
            {
                TextBox textBox1 = (TextBox)EzBaseDataGrid1.Items[i].FindControl("TextBox1");
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList newdown = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                // Swaps sort positions with the row that holds the chosen number. Example: row Id
                // 7 has sort 2 and the user picks 5, so the row with sort 5 gets 2 and then row 7
                // gets 5. The order matters: setting row 7 first would leave two rows at 5, and
                // the second update would then move both to 2.
                if (newdown.SelectedItem.Value != "0")
                {

                    Str = "update HR_HelpClass set ClassSort=" + ClassSort.ToString() + " where ClassSort=" + newdown.SelectedItem.Value;
                    DataSqlHelper.Instance.ExecuteNonQuery(Str);
                    Str = "update HR_HelpClass set Name='" + textBox1.Text.Trim().Replace("'", "''") + "', ClassSort=" + newdown.SelectedItem.Value + " where Id=" + OldId.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(Str);
                }
            }
            if (e.CommandName == "DeleteR")
            {
                // Only this row is deleted and the others keep their ClassSort values, so a gap
                // may remain; ClassLevel then refreshes the next-number label.
                Str = "Delete from  HR_HelpClass  where Id =" + OldId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(Str);
                ClassLevel();
            }

            GridDataBind();
        }
        #endregion

        /// <summary>
        /// SaveButton1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // When PromiteSql flags the panel's input, a message is shown and nothing is saved.
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            if (BaseTextBox1.Text == "")
            {
                this.RegisterMessageBox("输入类别名称！");
                BaseTextBox1.Focus();
            }
            else
            {
                DataRow NewDrs = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                // The new Id is the table's current highest id plus one.
                int maxId = DataSqlHelper.Instance.GetMaxNo("id", SystemPanel1.TableName) + 1;
                NewDrs["Id"] = maxId;
                maxId = DataSqlHelper.Instance.GetMaxNo("ClassSort", SystemPanel1.TableName) + 1;
                SystemPanel1.SaveDataUseMaxNo(NewDrs, "id");
                GridDataBind();
                ClassLevel();
                // Clearing the name box after the grid and label are rebuilt readies the form for
                // the next entry.
                BaseTextBox1.Text = "";
            }
        }
        #endregion

    }
}
