/*
 * Shows one company's honors with State 3, chosen by the inherited CompanyId, in a paged grid.
 * Each row's stored file name becomes a linked thumbnail under SiteName, and a blank name gets a
 * default picture instead. The grid binds on the first request and again on each PageNavigate
 * event. FormatData always follows the bind because the HTML it writes lives only in the freshly
 * created grid items.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PelviLin.template.bluesky
{
    /// <summary>
    /// Honor 的摘要说明。
    /// </summary>
    public class Honor : Page01
    {
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;

        /// <summary>
        /// Rebinds on every page change so the grid items, and the image HTML written into them,
        /// match the new page.
        /// </summary>
        protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
        {
            GridDataBind();
        }
        //处理数据，如果照片为空，显示为默认照片
        private void FormatData()
        {
            int i = 0;
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();

            // Label6 must hold the file name and Label5 receives the generated HTML; both are
            // looked up by ID, so the item template has to contain them.
            for (i = 0; i < ((DataGrid)EzBaseDataGrid1).Items.Count; i++)
            {
                Label l1 = (Label)((DataGrid)EzBaseDataGrid1).Items[i].FindControl("Label6");
                Label l2 = (Label)((DataGrid)EzBaseDataGrid1).Items[i].FindControl("Label5");
                string MyPh = SiteName + "UploadFiles/Company/" + l1.Text.Trim();
                string MyPhBase = SiteName + "images/nopic3.gif";
                //处理图片
                if (l1.Text.Trim() != "")
                {
                    l2.Text = "<a href='" + MyPh + "' target='_blank'><image border=0 src='" + MyPh + "' width=100 height=100></a>";
                }
                else //显示为默认头像
                {
                    l2.Text = "<image src='" + MyPhBase + "' width=100 height=100 border=0>";
                }


            }
        }
        private void GridDataBind()
        {
            // CompanyId is an int, so only digits enter the query; with CompanyId 0 the list is
            // whatever rows have UserId 0.
            string Str = "select * from HR_CompanyHonors where State=3 and  UserId=" + CompanyId.ToString();
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(Str, "HR_CompanyHonors");
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
            if (dv != null)
            {
                dv.Dispose();
            }

            // This must come after DataBind, because it rewrites controls in the items that
            // DataBind creates.
            FormatData();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // The startup script is registered on every request, postbacks included, not only on
            // the first load.
            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Honor);</script>");
            if (!this.Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
