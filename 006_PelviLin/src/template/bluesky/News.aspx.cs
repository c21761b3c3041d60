/*
 * Lists the news items of one company, newest first, in a paging grid. GridDataBind queries the
 * rows for CompanyId, binds them and then calls FormatData, which rewrites each row's date text
 * and builds its news link under SiteName. Page_Load binds on the first request only; page changes
 * rebind through the grid's navigate event.
 */
using System;
using System.Web.UI;using System.Web.UI.WebControls;using Quatalin.SystemManage.SqlHelper;using JalneMex.Service;using JalneMex.Web.UI.WebControls;using JalneMex.Web.UI.WebControls.EzDataGrid;using System.Collections;using System.Data; 

#region Class

namespace PelviLin.template.bluesky
{
    /// <summary>
    /// class: News.
    /// </summary>
    public class News : Page01
    {	
	protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        #region Event Function
        #endregion

        #region Event

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Each page change runs the full query again and reformats the rows.
            GridDataBind();
        }
        #endregion


        #region Function

        //格式化数据
        private void FormatData()
        {
            int mrowid = 0;
            JudgeFunction judgefunction = new JudgeFunction();
            for (mrowid = 0; mrowid < EzBaseDataGrid1.Items.Count; mrowid++)
            {
                Label mdate = (Label)EzBaseDataGrid1.Items[mrowid].FindControl("Label1");
                // Label1 holds the raw date as bound; it is replaced in place by JudgeFunction's
                // formatted text.
                mdate.Text = judgefunction.FormatDate(mdate.Text);
                Label mcloumnId = (Label)EzBaseDataGrid1.Items[mrowid].FindControl("Label2");
                HyperLink mnewsidlink = (HyperLink)EzBaseDataGrid1.Items[mrowid].FindControl("HyperLink3");
                // Label2 holds the news id; the link is built from SiteName, the News path, that
                // id and the HRhtml suffix.
                mnewsidlink.NavigateUrl = SiteName + "News/" + mcloumnId.Text.ToString() + HRhtml;
            }

        }


        //查询信息
        private void GridDataBind()
        {
            // Only rows whose UserId equals this page's CompanyId are listed, newest CreateDate
            // first.
            string sql = "select * from HR_NewsInfor where UserId=" + CompanyId.ToString() + " order by CreateDate desc";
            DataView view = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsInfor");
            EzBaseDataGrid1.DataSource = view;
            EzBaseDataGrid1.DataBind();
            if (view != null)
            {
                view.Dispose();
            }
            // Formatting must follow DataBind, because it works on the row controls that binding
            // creates.
            FormatData();
        }
        #endregion
        #region Web Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the client-side Change call runs
            // after each round trip.
            ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(News);</script>");
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
        #endregion
    }
}
#endregion
