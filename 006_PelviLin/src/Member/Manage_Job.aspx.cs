/*
 * Lists the signed-in member's job postings from HR_JobInfor in a paged grid and lets the member
 * delete them or refresh their update time, one row at a time or for all checked rows. Page_Load
 * builds a WHERE clause from the State query value into the inherited FindCondition, fills the
 * per-state count links, and calls GridDataBind. GridDataBind queries and binds the rows, then
 * lets FormatData rewrite each row's date and links. Every change handler runs its SQL and then
 * rebinds through GridDataBind with FindCondition, so the grid keeps the same filter. Every write
 * also matches UserId against Session["FrontUserId"], so it only touches that member's rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.HRb2b_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Member
{
    public class Manage_Job : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        protected HyperLink HyperLink4;
        protected Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;

        /// <summary>
        /// Handles the per-row buttons. The job id is read from the text of the row's second cell,
        /// so int.Parse throws if that cell is not numeric. "DeleteR" removes the row and "RepeatR"
        /// sets UpdateDate to the server time. Because GridDataBind sorts by UpdateDate descending,
        /// a refreshed job moves to the top after the rebind. Any other command name only rebinds.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            int Jobid;
            Jobid = int.Parse(e.Item.Cells[1].Text);
            string sql = "";

            if (e.CommandName == "DeleteR")
            {
                sql = "Delete from  HR_JobInfor  where JobID = " + Jobid.ToString() + " and UserId=" + this.Session["FrontUserId"].ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            if (e.CommandName == "RepeatR")
            {
                sql = "update HR_JobInfor set UpdateDate=GetDate() where JobID=" + Jobid.ToString() + " and UserId=" + this.Session["FrontUserId"].ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
            }
            GridDataBind(FindCondition);
        }
        /// <summary>
        /// A page change needs a fresh query and bind with the same filter.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// 格式化datagrid中数据,相当于英文中的Format
        /// </summary>
        /// <param name="dv">需要格式化的数据集合</param>
        private void FormatData(DataView dv)
        {
            // Must run after DataBind, because the row controls it reads exist only once the grid
            // has been bound. Label1 carries the job id, which forms both the view link
            // (~/JobView/ plus the id plus the inherited HRhtml suffix) and the edit link to
            // Add_Job.aspx. Label2's text is replaced by the JudgeFunction.FormatDate result. The
            // passed view is used here only to dispose it.
            int i = 0;
            JalneMex.Service.JudgeFunction jugefunction1 = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                Label lb = (Label)(EzBaseDataGrid1.Items[i].FindControl("Label1"));
                Label lb1 = (Label)(EzBaseDataGrid1.Items[i].FindControl("Label2"));
                lb1.Text = jugefunction1.FormatDate(lb1.Text).ToString();

                HyperLink hyper1 = (HyperLink)(EzBaseDataGrid1.Items[i].FindControl("HyperLink1"));
                hyper1.NavigateUrl = "~/JobView/" + lb.Text.Trim() + "" + HRhtml + "";
                HyperLink hyper2 = (HyperLink)(EzBaseDataGrid1.Items[i].FindControl("HyperLink5"));
                hyper2.NavigateUrl = "Add_Job.aspx?JobID=" + lb.Text.ToString() + "";
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }
        private void GridDataBind(string condition)
        {
            // The condition is placed directly between the table name and ORDER BY, so it must be
            // empty or begin with a WHERE clause, as every value Page_Load builds does.
            string sql = "select * from  HR_JobInfor " + condition + " order by HR_JobInfor.UpdateDate desc";
            System.Data.DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_JobInfor");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        /// <summary>
        /// Deletes every checked row in one transaction, taking each id from the row's Label5. If
        /// any parse or delete fails, the rollback undoes the deletions already made in the loop,
        /// the exception text is written to the response, and the grid is not rebound.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";

            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)(EzBaseDataGrid1.Items[i].FindControl("CheckBox1"));

                    if (cb.Checked)
                    {
                        Label lb = (Label)(EzBaseDataGrid1.Items[i].FindControl("Label5"));
                        sql = "Delete from  HR_JobInfor  where JobID = " + int.Parse(lb.Text.Trim()).ToString() + " and UserId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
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
        /// Follows the same transactional pattern as MoreDeleteEvent, but resets UpdateDate on each
        /// checked row so those rows sort first after the rebind.
        /// </summary>
        protected void MoreRepeatEvent(object sender, EventArgs e)
        {
            int i = 0;
            string sql = "";

            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)(EzBaseDataGrid1.Items[i].FindControl("CheckBox1"));

                    if (cb.Checked)
                    {
                        Label lb = (Label)(EzBaseDataGrid1.Items[i].FindControl("Label5"));
                        sql = "update HR_JobInfor set UpdateDate=GetDate() where JobID=" + int.Parse(lb.Text.Trim()).ToString() + " and UserId=" + this.Session["FrontUserId"].ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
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
            // The total count is queried on every request, but it is only shown on the first load.
            string sql = "select  count(*) as count1 from HR_JobInfor where UserId=" + this.Session["FrontUserId"].ToString();
            DataView dv1 = new DataView();
            dv1 = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_JobInfor");
            DataView dv = new DataView();
            if (!this.Page.IsPostBack)
            {
                // count(*) always returns exactly one row, so dv[0] is present. The three queries
                // reuse dv and feed the links for states 3 or 4, state 1 and state 2.
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_JobInfor where State in(3,4) and UserId=" + this.Session["FrontUserId"].ToString(), "HR_JobInfor");
                HyperLink2.Text = "已发布上网(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_JobInfor where State=1 and UserId=" + this.Session["FrontUserId"].ToString(), "HR_JobInfor");
                HyperLink3.Text = "审核中(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_JobInfor where State=2 and UserId=" + this.Session["FrontUserId"].ToString(), "HR_JobInfor");
                HyperLink4.Text = "审核未通过(" + dv[0]["count2"].ToString() + ")";

                Label6.Text = dv1[0]["count1"].ToString();
                HyperLink2.NavigateUrl = "Manage_Job.aspx?State in(3,4)";
                HyperLink3.NavigateUrl = "Manage_Job.aspx?State=1";
                HyperLink4.NavigateUrl = "Manage_Job.aspx?State=2";

                // With a State value, a nonzero number filters on that state, while 0 instead
                // selects jobs whose enddate is on or before the current time. For example,
                // ?State=2 gives "where ... and state=2". A non-numeric value makes int.Parse
                // throw.
                if (ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    int i = int.Parse(Request.QueryString["State"].ToString());
                    if (i != 0)
                    {
                        FindCondition = " where HR_JobInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and state=" + i.ToString();
                    }
                    else
                    {
                        FindCondition = "where HR_JobInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and enddate<='" + System.DateTime.Now.ToString() + "'";
                    }
                    string state = Request.QueryString["State"].ToString();
                    // The State value is passed to the client-side Change function so the page can
                    // mark the chosen filter.
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + state + "');</script>");
                }
                else
                {
                    // Without a State key the grid defaults to states 3 and 4, matching the first
                    // count link.
                    FindCondition = " where HR_JobInfor.UserId=" + this.Session["FrontUserId"].ToString() + " and HR_JobInfor.state in(3,4)";
                }

                GridDataBind(FindCondition);
            }
            else
            {
                // On postback the grid is not rebound here. Only the Change script is registered
                // again, with '3' when no State key is present.
                if (ContactKey(Request.QueryString.AllKeys, "State"))
                {
                    string state = Request.QueryString["State"].ToString();
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('" + HttpUtility.JavaScriptStringEncode(state) + "');</script>");
                }
                else
                    ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change('3');</script>");
            }
            // Both views are disposed on every path; on postback dv is still the empty view
            // created above.
            if (dv1 != null)
                dv1.Dispose();
            if (dv != null)
                dv.Dispose();
        }
    }
}
