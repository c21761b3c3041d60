/*
 * Keeps the session user's own list of ware classes in HR_WareMyClass, each with a name and a
 * ClassSort number. Adding a class gives it the next MyClassId and the next ClassSort for that
 * user. Grid commands rename, reorder or delete a row. Every change ends with GridDataBind, which
 * reloads the user's rows by ClassSort and has FormatData fill each row's dropdown with the user's
 * sort numbers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using Quatalin.SystemManage.SqlHelper;
using SqlHelper = Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;


namespace PelviLin.Member
{
    public partial class Add_WareMyClass : PelviLin.PririVik_Base.MemberPage
    {
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cells[0] carries MyClassId and Cells[1] the row's current ClassSort; int.Parse
            // throws if either cell text is not an integer.
            int SaleClassId = int.Parse(e.Item.Cells[0].Text);
            int SaleClassSort = int.Parse(e.Item.Cells[1].Text);
            string strSql = "";
            int DgItemIndex = e.Item.ItemIndex;

            if (e.CommandName == "UpdateR")
            {
                TextBox tb = (TextBox)EzBaseDataGrid1.Items[DgItemIndex].FindControl("TextBox1");
                BaseDropDownList ddl = (BaseDropDownList)EzBaseDataGrid1.Items[DgItemIndex].FindControl("BaseDropDownList1");
                // The rename and reorder only run when the chosen value is not "0", so the new
                // name is not saved without a sort selection.
                if (ddl.SelectedItem.Value != "0")
                {
                    //先换掉名为现有排序的值，再更新自己的名称以及排序名
                    int NewClassSort = int.Parse(ddl.SelectedItem.Value);
                    // This swaps the two sort numbers. For example, a row at 2 that picks 5: first
                    // the row at 5 becomes 2, then this row becomes 5. In the reverse order, the
                    // second statement would match both rows at 5 and leave both at 2.
                    strSql = "update HR_WareMyClass set ClassSort=" + SaleClassSort.ToString() + " where ClassSort=" + NewClassSort.ToString() + " and UserId=" + this.Session["FrontUserId"].ToString();
                    SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strSql);
                    // Doubling single quotes keeps the name inside the SQL string literal. This
                    // statement targets the row by MyClassId alone.
                    strSql = "update HR_WareMyClass set MyClassName='" + tb.Text.Trim().Replace("'", "''") + "', ClassSort=" + NewClassSort.ToString() + " where MyClassId=" + SaleClassId;
                    SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strSql);

                }

            }

            if (e.CommandName == "DeleteR")
            {
                // Deleting leaves a gap in the ClassSort sequence. New classes take max+1, so gaps
                // are never refilled.
                strSql = "Delete from  HR_WareMyClass  where MyClassId=" + SaleClassId;
                SqlHelper.DataSqlHelper.Instance.ExecuteNonQuery(strSql);

            }
            // Reloads the grid after any command, including command names not handled above.
            GridDataBind();
           
        }

        #region 格式化函数 FormatData(DataView dv)
        /// <summary>
        /// Fills every row's dropdown from the same view, so each row can choose any of the user's
        /// sort numbers. Row i takes its selection from dv[i], so grid items and view rows must be
        /// in the same order and count.
        /// </summary>
        private void FormatData(System.Data.DataView dv)
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                BaseDropDownList ddl = (BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                ddl.BindList(dv, "ClassSort", "ClassSort");
                // Drops any item with value "0" so only real sort numbers can be chosen.
                ListItem li = ddl.Items.FindByValue("0");
                if (li !=null)
                {
                    ddl.Items.Remove(li);

                }
                // Preselects the row's own ClassSort, so an untouched row keeps its place.
                ddl.SelectedValue = dv[i]["ClassSort"].ToString();
            }



            if (dv != null)
            {
                dv.Dispose();
            }

        }
        #endregion

        #region 绑定数据 GridDataBind()
        private void GridDataBind()
        {
            // Ordering by ClassSort makes grid rows and dropdown entries both follow the sort
            // order.
            string strSql = "select * from  HR_WareMyClass  where userid=" + this.Session["FrontUserId"].ToString() + " order by ClassSort ";

            System.Data.DataView dt = SqlHelper.DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareMyClass");


            EzBaseDataGrid1.DataSource = dt;
            EzBaseDataGrid1.DataBind();
            // FormatData has to run after DataBind, because the row controls it looks up exist
            // only once the grid is bound.
            FormatData(dt);
        }
        #endregion

        #region 页面载入 PageLoad(Object sender,EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {

			#region 加入AJAX函数支持
			Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
			#endregion


			//添加客户端事件
			SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
			#region 添加CheckScript
			RegisterCheckScript(SystemPanel1, "Add_MyClass", "../Js/CheckFunction.js");
			#endregion
			// Primary key setup and the first data bind happen only on the initial request.
			if (!Page.IsPostBack)
			{
				//新增记录时候,对主键进行处理
				SystemPanel1.CreatePrimaryKeys(new string[] { "MyClassId" });
				//查找数据,绑定DataGrid
				GridDataBind();
			}
        }
        #endregion

        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // When PromiteSql reports a match, a message is shown and nothing is saved.
            if (CommonService.Instance.PromiteSql(SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            DataRow NewRow = WebDataService.CreateNewDr(SystemPanel1);
            //获取主键
            //新的主键=数据库里最大值+1
            int maxId = SqlHelper.DataSqlHelper.Instance.GetMaxNo("MyClassId", SystemPanel1.TableName) + 1;
            NewRow["MyClassId"] = maxId;
            // isnull(...,0)+1 yields 1 for a user with no classes. A user with sorts 1 to 3 gets
            // 4.
            DataView dt = SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_WareMyClass where   UserId=" + this.Session["FrontUserId"].ToString(), "HR_WareMyClass");
            NewRow["ClassSort"] = dt[0]["max1"].ToString();
            NewRow["UserId"] = this.Session["FrontUserId"].ToString();


            SystemPanel1.SaveDataUseMaxNo(NewRow, "MyClassId");

            GridDataBind();
            // The name box is cleared after saving so the next entry starts empty.
            BaseTextBox1.Text = "";
        }
    }
}
