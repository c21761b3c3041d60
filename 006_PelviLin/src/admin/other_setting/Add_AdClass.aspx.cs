/*
 * Admin page for the HR_AdClass category list: a grid shows every category ordered by ClassSort,
 * each row with a name box and a sort drop-down, and a form below it appends new categories. Every
 * grid command and save writes straight to the database and then reloads the grid through
 * GridDataBind, which lets FormatData fill the drop-downs after binding. ClassLevel runs on first
 * load and after each insert and delete to show the next sort number. Every request, postbacks
 * included, must first pass CheckRights, and a result of 0 redirects to the error page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PelviLin.PririVik_Base;

using JalneMex.Web.UI;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzDataGrid;


using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;

namespace PelviLin.admin.other_setting
{
	public class Add_AdClass : PelviLin.PririVik_Base.AdminPage
	{
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

		/// <summary>
		/// Shows one more than the highest ClassSort in BaseLabel2, counting an empty table as 0,
		/// so sorts 1, 2 and 5 give 6 and no rows give 1.
		/// </summary>
		private void ClassLevel()
		{
			System.Data.DataView myDv = new System.Data.DataView();
            myDv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_AdClass ", "HR_AdClass");
			BaseLabel2.Text = myDv[0]["max1"].ToString() ;
            if (myDv != null)
            {
                myDv.Dispose();
            }

		}



        /// <summary>
        /// Cell 0 of the clicked row holds the record Id and cell 1 its current ClassSort, and both
        /// are parsed before the command name is checked.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            //取得选择的ID
            int IntNeedId = int.Parse(e.Item.Cells[0].Text);
            int IntNeedSort = int.Parse(e.Item.Cells[1].Text);

            string sql = "";
            int i = e.Item.ItemIndex;

            if (e.CommandName == "UpdateR")
            {
                //要修改的类别
                TextBox TB_Content = (TextBox)EzBaseDataGrid1.Items[i].FindControl("TextBox1");
                
                //要修改的级别
                BaseDropDownList DDL_Position = (BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                // The drop-down lists existing sort values, so picking another row's sort swaps
                // the two rows' positions.
                int IntNewSort = int.Parse(DDL_Position.SelectedItem.Value);
                if (IntNewSort != 0)//选择级别不一样
                {
                    // Order matters: for Id 5 at sort 2 moving to 4, the row at 4 first becomes 2,
                    // then Id 5 gets 4; run the other way round, the first query would also match
                    // Id 5 and leave both rows at 2. Picking the row's own sort leaves all sorts
                    // unchanged and only saves the name.
                    sql = "update HR_AdClass set ClassSort=" + IntNeedSort.ToString() + " where ClassSort=" + IntNewSort.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(sql);

                    sql = "update HR_AdClass set Name='" + TB_Content.Text.Trim().Replace("'", "''") + "', ClassSort=" + IntNewSort.ToString() + " where Id=" + IntNeedId.ToString();
                    DataSqlHelper.Instance.ExecuteNonQuery(sql);

                }

            }

            if (e.CommandName == "DeleteR")
            {
                // Removing a category also removes the ad positions and ads whose AdClassID points
                // at it; other rows keep their sort numbers, so gaps can remain.
                sql = "Delete from  HR_AdClass  where Id =" + IntNeedId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);

                //删除广告位
                sql = "Delete from  HR_AdPosition  where AdClassID =" + IntNeedId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);

                //删除广告
                sql = "Delete from  HR_AdManage  where AdClassID =" + IntNeedId.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);

                //重新设定下级别
                ClassLevel();

            }

            GridDataBind();
        }


        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind();
        }


        /// <summary>
        /// For each grid row, fills the sort drop-down from the full, unpaged view so any existing
        /// sort can be chosen, then preselects that row's own sort.
        /// </summary>
        private void FormatData(System.Data.DataView dv)
        {
            //按照row的循环进行基本循环
            int i = 0;
            JalneMex.Service.JudgeFunction myJudgeFunction = new JalneMex.Service.JudgeFunction();
            //按照item的循环进行扩展循环
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                BaseDropDownList myBaseDropDownList1 = (BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");

                myBaseDropDownList1.BindList(dv, "ClassSort", "ClassSort");

                // A value of 0 is taken out of the choices; the update handler skips a selected 0.
                ListItem delteNode = myBaseDropDownList1.Items.FindByValue("0");
                if (delteNode != null)
                {
                    myBaseDropDownList1.Items.Remove(delteNode);
                }


                // The preselected sort is read from the row's own ClassSort cell, so it matches
                // the row on any page.
                myBaseDropDownList1.SelectedValue = EzBaseDataGrid1.Items[i].Cells[1].Text;

            }

        }


        private void GridDataBind()
        {
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//没有操作权限
            }

            string sql = "";
            sql = "select * from  HR_AdClass  order by ClassSort ";

            //生成表格
            System.Data.DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_AdClass");
            EzBaseDataGrid1.DataSource = dv;
            // FormatData has to come after DataBind, because the grid items and their drop-downs
            // exist only once binding has run.
            EzBaseDataGrid1.DataBind();

            //格式化表格内混合的信息
            FormatData(dv);

        }


		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//回发也先验证权限
            }
            if (!Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys("Id");
                GridDataBind();
                ClassLevel();
            }
		}

		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
            //检查敏感字符
            if (SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            else
            {

                // An empty name stops the save and puts focus back in the name box; only the exact
                // empty string is caught, so spaces alone pass.
                if (this.BaseTextBox1.Text == "")
                {
                    RegisterMessageBox("输入类别名称！");
                    this.BaseTextBox1.Focus();
                    return;
                }
                //用DataRow对象下的一个对象
                System.Data.DataRow myDr = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);

                //设置新加入记录的编号（获得最大的编号并加1）
                int myMaxNo = DataSqlHelper.Instance.GetMaxNo("id", SystemPanel1.TableName) + 1;
                // The new Id is the current maximum id plus one, read just before saving.
                myDr["Id"] = myMaxNo;


                myMaxNo = DataSqlHelper.Instance.GetMaxNo("ClassSort", SystemPanel1.TableName) + 1;

                // Afterwards the grid and next-sort label are refreshed and the name box is
                // cleared for the next entry.
                SystemPanel1.SaveDataUseMaxNo(myDr, "id");
                GridDataBind();
                ClassLevel();
                BaseTextBox1.Text = "";
            }
		}

	}
}
