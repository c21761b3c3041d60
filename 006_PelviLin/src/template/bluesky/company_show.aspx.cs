/*
 * Company picture gallery page for the bluesky template, using CompanyId and SiteName from the
 * Page01 base. On first load it selects the company's HR_CompanyImages rows, newest first, and
 * binds them to DataList3. FormatData then turns each row's picture path into a 100 by 100
 * thumbnail link and shortens the intro text.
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

namespace PelviLin.template.bluesky
{
    /// <summary>
    /// company_show 的摘要说明。
    /// </summary>
    public class Company_show : Page01
    {
        protected DataList DataList3;

        /// <summary>
        /// 格式化数据  图片为公司图片 标题为 公司用户自定义
        /// </summary>
        /// <param name="datalist"></param>
        private void FormatData(DataList datalist)
        {
            int i = 0;
            JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();

            for (i = 0; i < datalist.Items.Count; i++)
            {
                Label lbPicturePath = (Label)datalist.Items[i].FindControl("Label2");
                Label lbImageName = (Label)datalist.Items[i].FindControl("Label1");
                Label lbTitle = (Label)datalist.Items[i].FindControl("Label3");
                Label lbSimpleIntro = (Label)datalist.Items[i].FindControl("Label4");

                // imagePath is built even when the stored path is empty, so the no-picture case
                // still links into the image folder while showing nopic3.gif.
                string imagePath = SiteName + "UploadFiles/CompanyImages/" + lbPicturePath.Text.Trim();
                string notPicture = SiteName + "images/nopic3.gif";
                if (lbPicturePath.Text.Trim() != "")
                    lbImageName.Text = "<a href='" + imagePath + "' target='_blank'><image border=0 src='" + imagePath + "' width=100 height=100></a>";
                else
                    lbImageName.Text = "<a href='" + imagePath + "' target='_blank'><image src='" + notPicture + "' width=100 height=100 border=0></a>";

                // GetSubString cuts the intro with a length argument of 12, then ReplaceHtmlEncode
                // processes it before display.
                lbSimpleIntro.Text = jf.ReplaceHtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(lbSimpleIntro.Text, 12));
            }
        }

        /// <summary>
        /// 初始化DataList
        /// </summary>
        private void GridDataBind()
        {
            // AddDate descending puts the newest picture first.
            string sql = "select * from HR_CompanyImages where  UserId=" + CompanyId.ToString() + " order by AddDate desc";
            DataView dv = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
            DataList3.DataSource = dv;
            DataList3.DataBind();

            if (dv != null) dv.Dispose();

            FormatData(DataList3);
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Calls the client Change function with Company_show on every request.
            this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Company_show);</script>");

            if (!this.Page.IsPostBack)
            {
                // Bound only on first load; postbacks do not query the table again.
                GridDataBind();
            }
        }
    }
}
