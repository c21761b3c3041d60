/*
 * Lists advertisement records, each joined with its position row and its ad class name, on an
 * admin grid that can filter by query string and delete single rows. Page_Load checks the user's
 * rights first, then, on first load only, builds the shared FindCondition (the join predicate plus
 * optional date filters) and binds the grid. Paging and row commands reuse that FindCondition when
 * they rebind. GridDataBind runs the query and binds, then FormatData rewrites label text in the
 * rendered rows, so formatting must follow binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using PelviLin.HRb2b_Base;

namespace PelviLin.admin.other_setting
{
    public class Ad_Manage : PelviLin.PririVik_Base.AdminPage
    {
        protected EzBaseDataGrid EzBaseDataGrid1;
        protected HtmlForm form1;
        protected HyperLink HyperLink1;
        protected HyperLink HyperLink2;

        /// <summary>
        /// Cell 0 of the clicked row holds the ad Id; int.Parse throws if it is not numeric. Only
        /// the DeleteR command deletes, but every command rebinds so the grid reflects the current
        /// table.
        /// </summary>
        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {

            int ad_ID = int.Parse(e.Item.Cells[0].Text);
            string strSql = "";
            int i = e.Item.ItemIndex;
            if (e.CommandName == "DeleteR")
            {
                strSql = "Delete from  HR_AdManage  where Id=" + ad_ID.ToString();
                DataSqlHelper.Instance.ExecuteNonQuery(strSql);
            }

            this.GridDataBind(this.FindCondition);


        }
        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            this.GridDataBind(this.FindCondition);

        }
        /// <summary>
        /// Walks the bound grid items, so it only sees rows on the current page and must run after
        /// DataBind. A row without label4 or label11 would raise a NullReferenceException.
        /// </summary>
        private void FormatData(DataView dv)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction JudgeFunction = new JudgeFunction();
            for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
            {

                Label Label3 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label3");
                Label Label4 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label4");
                Label4.Text = JudgeFunction.FormatDate(Label4.Text);
                Label Label11 = (Label)this.EzBaseDataGrid1.Items[i].FindControl("label11");
                // Type codes 1, 2 and 3 become display labels; any other value is left as stored.
                // The replaced text is no longer a digit, so the following checks do not match it
                // again.
                if (Label11.Text.ToString() == "1")
                {
                    Label11.Text = "图片";
                }
                if (Label11.Text.ToString() == "2")
                {
                    Label11.Text = "Flash";
                }
                if (Label11.Text.ToString() == "3")
                {
                    Label11.Text = "文字";
                }

            }
        }
        private void GridDataBind(string condition)
        {

            string strSql = "";

            // The two tables are comma-joined, so the condition must carry the PositionID join
            // predicate or every ad is paired with every position.
            strSql = "select HR_AdManage.*,HR_AdPosition.*," 
                + "(select Name from HR_AdClass where HR_AdClass.id=HR_AdManage.AdClassID) as AdClassName from HR_AdManage,HR_AdPosition "
                + condition + " order by HR_AdManage.AdClassID desc,HR_AdManage.PositionID,HR_AdManage.Id";

            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_AdManage");
            this.EzBaseDataGrid1.DataSource = dv;
            this.EzBaseDataGrid1.DataBind();

            if (dv != null)
                dv.Dispose();
            this.FormatData(dv);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // With a query string, GetLeftPart(UriPartial.Path) drops it, so a request ending in
            // ?Day=7 is checked against the same address as the bare page.
            if (Request.QueryString.Count == 0)
            {
                if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.ToString()) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            else
            {
                if (CheckRights(this.Session["SysUserId"].ToString(), Request.Url.GetLeftPart(UriPartial.Path)) == 0)
                {
                    Response.Redirect("/Error/Error.aspx?ErrorId=1");
                }
            }
            if (!Page.IsPostBack)
            {
                this.FindCondition = " where HR_AdPosition.PositionID=HR_AdManage.PositionID";

                if (Request.QueryString.Count == 0)
                {
                    this.FindCondition = " where HR_AdPosition.PositionID=HR_AdManage.PositionID";
                }
                else
                {
                    if (ContactKey(Request.QueryString.AllKeys, "Day"))
                    {
                        // Keeps ads whose end date is 1 to Day days after today: with Day=7, an ad
                        // ending in 3 days is listed, while one ending today (0) or in 8 days is
                        // not. A non-numeric Day makes int.Parse throw.
                        this.FindCondition = this.FindCondition + " and datediff(day,getdate(),HR_AdManage.enddate)<="
                 + int.Parse(Request.QueryString["Day"].ToString())
                 + " and datediff(day,getdate(),HR_AdManage.enddate)>0 and HR_AdManage.enddate is not null";
                    }
                    if (ContactKey(Request.QueryString.AllKeys, "Old"))
                    {
                        int day = int.Parse(Request.QueryString["Old"].ToString());
                        // Keeps ads whose end date is at or before now, leaving out null end dates
                        // and the 1900-1-1 value.
                        this.FindCondition = this.FindCondition + " and HR_AdManage.enddate<='"
                        + System.DateTime.Now.ToString() + "'and HR_AdManage.enddate is not null and HR_AdManage.enddate <>'1900-1-1'";
                    }
                }

                this.GridDataBind(this.FindCondition);
            }

        }


    }
}
