/*
 * Manages one level of the HR_AreaInfor tree, listing the children of a parent (ParentId from the
 * query string, or 0 for the top level) ordered by ClassSort. GridDataBind binds those rows.
 * FormatData then fills each row's sort and hot-area drop-downs and disables the child link for
 * areas that have no children. ClassLevel shows the next free sort number and the parent's name.
 * Row commands swap sort positions or delete an area with the ids GetAreaChildS collects,
 * SaveButton1 adds a child under the current parent, and SaveButton2 moves up one level.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Service;
using Quatalin.SystemManage.Controls;
using SystemControls.SqlHelper;
using PelviLin.HRb2b_Base;
using JalneMex.Web.Service;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.system_setting
{
    public class Add_Area : PelviLin.PririVik_Base.AdminPage
    {
        protected BaseLabel BaseLabel1;
        protected BaseLabel BaseLabel2;
        protected BaseLabel BaseLabel4;
        protected BaseTextBox BaseTextBox1;
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected SaveButton SaveButton1;
        protected SaveButton SaveButton2;
        protected SystemPanel SystemPanel1;

        /// <summary>
        /// Holds the parsed integer as text, so concatenating it into SQL yields a number. It stays
        /// empty until a handler sets it.
        /// </summary>
        protected string ParentId = string.Empty;

        /// <summary>
        /// Shows the next ClassSort among the siblings as max plus one. For example, siblings
        /// sorted 1, 2 and 5 give 6, and no siblings give isnull(null,0)+1 = 1. With ParentId, the
        /// rights check uses the path without the query string and the parent's name is shown.
        /// Without it, the check uses the full URL.
        /// </summary>
        private void ClassLevel()
        {
            DataView dv = new DataView();
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_AreaInfor where   ParentID=" + ParentId, "HR_AreaInfor");
                ((BaseLabel)this.BaseLabel2).Text = dv[0]["max1"].ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView("select Name from HR_AreaInfor where   ID=" + ParentId, "HR_AreaInfor");
                // The parent's name is set only if a row with that ID exists. Otherwise BaseLabel4
                // keeps its earlier text.
                if (dv.Count > 0)
                {
                    ((BaseLabel)this.BaseLabel4).Text = dv[0]["Name"].ToString();
                }
            }
            else
            {
                if (CheckRights(Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");

                }
                dv = DataSqlHelper.Instance.ExecuteDataView("select isnull(Max(ClassSort),0) + 1 as max1 from HR_AreaInfor where   ParentID=0", "HR_AreaInfor");
                ((BaseLabel)this.BaseLabel2).Text = dv[0]["max1"].ToString();

            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// Reads the area id and its current ClassSort from the first two cells, and int.Parse
        /// throws if either is not an integer.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            int id = int.Parse(e.Item.Cells[0].Text);
            int classsort = int.Parse(e.Item.Cells[1].Text);
            string sql = "";
            int x = e.Item.ItemIndex;
            if (e.CommandName == "UpdateR")
            {
                TextBox TextBox1 = (TextBox)this.EzBaseDataGrid1.Items[x].FindControl("TextBox1");
                BaseDropDownList BaseDropDownList1 = (BaseDropDownList)this.EzBaseDataGrid1.Items[x].FindControl("BaseDropDownList1");
                BaseDropDownList BaseDropDownList2 = (BaseDropDownList)this.EzBaseDataGrid1.Items[x].FindControl("BaseDropDownList2");
                if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                {
                    ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                }
                else
                {
                    ParentId = "0";
                }
                // Swaps positions with the sibling at the chosen sort. First, the sibling
                // currently holding newSort takes this row's old sort. Then this row gets the new
                // name, newSort and hot flag. For example, moving a row from 3 to 1 sends the
                // sibling at 1 to 3.
                if (BaseDropDownList1.SelectedItem.Value != "0")
                {
                    int newSort = int.Parse(BaseDropDownList1.SelectedItem.Value);
                    int hotArea = int.Parse(BaseDropDownList2.SelectedItem.Value);
                    sql = "update HR_AreaInfor set ClassSort=" + classsort + " where ClassSort=" + newSort + " and ParentID=" + ParentId;
                    DataSqlHelper.Instance.ExecuteNonQuery(sql);
                    sql = "update HR_AreaInfor set Name='" + TextBox1.Text.Trim().Replace("'", "''") + "', ClassSort=" + newSort + ", HotArea=" + hotArea + " where Id=" + id;
                    DataSqlHelper.Instance.ExecuteNonQuery(sql);
                }
            }
            if (e.CommandName == "DeleteR")
            {
                // GetAreaChildS fills list starting from id. The ids are joined with commas, e.g.
                // [4,9,12] gives "4,9,12", and deleted in one statement. ClassLevel then
                // recomputes the next free sort number.
                ArrayList list = new ArrayList();
                GetAreaChildS(id.ToString(), list);
                string strIds = "";
                for (int i = 0; i < list.Count; i++)
                {
                    if (i == 0)
                        strIds = list[i].ToString();
                    else
                        strIds = strIds + "," + list[i].ToString();
                }
                sql = "Delete from  HR_AreaInfor  where Id in (" + strIds + ")";
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
                ClassLevel();
            }


            // Both commands end with a rebind, so the grid reflects the swap or delete.
            GridDataBind();
        }

        /// <summary>
        /// Pairs grid item i with dv[i], so it relies on the grid items and the view rows lining up
        /// in the same order. Each row runs a count query for its children and disables HyperLink2
        /// when the count is zero. Every drop-down lists the ClassSort values of all siblings in
        /// the view, so a row can pick any sibling's position. The "0" entry is removed, and the
        /// row's own sort is preselected.
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JudgeFunction jf = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                DataView dv2 = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AreaInfor where   ParentID=" + dv[i]["id"].ToString(), "HR_AreaInfor");
                if (dv2[0]["count1"].ToString() == "0")
                {
                    HyperLink HyperLink2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                    HyperLink2.Enabled = false;
                }

                BaseDropDownList drp = ((BaseDropDownList)this.EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList1"));
                drp.BindList(dv, "ClassSort", "ClassSort");
                ListItem li = drp.Items.FindByValue("0");
                if (li != null)
                {
                    drp.Items.Remove(li);
                }
                drp.SelectedValue = dv[i]["ClassSort"].ToString();
                BaseDropDownList drp1 = ((BaseDropDownList)this.EzBaseDataGrid1.Items[i].FindControl("BaseDropDownList2"));
                drp1.SelectedValue = dv[i]["HotArea"].ToString();
                if (dv2 != null)
                {
                    dv2.Dispose();

                }
            }

            // The view passed in is disposed here, so callers must not use it after FormatData
            // returns.
            if (dv != null)
            {
                dv.Dispose();

            }
        }

        private void GridDataBind()
        {
            string Sql = "";
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();
                Sql = "select * from  HR_AreaInfor  where  ParentID="+ParentId +" order by ClassSort ";
            }
            else
            {
                Sql = "select * from  HR_AreaInfor  where ParentID=0  order by ClassSort ";
            }
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(Sql, "HR_AreaInfor");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        /// <summary>
        /// The rights check runs on postbacks too. The key column is registered before the first
        /// bind.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");//回发也先验证权限
            }
            if (!this.Page.IsPostBack)
            {
                ((SystemPanel)this.SystemPanel1).CreatePrimaryKeys(new string[] { "Id" });
                GridDataBind();
                ClassLevel();
            }
        }

        /// <summary>
        /// Checks run in order: PromiteSql returning true shows a message, then an empty area name
        /// shows a prompt and focuses the box, and only after both does the insert run. The new
        /// row's ParentID comes from the query string or is 0. After saving, the grid and the next
        /// sort number are refreshed and the name box is cleared.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            
            if (CommonService.Instance.PromiteSql(this.SystemPanel1))
            {
                this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else if (((TextBox)this.BaseTextBox1).Text == "")
            {
                this.RegisterMessageBox("输入地区名称！");
                ((TextBox)this.BaseTextBox1).Focus();
            }
            else
            {
                DataRow drNew = WebDataService.CreateNewDr(this.SystemPanel1);
                // The new Id is the table's maximum id plus one, e.g. 57 gives 58.
                int maxno = DataSqlHelper.Instance.GetMaxNo("id", ((SystemPanel)this.SystemPanel1).TableName) + 1;
                drNew["Id"] = maxno;
                maxno = DataSqlHelper.Instance.GetMaxNo("ClassSort", ((SystemPanel)this.SystemPanel1).TableName) + 1;
                if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
                {
                    drNew["ParentID"] = int.Parse(Request.QueryString["ParentId"].ToString());
                }
                else
                {
                    drNew["ParentID"] = 0;
                }
                this.SystemPanel1.SaveDataUseMaxNo(drNew, "id");
                GridDataBind();
                ClassLevel();
                ((TextBox)this.BaseTextBox1).Text = "";
            }
        }

        /// <summary>
        /// Reads the current parent's own ParentId and redirects to that level. For example,
        /// viewing ParentId=12 whose row has ParentId 3 goes to Add_Area.aspx?ParentId=3. At the
        /// top level, or when the parent row is missing, nothing happens.
        /// </summary>
        protected void SaveButton2_Click(object sender, EventArgs e)
        {
            
            DataView dv = new DataView();
            
            if (ContactKey(Request.QueryString.AllKeys, "ParentId"))
            {
                ParentId = int.Parse(Request.QueryString["ParentId"].ToString()).ToString();  
                dv=DataSqlHelper.Instance.ExecuteDataView("select ParentId  from HR_AreaInfor where   id="+ParentId,"HR_AreaInfor");
                if (dv.Count > 0)
                {
                    Response.Redirect("Add_Area.aspx?ParentId=" + dv[0]["ParentId"].ToString());  
                }
            }

        }

    }
}
