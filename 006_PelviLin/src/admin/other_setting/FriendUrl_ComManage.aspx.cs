/*
 * Lists friend links of class 2 on an admin grid, each joined to its company's name and to the
 * submitting user's name, with bulk approve, bulk delete, an optional IsChecked filter from the
 * query string and a search on link name. Page_Load checks rights, then, on first load, builds the
 * shared FindCondition and binds. The search button rebuilds that condition, and paging and the
 * bulk actions reuse it. GridDataBind binds the rows, then fills each row's link targets and
 * status text. The bulk actions read the checkboxes in the currently rendered grid items, so they
 * act only on rows of the displayed page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;



namespace PelviLin.admin.other_setting
{
	public class FriendUrl_ComManage : PelviLin.PririVik_Base.AdminPage
	{
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected HyperLink HyperLink3;
        protected HyperLink HyperLink4;
        protected Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected TextBox TextBox1;

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(this.FindCondition);

        }
        private void GridDataBind(string condition)
        {

            DataView dv = new DataView();
            string strSql;
            // HR_FriendUrl and HR_CompanyInfor are comma-joined, so the condition must carry the
            // UserId join. UserName comes from a subquery and is null when no HR_CompanyUser row
            // matches.
            strSql = "select HR_FriendUrl.*,HR_CompanyInfor.CompanyName,"
                + "(select UserName from HR_CompanyUser where "
                + "HR_CompanyUser.UserId=HR_FriendUrl.UserId) as UserName "
                + "from HR_FriendUrl,HR_CompanyInfor "
                + condition + "   order by HR_FriendUrl.FriendId";

            dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_FriendUrl");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();

            int i;
            // Post-processing runs after DataBind because it reads the controls created for each
            // bound row.
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {
                Label Label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                HyperLink HyperLink2 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                HyperLink HyperLink1 = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label urlLabel = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                HyperLink1.NavigateUrl = urlLabel.Text.ToString();
                Label IsChecked = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
                Label CompanyLabel = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label4");
                // Only the value "1" shows as approved; 0, an empty value or anything else shows
                // as not approved.
                if (IsChecked.Text.ToString() == "1")
                {
                    IsChecked.Text = "已审核";
                }
                else
                {

                    IsChecked.Text = "未审核";
                }
                // When TwoConfirm is "1", the company link is an absolute http address built from
                // the Label4 text plus TwoBack. Otherwise it is an app-relative path of "~/", that
                // text and HRhtml.
                if (TwoConfirm == "1")
                {

                    HyperLink2.NavigateUrl = "http://" + CompanyLabel.Text.ToString() + TwoBack;
                }
                else
                {
                    HyperLink2.NavigateUrl = "~/" + CompanyLabel.Text.ToString() + HRhtml;
                }
            }



            if (dv != null)
                dv.Dispose();
        }

        /// <summary>
        /// All updates share one transaction. If any row fails, for example when int.Parse meets
        /// non-numeric id text, every update in the batch is rolled back, the exception is written
        /// to the response, and the grid is not rebound.
        /// </summary>
        protected void MoreCheckEvent(object sender, EventArgs e)
        {
            int i;
            string strSql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox MultiCheck = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (MultiCheck.Checked)
                    {
                        Label FriendId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                        // The id text is parsed to an int and formatted back, so only an integer
                        // reaches the statement.
                        strSql = "update HR_FriendUrl set IsChecked=1 where FriendId=" + int.Parse(FriendId.Text.ToString()).ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                    }
                }

                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);

            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                this.Response.Write(ex);
            }
            
        }
        /// <summary>
        /// Works like MoreCheckEvent but deletes the checked rows; a failure on any row rolls back
        /// the deletions already made in the batch.
        /// </summary>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i;
            string strSql = "";
            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox MultiCheck = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (MultiCheck.Checked)
                    {
                        Label FriendId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
                        strSql = "Delete from  HR_FriendUrl  where FriendId=" + int.Parse(FriendId.Text.ToString()).ToString();

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(strSql);
                    }
                }

                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);

            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                this.Response.Write(ex);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Checks rights against the path without the query string, so filtered variants of the
            // page share the bare page's rights entry.
            if (CheckRights(Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            if (!Page.IsPostBack)
            {
                this.FindCondition = " where HR_FriendUrl.UserId=HR_CompanyInfor.UserId and "
                    + " HR_FriendUrl.FriendClass=2";
                if (Request.QueryString.Count == 0)
                {
                    this.FindCondition = " where HR_FriendUrl.UserId=HR_CompanyInfor.UserId and "
                    + " HR_FriendUrl.FriendClass=2";
                }
                else
                {
                    // Adds the approval filter; a non-numeric IsChecked makes int.Parse throw.
                    if (ContactKey(Request.QueryString.AllKeys, "IsChecked"))
                    {
                        this.FindCondition = this.FindCondition + " and HR_FriendUrl.IsChecked="
                        + int.Parse(Request.QueryString["IsChecked"].ToString());
                    }
                }

                this.GridDataBind(this.FindCondition);
            }

        }


        /// <summary>
        /// Text that is empty after trimming leaves the grid and FindCondition unchanged. Otherwise
        /// the condition is rebuilt from the base join, keeps any IsChecked filter from the query
        /// string, and adds a substring match on FriendName.
        /// </summary>
        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string Condition = TextBox1.Text.Trim();
            if (Condition != "")
            {
                this.FindCondition = " where HR_FriendUrl.UserId=HR_CompanyInfor.UserId and "
                    + " HR_FriendUrl.FriendClass=2";
                if (ContactKey(Request.QueryString.AllKeys, "IsChecked"))
                {
                    this.FindCondition = this.FindCondition + " and HR_FriendUrl.IsChecked="
                    + int.Parse(Request.QueryString["IsChecked"].ToString());
                }
                // Single quotes are doubled, so O'Brien is sent as O''Brien inside the quoted
                // pattern.
                this.FindCondition = this.FindCondition + " and  HR_FriendUrl.FriendName like '%"
                                + Condition.Replace("'", "''") + "%'";
                this.GridDataBind(this.FindCondition);
            }
        }

    }
}
