/*
 * Admin page for maintaining the HR_NewsClass category tree one level at a time. The ParentId
 * query value selects the level: GridDataBind lists its direct children, and ClassLevel shows the
 * parent's name and the next sort number. BindRoot and BindChild fill TreeView1 with the whole
 * tree. Grid commands rename a category, delete it with its collected descendants and their news,
 * or open the move panel. The buttons add a child, step up one level, or complete a move. Every
 * change rebinds the grid, while the tree is built only on a first visit.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;
using JalneMex.Service;
using TreeNode = Microsoft.Web.UI.WebControls.TreeNode;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.admin.news_manage
{
    public partial class Add_NewsClass : PririVik_Base.AdminPage
    {
        /// <summary>
        /// Current level's parent id as text; GridDataBind resets it from the query string, using
        /// "0" for the top level.
        /// </summary>
        protected string ParentId = string.Empty;

        #region 页面载入事件
        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The rights check runs on every request and uses the top-level category above
            // ParentId; roots 1, 2 or 3 are each mapped to the News_Manage page with the
            // matching NewsType; any other root skips the check.
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId= Request.QueryString["ParentId"].ToString();
                // For example, ParentId 12 whose chain runs 12, 5, 2, 0 yields root "2", so the
                // NewsType=2 right is checked.
                string RootId = GetRootClassId(ParentId);

                if (RootId == "1")
                {
                    if (CheckRights(this.Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=1") == 0)
                        Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }

                if (RootId == "2")
                {
                    if (CheckRights(this.Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=2") == 0)
                        Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
                if (RootId == "3")
                {
                    if (CheckRights(this.Session["SysUserId"].ToString(), "http://localhost:6945/admin/news_manage/News_Manage.aspx?NewsType=3") == 0)
                        Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            if (!Page.IsPostBack)
            {
                // First visit only: registers Id as the panel's key, then builds the tree, grid
                // and level labels in that order.
                this.SystemPanel1.CreatePrimaryKeys(new string[] { "Id" });
                // The tree's own click handling is replaced by the page's GetTitle script.
                TreeView1.Attributes.Add("onclick ", "GetTitle();return false ");

                BindRoot(0);
                GridDataBind();
                ClassLevel();
            }
        }

        #endregion

        /// <summary>
        /// Walks ParentId links upward, one query per step, until a row is missing or its ParentId
        /// is null or 0, and returns the last id reached. A non-numeric id is returned unchanged,
        /// and an id with no row returns itself. The visited list ends the walk on a loop: 4, 7, 4
        /// returns "4".
        /// </summary>
        private string GetRootClassId(string id)
        {
            int current;
            if (!int.TryParse(id, out current))
                return id;
            ArrayList visited = new ArrayList();
            while (!visited.Contains(current))
            {
                visited.Add(current);
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select ParentId from HR_NewsClass where Id=" + current, "HR_NewsClass");
                if (dv.Count == 0 || dv[0]["ParentId"] == DBNull.Value || dv[0]["ParentId"].ToString() == "0")
                {
                    dv.Dispose();
                    break;
                }
                current = Convert.ToInt32(dv[0]["ParentId"]);
                dv.Dispose();
            }
            return current.ToString();
        }

        #region 级次树
        /// <summary>
        /// 级次树
        /// </summary>
        /// <param name="id">记录</param>
        /// <param name="pNode">节点</param>
        private void BindChild(int id, TreeNode pNode)
        {
            int i = 0;
            DataView dv = new DataView();
            string sql = "select * from HR_NewsClass where IsNull(ParentID, 0)=" + id + " order by ClassSort";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
            for (i = 0; i < dv.Count; i++)
            {
                TreeNode node = new TreeNode();
                node.Text = dv[i]["name"].ToString();
                node.ID = dv[i]["Id"].ToString();
                node.ImageUrl = "";
                node.Target = dv[i]["ParentID"].ToString();
                pNode.Nodes.Add(node);
                BindChild(int.Parse(dv[i]["Id"].ToString()), node);
            }
            if (dv != null)
                dv.Dispose();
        }

        /// <summary>
        /// 级次树
        /// </summary>
        /// <param name="ParentId">记录</param>
        private void BindRoot(int ParentId)
        {
            int i = 0;
            DataView dv = new DataView();
            string sql = "select * from HR_NewsClass where ParentId=" + ParentId + " order by ClassSort ";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
            TreeView1.Nodes.Clear();
            for (i = 0; i < dv.Count; i++)
            {
                TreeNode node = new TreeNode();
                node.Text = dv[i]["name"].ToString();
                node.ID = dv[i]["Id"].ToString();
                node.ImageUrl = "";
                TreeView1.Nodes.Add(node);
                BindChild(int.Parse(dv[i]["Id"].ToString()), node);
            }
            if(dv!=null)
            dv.Dispose();
        }
        #endregion

        #region 当前级次、当前分类信息
        /// <summary>
        /// 当前级次、当前分类信息
        /// </summary>
        private void ClassLevel()
        {
            DataView dv=new DataView();
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                 dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_NewsClass where   ParentID=" + ParentId, "HR_NewsClass"); //当前级次
                this.BaseLabel2.Text = dv[0]["max1"].ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select Name from HR_NewsClass where   ID=" + ParentId, "HR_NewsClass"); //当前分类
                // The parent's name appears in both BaseLabel4 and Label1.
                this.BaseLabel4.Text = dv[0]["Name"].ToString();
                Label1.Text = dv[0]["Name"].ToString();
            }
            if (dv != null)
                dv.Dispose();
        }
        #endregion

        #region 数据格式化
        /// <summary>
        /// Pairs grid item i with view row i, so it must receive the view the grid was just bound
        /// to. It runs one child count per row and disables HyperLink2 on leaves, so only
        /// categories with children can be opened. It also copies ClassSort into TextBox2 and
        /// disposes the view it was given.
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                if(DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_NewsClass where   ParentID=" + dv[i]["id"].ToString(), "HR_AreaInfor")[0]["count1"].ToString()=="0")
                {
                    HyperLink hp = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                    hp.Enabled = false;
                }
                TextBox tb = (TextBox)EzBaseDataGrid1.Items[i].FindControl("TextBox2");
                tb.Text = dv[i]["ClassSort"].ToString();
            }
            if (dv != null)
                dv.Dispose();
        }
        #endregion

        #region 编辑删除事件
        /// <summary>
        /// 编辑删除事件
        /// </summary>
        /// <param name="source">触发源</param>
        /// <param name="e">事件参数</param>		
        protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cells 0 and 1 must hold numbers, otherwise every command on the row throws before
            // doing anything.
            int ThisId = int.Parse(e.Item.Cells[0].Text);
            int OldParentId = int.Parse(e.Item.Cells[1].Text);
            string sql = "";
            int row = e.Item.ItemIndex;
            if (e.CommandName == "UpdateR")
            {
                TextBox TextBox1 = (TextBox)EzBaseDataGrid1.Items[row].FindControl("TextBox1");
                TextBox TextBox2 = (TextBox)EzBaseDataGrid1.Items[row].FindControl("TextBox2");

                if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                {
                    ParentId = Request.QueryString["ParentId"].ToString();
                }
                else
                { ParentId = "0"; }
                // Renames and resorts one row; single quotes in the name are doubled, and a
                // non-numeric sort value throws.
                sql = "update HR_NewsClass set Name='" + TextBox1.Text.Trim().Replace("'", "''") + "', ClassSort=" + int.Parse(TextBox2.Text.Trim()) + " where Id=" + ThisId;
                DataSqlHelper.Instance.ExecuteNonQuery(sql);

            }

            if (e.CommandName == "DeleteR")
            {

                // GetNewsChildS fills arrChild starting from ThisId; the ids are joined with
                // commas, e.g. 4, 9 and 11 become "4,9,11", and that list drives both deletes.
                ArrayList arrChild = new ArrayList();
                GetNewsChildS(ThisId.ToString(), arrChild);

                string id = "";
                for (int i = 0; i < arrChild.Count; i++)
                {
                    if (i == 0)
                    {
                        id = arrChild[i].ToString();
                    }
                    else
                    {
                        id = id + "," + arrChild[i].ToString();
                    }
                }

                sql = "Delete from  HR_NewsClass  where Id in (" + id + ")";
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
                sql = "Delete from  HR_NewsInfor   where NewsClassId in (" + id + ")";
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
                // Refreshes the next sort number, since this level may have lost rows.
                ClassLevel();
            }

            if (e.CommandName == "MoveR")
            {
                // Only opens the move panel; Literal2 keeps the id for SaveButton3_Click, and
                // Literal1 shows the third cell's text.
                Panel1.Visible = true;
                Literal1.Text = e.Item.Cells[2].Text;
                Literal2.Text = e.Item.Cells[0].Text;
            }
            // Every command, recognised or not, ends with a grid rebind.
            GridDataBind();

        }
        #endregion

        #region 绑定DataGrid
        /// <summary>
        /// 绑定DataGrid
        /// </summary>
        private void GridDataBind()
        {
            string sql = "";
            
            // Reset to the top level on each call, then replaced by the query value, which
            // int.Parse normalises (e.g. "007" becomes "7").
            ParentId = "0";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
            }
            sql = "select * from  HR_NewsClass  where  ParentID=" + ParentId + " order by ClassSort "; //级次
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsClass");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            // FormatData disposes dv, so it is not used after this call.
            FormatData(dv);
        }
        #endregion

        #region Save
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            // PromiteSql inspects the panel's inputs first; a hit, or an empty name, stops the
            // save with a message.
            if (CommonService.Instance.PromiteSql(SystemPanel1))
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            else if (this.BaseTextBox1.Text == "")
            {
                RegisterMessageBox("输入栏目名称！");
                BaseTextBox1.Focus();
            }
            else
            {
                DataRow dr = JalneMex.Web.Service.WebDataService.CreateNewDr(this.SystemPanel1);
                // The new Id is one more than the table's current maximum id.
                int id = DataSqlHelper.Instance.GetMaxNo("id", this.SystemPanel1.TableName) + 1;
                dr["Id"] = id;
                id = DataSqlHelper.Instance.GetMaxNo("ClassSort", this.SystemPanel1.TableName) + 1;
                // The new row goes under the query-string ParentId, which must be present and
                // numeric.
                dr["ParentID"] = int.Parse(Request.QueryString["ParentId"].ToString());
                this.SystemPanel1.SaveDataUseMaxNo(dr, "id");
                // After saving, the grid and the next-sort label are refreshed and the name box is
                // cleared for the next entry.
                GridDataBind();
                ClassLevel();
                BaseTextBox1.Text = "";

            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void SaveButton2_Click(object sender, System.EventArgs e)
        {
            DataView dvNewsInfor = new DataView();
            // Reads the current parent's own ParentId; if that is nonzero, the page reloads one
            // level up (ParentId=9 under 3 redirects to ParentId=3), and at the top level nothing
            // happens.
            ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
            dvNewsInfor = DataSqlHelper.Instance.ExecuteDataView("select ParentId  from HR_NewsClass where   id=" + ParentId, "HR_NewsClass");
            if (dvNewsInfor[0]["ParentId"].ToString() != "0")
                Response.Redirect("Add_NewsClass.aspx?ParentId=" + dvNewsInfor[0]["ParentId"].ToString());
            if (dvNewsInfor != null)
                dvNewsInfor.Dispose();
        }
        #endregion

        #region 移动确定事件
        /// <summary>
        /// 移动确定事件
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            // Literal2 is filled only by the MoveR command, so an empty value means no move was
            // started.
            if (this.Literal2.Text != "")
            {
                if (BaseTextBox2.Text.Trim() == "")
                    RegisterMessageBox("请选择移动到哪个类别下");
                else
                {
                    // Both ids go through int.Parse, so non-numeric input throws; only the grid is
                    // rebound, and TreeView1 keeps its nodes until the next first visit.
                    string sql = "update HR_NewsClass set ParentID=" + int.Parse(BaseTextBox2.Text.Trim()) + " where ID=" + int.Parse(Literal2.Text.Trim());
                    DataSqlHelper.Instance.ExecuteNonQuery(sql);
                     GridDataBind();
                    Panel1.Visible = false;


                }
            }
            
           
        }
        #endregion

        #region 移动取消事件
        /// <summary>
        /// 移动取消事件
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件参数</param>
        protected void SaveButton4_Click(object sender, System.EventArgs e)
        {
            // Cancels a move by hiding the panel; Literal2 is not cleared.
            Panel1.Visible = false;
        }
        #endregion
    }
}
