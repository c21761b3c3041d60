/*
 * Lists HR_ShowInfor rows in a grid and lets an admin filter, search, edit, approve or delete
 * them. Page_Load turns the State query value into a WHERE clause kept in FindCondition. Paging,
 * search, bulk actions and panel saves all rebind through GridDataBind with that clause.
 * GridDataBind then calls FormatData, which rewrites each rendered row's date, edit link and state
 * text. A row command loads that row into SystemPanel1, and SaveButton1 writes the panel back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using JalneMex.Web.Service;
using System.Web.UI.WebControls;

namespace PelviLin.admin.news_manage
{
    public partial class Show_Manage : PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// The ShowId is parsed from the first grid cell and queried before the command name is
        /// checked, so every command runs the select; Int32.Parse throws if the cell is not
        /// numeric.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {

            String SqlString = "select * from HR_ShowInfor where ShowId=" + Int32.Parse(e.Item.Cells[0].Text).ToString();
            DataView View1 = DataSqlHelper.Instance.ExecuteDataView(SqlString, "HR_ShowInfor");
            if (e.CommandName == "ManageR")
            {
                SystemPanel1.Visible = true;
                SystemPanel1.Dt = View1.Table;
                SystemPanel1.Retrieve();
                JudgeFunction Ju=new JudgeFunction();
                
                // View1[0] needs the select to have returned at least one row.
                BaseLabel1.Text = View1[0]["ShowName"].ToString();
            }
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// Reads the items that DataBind has already created, so it only has effect after binding;
        /// each item must contain label1, Label2, Label7, HyperLink1 and HyperLink2.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction Judge = new JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink Hype1 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label Label2 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");

                Label Label1 = (Label)EzBaseDataGrid1.Items[i].FindControl("label1");
                Label1.Text = Judge.FormatDate(Label1.Text).ToString();

                HyperLink Type1 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                // Label2 holds the row's ShowId, so ShowId 7 links to Add_Show.aspx?ShowId=7,
                // which opens that page in edit mode.
                Type1.NavigateUrl = "Add_Show.aspx?ShowId=" + Label2.Text.ToString();
                

                Label Lable7 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label7");
                // The checks run in order on the same text, and each one replaces a code with
                // non-numeric text, so at most one mapping applies per row. Codes other than 1 to
                // 4 are shown unchanged.
                if (Lable7.Text == "1")
                {
                    Lable7.Text = "审核中";
                }
                if (Lable7.Text == "2")
                {
                    Lable7.Text = "未通过审核";
                }
                if (Lable7.Text == "3")
                {
                    Lable7.Text = "通过审核";
                }
                if (Lable7.Text == "4")
                {
                    Lable7.Text = "推荐";
                }
               
            }
        }

        public void GridDataBind(string condition)
        {
            DataView View1 = new DataView();
            string SqlString = "";

            // condition must be empty or start with a space and WHERE; for example, " where
            // ShowId>0  and State=1" gives select * from HR_ShowInfor where ShowId>0  and State=1
            // order by ShowId desc.
            SqlString = "select * from HR_ShowInfor" + condition + " order by  ShowId desc";
            View1 = DataSqlHelper.Instance.ExecuteDataView(SqlString, "HR_ShowInfor");
            EzBaseDataGrid1.DataSource = View1;
            EzBaseDataGrid1.DataBind();
            if (View1 != null)
            {
                View1.Dispose();
            }
            // Formatting comes last because it edits the items DataBind created; without it the
            // grid would show raw dates and state codes.
            FormatData();
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            SystemPanel1.Visible = false;
        }

        /// <summary>
        /// The status links only redirect, and Page_Load builds the filter on the new request.
        /// LinkButton2 gives State=1 and LinkButton5 gives State=2, while LinkButton3 and
        /// LinkButton4 both end up with State in(3,4).
        /// </summary>
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Show_Manage.aspx?State=1");
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Response.Redirect("Show_Manage.aspx?State=3");
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            Response.Redirect("Show_Manage.aspx?State=4");

        }

        protected void LinkButton5_Click(object sender, EventArgs e)
        {
            Response.Redirect("Show_Manage.aspx?State=2");
        }

        /// <summary>
        /// With no query string, Page_Load keeps the clause where ShowId&gt;0.
        /// </summary>
        protected void LinkButton8_Click(object sender, EventArgs e)
        {
            Response.Redirect("Show_Manage.aspx");
        }

        /// <summary>
        /// Sets State to 3 for each checked row inside one transaction, so all checked rows change
        /// or none do. On an exception, the exception text is written into the response, and the
        /// grid is rebound only after a commit.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i = 0;
            string SqlString = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox CheckBox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked)
                    {
                        Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        SqlString = "update HR_ShowInfor set State=3 where ShowId=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(SqlString);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        /// <summary>
        /// Uses the same transaction pattern as MoreCheckEvent, but deletes each checked row by the
        /// ShowId in its Label2.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string SqlString = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox CheckBox1 = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");

                    if (CheckBox1.Checked)
                    {
                        Label Label1 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                        SqlString = "Delete from  HR_ShowInfor  where ShowId=" + Label1.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(SqlString);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                GridDataBind(FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

            if (!Page.IsPostBack)
            {
                FindCondition = " where ShowId>0 ";
              
                if (Request.QueryString.Count == 0)
                {
                    FindCondition = " where ShowId>0 ";
                }
                else if (ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    // Any integer other than 1 or 2, such as State=3 or State=9, selects states 3
                    // and 4; a non-numeric value makes Int32.Parse throw.
                    int State = Int32.Parse(Request.QueryString["State"].ToString());
                    if (State == 1 || State == 2)
                    {
                        FindCondition = FindCondition + " and State=" + State.ToString();
                    }
                    else
                    {
                        FindCondition = FindCondition + " and State in(3,4)";
                    }
                }
                

                GridDataBind(FindCondition);
               
                // The edit panel stays hidden until a ManageR row command shows it.
                SystemPanel1.Visible = false;
                SystemPanel1.CreatePrimaryKeys(new String[] { "ShowId" });
            }
        }



        /// <summary>
        /// Writes the panel's edited values over the row it was loaded from, then rebinds with the
        /// current filter.
        /// </summary>
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            DataRow NewDr = WebDataService.CreateNewDr(SystemPanel1);
            DataRow OldDr = WebDataService.CreateOldDr(SystemPanel1);

            SystemPanel1.UpdateDataNoCheck(NewDr, OldDr);
            GridDataBind(FindCondition);
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string Title = TextBox1.Text.Trim();
            if (Title != "")
            {
                // The title filter is appended to the current clause, so repeated searches narrow
                // the list further. Single quotes are doubled, so a'b becomes like '%a''b%'.
                if (FindCondition != "")
                {
                    FindCondition = FindCondition + " and HR_ShowInfor.ShowName like '%" + Title.Replace("'", "''") + "%'";
                }
                else
                {
                    FindCondition = " Where HR_ShowInfor.ShowName like '%" + Title.Replace("'", "''") + "%'";
                }
                GridDataBind(FindCondition);
            }
        }
    }

   
}
