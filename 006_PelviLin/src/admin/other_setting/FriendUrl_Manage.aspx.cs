/*
 * Lists the HR_FriendUrl rows whose FriendClass is 1 in EzBaseDataGrid1, with per-row edit and
 * visit links and readable status text. It also lets an admin approve, flag for the index page, or
 * delete the ticked rows. The first request checks rights and builds the filter, and keeps it in
 * ViewState as a base. A name search appends to that base, and every action binds the grid again
 * through GridDataBind using the current FindCondition.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.admin.other_setting
{
    public partial class FriendUrl_Manage : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Reuses the current FindCondition so an active filter or search still applies on the new
        /// page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        private void GridDataBind(string condition)
        {

            DataView dv = new DataView();
            string sql = "";

            // The condition is placed between the table name and ORDER BY, so it must be empty or
            // begin with a WHERE clause. Rows are listed newest FriendId first.
            sql = "select * from HR_FriendUrl " + condition + " order by FriendId desc";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_FriendUrl");

            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();

            // Runs after DataBind because grid items exist only then. Label3 holds the FriendId,
            // so an id of 42 gives the edit link Add_FriendUrl.aspx?FriendId=42.
            int k = 0;
            for (k = 0; k < this.EzBaseDataGrid1.Items.Count; k++)
            {
                HyperLink HyperLink1 = (HyperLink)this.EzBaseDataGrid1.Items[k].FindControl("HyperLink2");
                Label Label1 = (Label)this.EzBaseDataGrid1.Items[k].FindControl("Label3");
                HyperLink1.NavigateUrl = "Add_FriendUrl.aspx?FriendId=" + Label1.Text.ToString();

                HyperLink _HyperLink = (HyperLink)this.EzBaseDataGrid1.Items[k].FindControl("HyperLink1");
                Label _Label = (Label)this.EzBaseDataGrid1.Items[k].FindControl("Label2");


                // The site URL shown in Label2 becomes the target of the visit link.
                _HyperLink.NavigateUrl = _Label.Text.ToString();

                Label _IsChecked = (Label)this.EzBaseDataGrid1.Items[k].FindControl("Label5");
                Label _IndexShow = (Label)this.EzBaseDataGrid1.Items[k].FindControl("Label8");

                // Only the exact text "1" counts as approved. Any other value, including an empty
                // one, shows the not-approved text.
                if (_IsChecked.Text.ToString() == "1")
                {
                    _IsChecked.Text = "已审核";
                }
                else
                {
                    _IsChecked.Text = "未审核";
                }

                // The index flag follows the same rule: "1" shows yes, anything else shows no.
                if (_IndexShow.Text.ToString() == "1")
                {
                    _IndexShow.Text = "是";
                }
                else
                {
                    _IndexShow.Text = "否";
                }

            }
            // The DataView is released after the grid has already built its items from it.
            if (null != dv)
            {
                dv.Dispose();
            }

        }

        /// <summary>
        /// Approves all ticked rows inside one transaction, so they all commit together or all roll
        /// back. With nothing ticked, an empty transaction commits and the grid is bound again.
        /// </summary>
        protected void MoreCheckEvent(object sender, System.EventArgs e)
        {
            int i = 0;
            string str_sql = "";


            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox Checkbox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (Checkbox1.Checked)
                    {
                        Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                        str_sql = "update HR_FriendUrl set IsChecked=1 where FriendId=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str_sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();

                // Binding again only after the commit lets the grid show the new status. On
                // failure the exception text is written to the response and the grid is left as it
                // was.
                GridDataBind(FindCondition);
            }
            catch (System.Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                this.Response.Write(ex);
            }





        }

        /// <summary>
        /// Deletes the ticked rows in one transaction, using the same commit, rollback and rebind
        /// steps as the approve action.
        /// </summary>
        protected void MoreDeleteEvent(object sender, System.EventArgs e)
        {
            int i = 0;
            string str_sql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox Checkbox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (Checkbox1.Checked)
                    {
                        Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");



                        str_sql = "Delete from  HR_FriendUrl  where FriendId=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str_sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);
            }
            catch (System.Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                this.Response.Write(ex);
            }

        }

        /// <summary>
        /// Sets IndexShow to 1 for the ticked rows in one transaction. Nothing on this page sets it
        /// back to 0.
        /// </summary>
        protected void MoreIndexEvent(object sender, System.EventArgs e)
        {
            int i = 0;
            string str_sql = "";


            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox Checkbox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (Checkbox1.Checked)
                    {
                        Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                        str_sql = "update HR_FriendUrl set IndexShow=1 where FriendId=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(str_sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();

                GridDataBind(FindCondition);
            }
            catch (System.Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                this.Response.Write(ex);
            }





        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Rights are checked against the URL without its query string. When CheckRights
            // returns 0, Response.Redirect ends the request.
            if (CheckRights(this.Session["SysUserId"].ToString(), this.Request.Url.ToString().Split('?')[0]) == 0)
            {
                this.Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!this.Page.IsPostBack)
            {
                // The filter is built only on the first request. Postbacks rely on the stored
                // FindCondition instead.
                FindCondition = " where FriendClass=1";
                if (this.Request.QueryString.Count == 0)
                {
                    FindCondition = " where FriendClass=1";
                }
                else
                {

                    if (ContactKey(this.Request.QueryString.AllKeys, "IsChecked"))
                    {
                        // int.Parse throws on a non-numeric value. A request with ?IsChecked=0
                        // gives " where FriendClass=1 and IsChecked=0".
                        FindCondition = FindCondition + " and IsChecked=" + int.Parse(this.Request.QueryString["IsChecked"].ToString());

                    }
                }
                // Storing the base lets each search start from the base filter instead of adding
                // to the previous search.
                ViewState["BaseFindCondition"] = FindCondition;





                GridDataBind(FindCondition);

            }










        }


        // 查找
        protected void SaveButton3_Click(object sender, System.EventArgs e)
        {

          

            // Single quotes are doubled before the text goes into the LIKE literal, so a'b becomes
            // a''b.
            string str_FriendName = TextBox1.Text.Trim().Replace("'", "''");
 

            // An empty search box leaves the current list and filter unchanged.
            if (str_FriendName != "")
            {
        

                // The search is saved into FindCondition, so paging and the bulk actions keep it
                // in force.
                FindCondition = ViewState["BaseFindCondition"] + " and  HR_FriendUrl.FriendName like '%" + str_FriendName + "%'";

                GridDataBind(FindCondition);
            }

        }

    }
}
