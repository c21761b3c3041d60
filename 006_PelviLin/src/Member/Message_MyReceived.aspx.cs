/*
 * Lists the signed-in member's messages from HR_Message in a paged grid, shows per-type counts,
 * and lets the member filter by age and reply state, mark checked messages as public or
 * non-public, or delete them. On first load Page_Load checks the member's permission, fills the
 * count links, builds FindCondition from the session user id and an optional MessageType query
 * value, and binds the grid. Grid handlers rebind through GridDataBind, which queries, binds, then
 * lets FormatData rewrite each row's date and links. The three bulk actions share one pattern:
 * open a transaction, run one statement per checked row, then commit and rebind, or roll back and
 * write the exception to the response.
 */
namespace PelviLin.Member
{
    using JalneMex.Service;
    using PelviLin.PririVik_Base;
    using Quatalin.SystemManage.SqlHelper;
    using System;
    using System.Data;
    using System.Web.UI.WebControls;

    public class Message_MyReceived : MemberPage
    {
        /// <summary>
        /// BaseDropDownList1 supplies the day window and BaseDropDownList2 the reply state, where
        /// "0" means no reply filter.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
        protected Button Button1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected HyperLink HyperLink2;
        protected HyperLink HyperLink3;
        protected HyperLink HyperLink4;
        protected HyperLink HyperLink5;
        protected Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Quatalin.SystemManage.Controls.MyButton MyButton3;
        protected Quatalin.SystemManage.Controls.MyButton MyButton4;

        /// <summary>
        /// Narrows FindCondition with extra clauses and rebinds. For example, a day value of "7"
        /// keeps rows whose CreateDate is between 0 and 7 days before now, so future-dated rows are
        /// excluded too.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string condition = "";
            // Parsing and then reformatting means only an integer's text is appended to the query;
            // a non-numeric value throws here, before any query runs.
            string days = int.Parse(this.BaseDropDownList1.SelectedValue.Trim()).ToString();
            if (this.BaseDropDownList2.SelectedValue.Trim() != "0")
            {
                // Single quotes are doubled so the value stays inside the SQL string literal.
                string isReply = this.BaseDropDownList2.SelectedValue.Trim().Replace("'", "''");
                condition = this.FindCondition + " and IsReply='" + isReply + "' and datediff(day,CreateDate,getdate())<=" + days + " and datediff(day,CreateDate,getdate())>=0";
            }
            else
            {
                condition = this.FindCondition + " and datediff(day,CreateDate,getdate())<=" + days + " and datediff(day,CreateDate,getdate())>=0";
            }
            this.GridDataBind(condition);
        }

