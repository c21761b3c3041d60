/*
 * Manages one level of the HR_WareClass tree, picked by the ParentId query-string key, where a
 * missing key or 0 means the top level, which needs a rights check on every request. GridDataBind
 * lists the level's classes by ClassSort and FormatData fills each row's sort and visibility
 * lists, while ClassLevel shows the next free sort number and the parent's name. Grid commands
 * reorder, toggle, rename or delete rows. SaveButton1 adds a class, SaveButton3 saves all rows at
 * once and SaveButton2 moves up one level. Each handler that changes rows rebinds the grid
 * afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Service;
using JalneMex.Web.Service;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.system_setting
{
	/// <summary>
	/// Add_WareClass 的摘要说明。
	/// </summary>
	public class Add_WareClass : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;

        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        /// <summary>
        /// Holds the current parent id as text, reparsed through int.Parse from the query string so
        /// a non-integer throws before it reaches a query; it stays empty until a method sets it.
        /// </summary>
        protected string ParentId = string.Empty;

        /// <summary>
        /// Shows in BaseLabel2 the largest ClassSort of the level plus one, or 1 for an empty level
        /// because isnull turns the missing maximum into 0; for example siblings sorted 1, 2 and 4
        /// give 5. For a non-zero parent it also puts the parent's Name in BaseLabel4, and for the
        /// top level it redirects users without rights.
        /// </summary>
        private void ClassLevel()
        {
            DataView dv = new DataView(); 
            if (ContactKey(Request.QueryString.AllKeys, "ParentId") && int.Parse(Request.QueryString["ParentId"].ToString()) != 0)
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_WareClass where   ParentID=" + ParentId, "HR_WareClass");
                BaseLabel2.Text = dv[0]["max1"].ToString();

                dv = DataSqlHelper.Instance.ExecuteDataView("select Name from HR_WareClass where   WareClassId=" + ParentId, "HR_WareClass");
                if (dv.Count > 0)
                    BaseLabel4.Text = dv[0]["Name"].ToString();                
            }
            else
            {
                //一级栏目必须有权限
                if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }

                dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_WareClass where   ParentID=0", "HR_WareClass");
                BaseLabel2.Text = dv[0]["max1"].ToString();
            }
            
            if (dv != null)
                dv.Dispose();
            
        }

        #region EzBaseDataGrid1_ItemCommand
        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cells 0 and 1 of the clicked row hold its WareClassId and its current ClassSort;
            // both are parsed as integers, so the grid must keep them as the first two columns.
            int tempWareClassId = int.Parse(e.Item.Cells[0].Text);
            int tempType = int.Parse(e.Item.Cells[1].Text);

            string strSql = "";
            int itemID = e.Item.ItemIndex;

            if (e.CommandName == "UpdateR")
            {
                TextBox TextBox1 = (TextBox)EzBaseDataGrid1.Items[itemID].FindControl("TextBox1");
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[itemID].FindControl("BaseDropDownList1");
                
                if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                {
                    ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                }
                else
                {
                    ParentId = "0";
                }

                // A new sort number swaps positions within the same parent: the sibling holding
                // the chosen number takes the row's old one, then the row gets the new number and
                // the edited name. For example row 7 at sort 2 choosing 5 moves the sibling at 5
                // to 2 and row 7 to 5. Doing the row first would let the second statement move it
                // back. A value of "0" leaves the row unchanged, name included.
                if (BaseDropDownList1.SelectedItem.Value != "0")
                {
                    int classSort = int.Parse(BaseDropDownList1.SelectedItem.Value);
                    strSql = "update HR_WareClass set ClassSort=" + tempType.ToString() + " where ClassSort=" + classSort.ToString() + " and ParentID=" + ParentId;
                    DataSqlHelper.Instance.ExecuteNonQuery(strSql);

                    strSql = "update HR_WareClass set Name='" + TextBox1.Text.Trim().Replace("'", "''") + "', ClassSort=" + classSort.ToString() + " where WareClassId=" + tempWareClassId;
                    DataSqlHelper.Instance.ExecuteNonQuery(strSql);
                }
            }

            if (e.CommandName == "UpdateR2")
            {
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[itemID].FindControl("BaseDropDownList2");
                
                strSql = "update HR_WareClass set IsShow=" + int.Parse(BaseDropDownList2.SelectedItem.Value).ToString() + " where WareClassId=" + tempWareClassId;
                DataSqlHelper.Instance.ExecuteNonQuery(strSql);
            }
            
            if (e.CommandName == "DeleteR")
            {
                ArrayList  tempresult=new ArrayList(); 
                // GetWareChildS fills tempresult with the class ids to delete; they are joined
                // with commas, for example 3, 8 and 9 give "3,8,9", and removed in one statement.
                GetWareChildS(tempWareClassId.ToString(), tempresult);
                string tempids = "";
                for (int i = 0; i < tempresult.Count; i++)
                {
                    if (i == 0)
                    {
                        tempids = tempresult[i].ToString();
                    }
                    else
                    {
                        tempids = tempids + "," + tempresult[i].ToString();
                    }
                }

                strSql = "Delete from  HR_WareClass  where WareClassId in (" + tempids + ")";
                DataSqlHelper.Instance.ExecuteNonQuery(strSql);

                // Ware records are matched against the clicked id only, through any of the BigId,
                // MediumId and SmallId columns.
                strSql = "Delete from  HR_WareInfor  where BigId=" + tempWareClassId.ToString() + " or MediumId=" + tempWareClassId.ToString() + " or SmallId=" + tempWareClassId.ToString() ;
                DataSqlHelper.Instance.ExecuteNonQuery(strSql);
                // ClassLevel runs again so the next-sort label reflects the removed classes.
                ClassLevel();
            }
            GridDataBind();
        }
        #endregion
        #region FormatData
        /// <summary>
        /// Assumes grid item i was bound from row i of dv, as GridDataBind does. HyperLink2 is
        /// disabled for classes with no children, BaseDropDownList1 lists every sort number of the
        /// level except 0 and selects the row's own, and BaseDropDownList2 selects the row's
        /// IsShow. It runs one count query per row and disposes dv when done, so callers must not
        /// use dv afterwards.
        /// </summary>
        private void FormatData(DataView dv)
        { 
            int i = 0;
            JudgeFunction jf = new JudgeFunction();   
            for (i=0;i<EzBaseDataGrid1.Items.Count;i++)
            {
                DataView dv1 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareClass where ParentID=" + dv[i]["WareClassId"].ToString() + "", "HR_AreaInfor");
                if (dv1[0]["count1"].ToString() == "0")
                {
                    HyperLink HyperLink2 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                    HyperLink2.Enabled = false;
                }
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                BaseDropDownList1.BindList(dv, "ClassSort", "ClassSort");
                ListItem itemr = BaseDropDownList1.Items.FindByValue("0");
                if (itemr != null)
                {
                    BaseDropDownList1.Items.Remove(itemr);
                }
                BaseDropDownList1.SelectedValue = dv[i]["ClassSort"].ToString();
                
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList2");
                BaseDropDownList2.SelectedValue = dv[i]["IsShow"].ToString();

                if (dv1 != null)
                    dv1.Dispose();
            }

            if (dv != null)
                dv.Dispose();
            
        }
        #endregion
        #region GridDataBind
        /// <summary>
        /// Chooses the level from the ParentId key, binds it to the grid ordered by ClassSort, and
        /// hands the same view to FormatData, which relies on that order to match rows to items.
        /// </summary>
        private void GridDataBind()
        {
            string strSql = "";
            if (ContactKey(Request.QueryString.AllKeys,"ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                strSql = "select * from  HR_WareClass  where  ParentID=" + ParentId + " order by ClassSort ";
            }
            else
            {
                strSql = "select * from  HR_WareClass  where ParentID=0  order by ClassSort ";
            }
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareClass");

            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }
        #endregion
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The condition holds only for the top level, meaning no ParentId key or a ParentId of
            // 0; a non-integer ParentId throws before the rights check.
            if (!(ContactKey(Request.QueryString.AllKeys, "ParentId") && int.Parse(Request.QueryString["ParentId"].ToString()) != 0) && CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//一级栏目必须有权限，回发也先验证
            }
            if (!Page.IsPostBack)
            {
                SystemPanel1.CreatePrimaryKeys("WareClassId"); //SystemPanel自动生成最大号功能
                
                GridDataBind();
                ClassLevel();
            }
		}

        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {

            if (CommonService.Instance.PromiteSql(SystemPanel1))//防注入
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else
            {

                if (BaseTextBox1.Text == "")
                {
                    RegisterMessageBox("输入行业名称！");
                    BaseTextBox1.Focus();
                }
                else
                {
                    // The new row gets WareClassId as the largest existing id plus one, for
                    // example 41 when the largest is 40, and its ParentID from the query string,
                    // or 0 at the top level.
                    DataRow dr = WebDataService.CreateNewDr(SystemPanel1);
                    int tempno = 0;
                    tempno = DataSqlHelper.Instance.GetMaxNo("WareClassId", SystemPanel1.TableName) + 1;
                    dr["WareClassId"] = tempno;
                    tempno = DataSqlHelper.Instance.GetMaxNo("ClassSort", SystemPanel1.TableName) + 1;
                    if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                    {
                        dr["ParentID"] = int.Parse(Request.QueryString["ParentId"].ToString());
                    }
                    else
                    {
                        dr["ParentID"] = 0;
                    }
                    // After saving, the grid and the next-sort label are refreshed and the name
                    // box is cleared for the next entry.
                    SystemPanel1.SaveDataUseMaxNo(dr, "WareClassId");
                    GridDataBind();
                    ClassLevel();
                    BaseTextBox1.Text = "";
                }
            }
        }


        /// <summary>
        /// Moves up one level by looking up the parent class's own ParentId and redirecting with
        /// it, so from a second-level page this returns to the top level with ParentId=0. Without a
        /// ParentId key, or when the id has no row, the page stays where it is.
        /// </summary>
        protected void SaveButton2_Click(object sender, System.EventArgs e)
        {
            //返回上级栏目
            DataView dv = new DataView(); 
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select ParentId  from HR_WareClass where   WareClassId=" + ParentId, "HR_WareClass");
                if (dv.Count > 0)
                {
                    RegisterMessageBox(dv[0]["ParentId"].ToString());
                    Response.Redirect("Add_WareClass.aspx?ParentId=" + dv[0]["ParentId"].ToString());
                }
            }
        }

        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            string strSql = "";
            
            // Writes each row's edited name, sort number and IsShow in one update per row,
            // identifying the row by the integer in its Label1; single quotes in names are doubled
            // to stay inside the SQL string literal. Unlike UpdateR, no sibling sort numbers are
            // swapped.
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                TextBox TextBox1 = (TextBox)EzBaseDataGrid1.Items[i].FindControl("TextBox1");
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1");
                JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2 = (JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList)EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList2");
                Label Label1 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");

                strSql = "update HR_WareClass set Name='" + TextBox1.Text.Trim().Replace("'", "''") + "', ClassSort=" + int.Parse(BaseDropDownList1.SelectedItem.Value).ToString() + ", IsShow=" + int.Parse(BaseDropDownList2.SelectedItem.Value).ToString() + " where WareClassId=" + int.Parse(Label1.Text.ToString()).ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(strSql);
            }
            GridDataBind();
        }
	}
}
