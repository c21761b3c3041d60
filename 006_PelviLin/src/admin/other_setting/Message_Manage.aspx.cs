/*
 * Lists HR_Message rows in a paged admin grid, with optional filtering by MessageType and a
 * company-name search. Page_Load stores the WHERE clause in FindCondition, and paging, deletion
 * and search all rebind with it. After each bind, FormatData turns the type codes into text and
 * links each sender and receiver to their company page. Each of those links needs its own lookup
 * in HR_CompanyUser. Choosing "Query" on a row opens SystemPanel1 to show two of that row's cells,
 * and ImageButton2 hides the panel again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.other_setting
{
    public class Message_Manage : PelviLin.PririVik_Base.AdminPage
    {
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HtmlHead head1;
        protected HyperLink HyperLink4;
        protected HyperLink HyperLink5;
        protected HyperLink HyperLink6;
        protected ImageButton ImageButton2;
        protected Label Label6;
        protected JalneMex.Web.UI.WebControls.EzLabel.MuliteLabel MuliteLabel1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected TextBox TextBox1;

        /// <summary>
        /// Cells 2 and 3 are read by position, so the grid's column order must keep them in those
        /// places.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            string MessageID = e.Item.Cells[2].Text;
            string FeedBack = e.Item.Cells[3].Text;
            // Only "Query" opens the detail panel. Other commands read the cells and do nothing
            // else.
            if (e.CommandName == "Query")
            {
                this.SystemPanel1.Visible = true;
                this.MuliteLabel1.Text = MessageID;
                this.BaseLabel1.Text = FeedBack;
            }
        }

        /// <summary>
        /// 页面导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            GridDataBind(FindCondition);
        }

        /// <summary>
        /// 数据格式化
        /// </summary>
        /// <param name="dv"></param>
        private void FormatData(DataView dv)
        {
            int i;
            JudgeFunction JF = new JudgeFunction();
            string SQLSTR = "";
            DataView dv2 = new DataView(); 
             
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            { 
                HyperLink hlCompanyUrl = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
                Label lblMessageType = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label9");
                // Maps codes 1, 2 and 3 to their display words. Any other code is left as shown.
                // Because a label that has been rewritten no longer holds a digit, the later
                // comparisons cannot map it a second time.
                if (lblMessageType.Text.ToString() == "1")
                {
                    lblMessageType.Text = "询价";
                }
                if (lblMessageType.Text.ToString() == "2")
                {
                    lblMessageType.Text = "报价";
                }
                if (lblMessageType.Text.ToString() == "3")
                {
                    lblMessageType.Text = "站内";
                }
                HyperLink hlFromCompanyUrl = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                Label lblFromUserId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
                HyperLink hlToCompanyUrl = (HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink3");
                Label lblToUserId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");

                // An empty id or "0" means there is no user on that side. The link is then left
                // untouched and no query is run.
                if (lblFromUserId.Text.ToString() != "" && lblFromUserId.Text.ToString() != "0")
                {
                    SQLSTR = "select * from HR_CompanyUser where userid=" + lblFromUserId.Text.ToString()
                              + "";
                    dv2 = DataSqlHelper.Instance.ExecuteDataView(SQLSTR, "HR_CompanyUser");
                    // If the id matches no user, the link is cleared. Otherwise it is built from
                    // UserName, in the same way as the company links on the answer list.
                    if (dv2.Count == 0)
                    {
                        hlFromCompanyUrl.NavigateUrl = "";
                    }
                    else if (TwoConfirm == "1")
                    {

                        hlFromCompanyUrl.NavigateUrl = "http://" + dv2[0]["UserName"].ToString()
                            + this.TwoBack;
                    }
                    else
                    {
                        hlFromCompanyUrl.NavigateUrl = "~/" + dv2[0]["UserName"].ToString()
                      + this.HRhtml;
                    }
                }
                // The receiver side repeats the sender logic with Label3. A fully linked page of
                // 20 rows can run up to 40 lookups.
                if (lblToUserId.Text.ToString() != "" && lblToUserId.Text.ToString() != "0")
                {
                    SQLSTR = "select * from HR_CompanyUser where userid=" + lblToUserId.Text.ToString()
                              + "";
                    dv2 = DataSqlHelper.Instance.ExecuteDataView(SQLSTR, "HR_CompanyUser");
                    if (dv2.Count == 0)
                    {
                        hlToCompanyUrl.NavigateUrl = "";
                    }
                    else if (TwoConfirm == "1")
                    {
                        hlToCompanyUrl.NavigateUrl = "http://" + dv2[0]["UserName"].ToString()
                            + this.TwoBack;
                    }
                    else
                    {
                        hlToCompanyUrl.NavigateUrl = "~/" + dv2[0]["UserName"].ToString()
                          + this.HRhtml;
                    }
                }
            }
            if (dv != null)
            {
                dv.Dispose();
            }
            if (dv2 != null)
            {
                dv2.Dispose();
            }
        }
         
        /// <summary>
        /// condition must begin with a space and a WHERE clause. Messages are listed newest first
        /// by MessageID.
        /// </summary>
        public void GridDataBind(string condition)
        {
            DataView dv = new DataView();
            string SQLSTR = "";
            SQLSTR = "select * from HR_Message" + condition +
                " order by MessageID desc";

            dv = DataSqlHelper.Instance.ExecuteDataView(SQLSTR, "HR_Message");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();
            FormatData(dv);
        }

        /// <summary>
        /// Only hides the detail panel. The grid is not rebound.
        /// </summary>
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            this.SystemPanel1.Visible = false;
        }
        /// <summary>
        /// 多行删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MoreDeleteEvent(object sender, EventArgs e)
        {
            int i;
            string sql = "";

            DataSqlHelper.Instance.BeginTransaction();
            try
            {
                for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
                {
                    CheckBox cb = (CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
                    if (cb.Checked)
                    {
                        Label lblArticleId = (Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
                        sql = "Delete from  HR_Message  where MessageID="
                            + lblArticleId.Text.ToString() + "";

                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql); 
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();
                this.GridDataBind(this.FindCondition);
            }
            catch (Exception ex)
            {
                DataSqlHelper.Instance.RollBackTransaction();
                Response.Write(ex);
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.CheckRights(this.Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }
            // Builds the base clause once. Later postbacks reuse FindCondition, so the MessageType
            // filter stays in effect during paging and searching.
            if (!this.IsPostBack)
            {
                this.FindCondition = " where MessageID>0";
                if (this.Request.QueryString.Count == 0)
                {
                    this.FindCondition = " where MessageID>0";
                }
                else
                {
                    // For example, ?MessageType=2 gives " where MessageID>0 and MessageType=2". A
                    // value that is not a number makes int.Parse throw.
                    if (this.ContactKey(this.Request.QueryString.AllKeys, "MessageType"))
                    {
                        this.FindCondition = this.FindCondition
                           + " and MessageType=" + int.Parse(this.Request.QueryString["MessageType"].ToString()).ToString() + "";
                    }
                }
                this.GridDataBind(this.FindCondition);
            }
        }
        /// <summary>
        /// Company-name search. It replaces any earlier name clause instead of adding a second one.
        /// </summary>
        protected void SaveButton3_Click(object sender, EventArgs e)
        {
            string strName = this.TextBox1.Text.Trim();
            if (strName != "")
            {
                string baseCondition = this.FindCondition;
                // The name clause is always the last part of the condition. Truncating at its
                // start drops the old term and keeps the MessageType filter.
                int namePos = baseCondition.IndexOf(" and CompanyName like '");
                if (namePos >= 0)
                {
                    baseCondition = baseCondition.Substring(0, namePos);
                }
                this.FindCondition = baseCondition
                               + " and CompanyName like '%" + strName.Replace("'", "''") + "%'";
                this.GridDataBind(this.FindCondition);
            }
        }
    }
}