        /// <summary>
        /// Sets IsOpen to the non-public value for every checked row.
        /// </summary>
        protected void CloseMessage(object sender, EventArgs e)
        {
            int i = 0;
            string script = "";
            // The transaction opens before the loop, so the updates for all checked rows commit
            // together or are all rolled back.
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox box = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (box.Checked)
                    {
                        // Label5 holds the row's MessageID, which is appended unquoted, so the
                        // statement expects numeric text.
                        Label label = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                        script = "update HR_Message set IsOpen='不公开' where MessageID=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(script);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                // The grid is rebound only after the commit. On failure the grid is not rebound,
                // and the exception text is written into the response.
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception exception)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(exception);
            }
        }

        /// <summary>
        /// A page change rebinds with the unfiltered FindCondition, so any day or reply filter from
        /// Button1_Click is not reapplied.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(this.FindCondition);
        }

        /// <summary>
        /// Must run after DataBind, because it walks the grid's rendered Items rather than the
        /// DataView. The dv argument is used only for disposal.
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JudgeFunction function = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label label = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label label2 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                label2.Text = function.FormatDate(label2.Text).ToString();
                HyperLink link = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink6");
                // The reply link passes this row's MessageID to Message_Reply.aspx.
                link.NavigateUrl = "Message_Reply.aspx?MessageID=" + label.Text.ToString();
                HyperLink link2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink7");
                Label label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                // When Label3 is empty, HyperLink7 keeps whatever URL the template gave it.
                if (label3.Text.ToString() != "")
                {
                    if (this.TwoConfirm == "1")
                    {
                        link2.NavigateUrl = "http://" + label3.Text.ToString() + this.TwoBack;
                    }
                    else
                    {
                        link2.NavigateUrl = "~/" + label3.Text.ToString() + this.HRhtml;
                    }
                }
            }
            // The view is disposed here because the grid has already been bound and formatted from
            // it.
            if (dv != null)
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// The condition is placed between the table name and ORDER BY, so it must be empty or
        /// begin with a where clause. An empty condition returns every row, newest CreateDate
        /// first.
        /// </summary>
        private void GridDataBind(string condition)
        {
            string cmdText = "select * from  HR_Message " + condition + " order by HR_Message.CreateDate desc";
            DataView source = DataSqlHelper.Instance.ExecuteDataView(cmdText, "HR_Message");
            this.EzBaseDataGrid1.DataSource = source;
            this.EzBaseDataGrid1.DataBind();
            this.FormatData(source);
        }

        /// <summary>
        /// Deletes every checked row inside one transaction, then rebinds on success.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i = 0;
            string script = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox box = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (box.Checked)
                    {
                        Label label = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                        script = "Delete from  HR_Message  where MessageID=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(script);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception exception)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(exception);
            }
        }

        /// <summary>
        /// Sets IsOpen to the public value for every checked row, then rebinds on success.
        /// </summary>
        protected void OpenMessage(object sender, EventArgs e)
        {
            int i = 0;
            string script = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox box = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (box.Checked)
                    {
                        Label label = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                        script = "update HR_Message set IsOpen='已公开' where MessageID=" + label.Text.ToString();
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(script);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception exception)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                base.Response.Write(exception);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This total runs on every request, postbacks included, but is shown in Label6 only on
            // first load. A missing FrontUserId session entry makes ToString throw.
            string str = "select  count(*) as count1 from HR_Message where UserId=" + this.Session["FrontUserId"].ToString();
            DataView view = new DataView();
            view = DataSqlHelper.Instance.ExecuteDataView(str, "HR_Message");
            DataView dv = new DataView();
            if (!this.Page.IsPostBack)
            {
                if (this.CheckPopedom("Message") == 0)
                {
                    // Returning after the redirect skips the disposals at the end of the method.
                    base.Response.Redirect("Apply_Trust.aspx");
                    return;
                }
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Message where UserId=" + this.Session["FrontUserId"].ToString(), "HR_Message");
                this.HyperLink2.Text = "所有留言(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Message where UserId=" + this.Session["FrontUserId"].ToString() + " and MessageType=1 ", "HR_Message");
                this.HyperLink3.Text = "关于供应信息留言(" + dv[0]["count2"].ToString() + ")";
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Message where UserId=" + this.Session["FrontUserId"].ToString() + " and MessageType=2 ", "HR_Message");
                this.HyperLink4.Text = "关于求购信息留言(" + dv[0]["count2"].ToString() + ")";
                // Types 3 and 4 are counted together, but HyperLink5 filters on MessageType=3
                // only.
                dv = DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Message where UserId=" + this.Session["FrontUserId"].ToString() + "   and MessageType in(3,4)", "HR_Message");
                this.HyperLink5.Text = "站内留言(" + dv[0]["count2"].ToString() + ")";
                this.Label6.Text = view[0]["count1"].ToString();
                this.HyperLink2.NavigateUrl = "Message_MyReceived.aspx";
                this.HyperLink3.NavigateUrl = "Message_MyReceived.aspx?MessageType=1";
                this.HyperLink4.NavigateUrl = "Message_MyReceived.aspx?MessageType=2";
                this.HyperLink5.NavigateUrl = "Message_MyReceived.aspx?MessageType=3";
                if (this.ContactKey(base.Request.QueryString.AllKeys, "MessageType"))
                {
                    // int.Parse throws on a non-numeric MessageType before the condition is
                    // stored.
                    this.FindCondition = " where UserId=" + this.Session["FrontUserId"].ToString() + " and MessageType=" + int.Parse(base.Request.QueryString["MessageType"].ToString()).ToString();
                    string strOpenId = base.Request.QueryString["MessageType"].ToString();
                    // On first load the raw query text is passed to the client-side Change call,
                    // whereas the postback branch passes the parsed integer.
                    base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('" + strOpenId + "');</script>");
                }
                else
                {
                    this.FindCondition = " where HR_Message.UserId=" + this.Session["FrontUserId"].ToString();
                }
                this.GridDataBind(this.FindCondition);
            }
            else if (this.ContactKey(base.Request.QueryString.AllKeys, "MessageType"))
            {
                string str3 = int.Parse(base.Request.QueryString["MessageType"].ToString()).ToString();
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('" + str3 + "');</script>");
            }
            else
            {
                // Without a MessageType key, the client-side Change call receives '0'.
                base.ClientScript.RegisterStartupScript(base.GetType(), "qjp", "<script>Change('0');</script>");
            }
            // The count views are disposed after their values have been copied into labels.
            if (view != null)
            {
                view.Dispose();
            }
            if (dv != null)
            {
                dv.Dispose();
            }
        }
    }
}
