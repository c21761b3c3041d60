/*
 * Lists help entries from HR_HelpInfor in a grid, with a name search and bulk deletion. Page_Load
 * checks the user's rights, and on first load binds all rows. Search, paging and deletion all
 * rebind through GridDataBind with the shared FindCondition, so the current filter stays in effect
 * across these actions.
 */
using System;
using System.Data;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.other_setting
{
    ///<summary>
    ///帮助管理
    ///</summary>
    public partial class Help_Manage : PelviLin.PririVik_Base.AdminPage
    {
        #region EzBaseDataGrid1相关事件
        /// <summary>
        /// Reuses FindCondition so that moving between pages keeps the current search filter.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind(FindCondition);
        }
        #endregion
        #region 方法
        private void GridDataBind(string condition)
        {
            DataView myDataView = new DataView();
            string mySql = "";
            // The condition is either empty or a clause starting with " where". Rows are grouped
            // by HelpClassId, with the highest Id first within each group.
            mySql = "select * from HR_HelpInfor " + condition + " order by HelpClassId,Id desc";
            myDataView = DataSqlHelper.Instance.ExecuteDataView(mySql, "HR_HelpInfor");
            this.EzBaseDataGrid1.DataSource = myDataView;
            this.EzBaseDataGrid1.DataBind();
            int i = 0;
            // After DataBind, each row's Label3 holds the entry id. For example, id 42 gives the
            // edit link Add_Help.aspx?Id=42.
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink hyp = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                Label lab = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                hyp.NavigateUrl = "Add_Help.aspx?Id=" + lab.Text.ToString();
            }
            if (myDataView != null) { myDataView.Dispose(); }
        }
        #endregion
        #region MyButton2相关事件
        protected void MoreDeleteEvent(object sender, System.EventArgs e)
        {
            int i = 0;
            string mysql = "";
            // Every checked row is deleted in one transaction. Any exception, including int.Parse
            // failing on the label text, rolls back all the deletions.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox checkbox = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (checkbox.Checked)
                    {
                        Label lab = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                        mysql = "Delete from  HR_HelpInfor  where id=" + int.Parse(lab.Text.ToString()).ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(mysql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                // The grid is rebound after the commit so that it shows the remaining rows.
                GridDataBind(FindCondition);
            }
            catch (Exception error)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(error);
            }
        }
        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                // The first load clears the filter and shows every entry.
                this.FindCondition = "";
                GridDataBind(FindCondition);
            }
        }
        #region SaveButton3相关事件
        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {
            string findWord = this.TextBox1.Text.Trim();
            // An empty search box leaves the previous filter and grid unchanged.
            if (findWord != "")
            {
                // Single quotes are doubled, so a search for O'Neil becomes like '%O''Neil%'.
                FindCondition = " where  Name like '%" + findWord.Replace("'", "''") + "%'";
                GridDataBind(FindCondition);
            }
        }
        #endregion
    }
}
