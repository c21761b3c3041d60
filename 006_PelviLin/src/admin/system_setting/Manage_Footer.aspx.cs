/*
 * Manages the HR_AboutUs entries, each with a name, HTML content from FCKeditor1 and a ClassSort
 * order value. SystemPanel1 carries the form fields with Id as its key. When the query string has
 * an Id, that record is loaded for editing; otherwise the page adds new rows and BaseLabel2 gets
 * the next free ClassSort from ClassLevel. The grid lists all rows by ClassSort, and each row can
 * be renamed while swapping its position with another ClassSort value, or deleted. GridDataBind
 * and ClassLevel are re-run after changes so the grid and the suggested sort value stay current.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SystemControls.SqlHelper;
using JalneMex.Web.Service;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.system_setting
{
    public class Manage_Footer :PelviLin.PririVik_Base.AdminPage
    {       
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!IsPostBack)
            {
                // Declares Id as the panel's key column before any record is loaded into it.
                SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });               
                GridDataBind();
                BaseTextBox1.Focus();

                if (ContactKey(Request.QueryString.AllKeys, "Id"))
                {
                    // Parsing and re-stringifying the Id lets only an integer reach the SQL; a
                    // non-numeric Id throws.
                    string id = int.Parse(Request.QueryString["Id"].ToString()).ToString();
                    DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AboutUs where Id=" + id.ToString());
                    // If no row matches, the form stays empty and BaseLabel2 is not filled on this
                    // path.
                    if (dv.Count > 0)
                    {
                        SystemPanel1.Dt = dv.Table;
                        SystemPanel1.Retrieve();
                        // The editor's value is set directly from the Content column.
                        FCKeditor1.Value = dv[0]["Content"].ToString();
                    }
                    if(dv!=null)
                        dv.Dispose ();

                }
                else
                {
                    ClassLevel();
                }
            }
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
        {

            //敏感字符判断
            if (CommonService.Instance.PromiteSql(SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }

            if (BaseTextBox1.Text == "")
            {
                RegisterMessageBox("输入名称！");
                BaseTextBox1.Focus();
                return;
            }


            // Fills the sort value when the label is still empty, as on the edit path, where
            // ClassLevel is not called on load.
            if (BaseLabel2.Text == "")
            {
                ClassLevel();
            }

            if (ContactKey(Request.QueryString.AllKeys, "Id"))
            {

                // The new row takes its Content from the editor; the old row comes from the
                // panel's loaded state.
                DataRow ndr = WebDataService.CreateNewDr(SystemPanel1);
                DataRow odr = WebDataService.CreateOldDr(SystemPanel1);            
                ndr["Content"] = FCKeditor1.Value;

                SystemPanel1.UpdateDataNoCheck(ndr, odr);   
                // After an update the panel and editor are cleared, but the grid is not rebound in
                // this branch.
                SystemPanel1.Reset();
                FCKeditor1.Value = "";
            }
            else
            {
                DataRow ndr = WebDataService.CreateNewDr(SystemPanel1);
                // The new Id is the current maximum plus one; for example, max 7 gives Id 8.
                int intMaxNo = DataSqlHelper.Instance.GetMaxNo("id", SystemPanel1.TableName) + 1;
                ndr["Id"] = intMaxNo;
                intMaxNo = DataSqlHelper.Instance.GetMaxNo("ClassSort", SystemPanel1.TableName) + 1;
                ndr["Content"] = FCKeditor1.Value;
                SystemPanel1.SaveDataUseMaxNo(ndr, "id");

                //添加数据后重新获取数据
                GridDataBind();
                ClassLevel();
                //清除输入数据
                BaseTextBox1.Text = "";
                FCKeditor1.Value = "";
                //设置输入焦点位置
                BaseTextBox1.Focus();
            }
        }
	
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cells 0 and 1 of the clicked row hold the Id and ClassSort as text.
            int Id = int.Parse(e.Item.Cells[0].Text);
            int MyClassSort =int.Parse( e.Item.Cells[1].Text);
            string CommandString = "";
            int intMyHref = e.Item.ItemIndex;
            //更新栏目名称 与 之间数据交w换
            if (e.CommandName == "UpdateR")
            {
                TextBox tempTbox = (TextBox)EzBaseDataGrid1.Items[intMyHref].FindControl("TextBox1");
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList tempdrp = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[intMyHref].FindControl("BaseDropDownList1");
                // A selected value of "0" means no target, so nothing is renamed or swapped.
                if (tempdrp.SelectedItem.Value != "0")
                {
                    int TargetClassSort = int.Parse(tempdrp.SelectedItem.Value);
                    // This is a two-step swap: the row holding the target sort first takes this
                    // row's sort, then this row takes the target. Example: row A at 2 picks 5, so
                    // the row at 5 becomes 2 and A becomes 5. In the reverse order, the first
                    // update would also catch row A.
                    CommandString = "update HR_AboutUs set ClassSort=" + MyClassSort.ToString() + " where ClassSort=" + TargetClassSort.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(CommandString);

                    //更新栏目名称
                    CommandString = "update HR_AboutUs set Name='" + tempTbox.Text.Trim().Replace("'", "''") + "', ClassSort=" + TargetClassSort.ToString() + " where Id=" + Id.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(CommandString);
                }
            }

            //删除数据   
            if (e.CommandName == "DeleteR")
            {             
                CommandString = "Delete from HR_AboutUs  where Id =" + Id.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(CommandString);
                // The next sort value is recalculated because the deleted row may have held the
                // maximum.
                ClassLevel();
            }

            GridDataBind();
        }

        /// <summary>
        /// Clears the panel and editor and refreshes the suggested sort value, leaving the grid as
        /// is.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            SystemPanel1.Reset();
            FCKeditor1.Value = "";
            ClassLevel();
        }
        #endregion

        #region Funcions and Methors

        private void ClassLevel()
        {
            System.Data.DataView dv = new System.Data.DataView();
            // isnull makes an empty table give 1; a table whose highest ClassSort is 4 gives 5.
            dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_AboutUs ", "HR_AboutUs");
            BaseLabel2.Text = dv[0]["max1"].ToString();
            if(dv!=null)
                dv.Dispose ();
        }

        private void GridDataBind()
        {

            // The ordering by ClassSort keeps grid item i aligned with dv row i, which FormatData
            // relies on.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from  HR_AboutUs     order by ClassSort ", "HR_AboutUs");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        private void FormatData(DataView dv)
        {           
            int i = 0;
            JudgeFunction jf = new JudgeFunction();

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++) //Loop through the rows on the page
            {
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList Drop_down = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");               
                // Each row's dropdown lists every ClassSort in the table. A value of 0 is removed
                // because ItemCommand treats 0 as no target.
                Drop_down.BindList (dv,"ClassSort","ClassSort");
                               
                ListItem delitem = Drop_down.Items.FindByValue("0");
                
                if (delitem!=null)
                {
                    Drop_down.Items.Remove(delitem);
                }
                // Preselects the row's own sort value, taken from the view row at the same index.
                Drop_down.SelectedValue = dv[i]["ClassSort"].ToString();
            }   
            // The view is disposed after formatting, so callers must not use it afterwards.
            if(dv!=null)
                dv.Dispose ();
        }
        #endregion
}
}
