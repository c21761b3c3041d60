/*
 * Shows news teasers for one class. On the first request it binds the newest HR_NewsInfor rows of
 * NewsClassId with State 3 or 4 to DataList1. It then rewrites each item into a picture link and a
 * shortened title link to /News/{id}, with a suffix picked from the CreateHtml flag in
 * HR_OperateInfor. NewsClassId and SelectRow must be set before Page_Load runs.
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

using Quatalin.SystemManage.SqlHelper;
using SystemControls.SqlHelper;

namespace PelviLin.UserControl
{
    public partial class NewsPersonImage : System.Web.UI.UserControl
    {
        private string _NewsClassId;
        public string NewsClassId
        {
            get { return _NewsClassId; }
            set { _NewsClassId = value; }
        }
        private string _SelectRow;
        public string SelectRow
        {
            get { return _SelectRow; }
            set { _SelectRow = value; }
        }
        /// <summary>
        /// Reads the values the binding put into each item (ID in Label3, image file name in
        /// Label2, title in HyperLink1) and overwrites Label1 and HyperLink1 with the final markup,
        /// so it only produces links after DataBind has filled the list.
        /// </summary>
        private void FormatData(DataList datalist)
        {
            int i = 0;

            string sql1 = "select * From HR_OperateInfor";
            DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(sql1, "HR_OperateInfor");
            string NewUrl1 = "";

            // Only the first HR_OperateInfor row counts. CreateHtml "1" gives links like
            // /News/42.html and any other value gives /News/42.aspx. An empty table leaves the
            // suffix empty, so links end at /News/42.
            if (dv1.Count > 0)
            {
                dv1[0]["CreateHtml"].ToString();
                if (dv1[0]["CreateHtml"].ToString() == "1")
                {
                    NewUrl1 = ".html";
                }
                else
                {
                    NewUrl1 = ".aspx";
                }
            }
            if (dv1 != null)
                dv1.Dispose();



            JalneMex.Service.JudgeFunction com = new JalneMex.Service.JudgeFunction();
            for (i = 0; i < datalist.Items.Count; i++)
            {
                Label LaImage = (Label)datalist.Items[i].FindControl("Label2");
                Label labeimag = (Label)datalist.Items[i].FindControl("Label1");
                Label labeID = (Label)datalist.Items[i].FindControl("Label3");
                HyperLink Link = (HyperLink)datalist.Items[i].FindControl("HyperLink1");
                //新闻链接
                Link.NavigateUrl = "/News/" + labeID.Text.ToString() + NewUrl1;


                if (LaImage.Text.Trim() != "")
                {
                    labeimag.Text = "<a href='/News/" + labeID.Text.ToString() + NewUrl1 + "' target='_blank'><image border=0 src='/UploadFiles/News/" + LaImage.Text.Trim() + "' width=130 height=90></a>";
                }
                else
                {
                    labeimag.Text = "<a href='/News/" + labeID.Text.ToString() + NewUrl1 + "' target='_blank'><image src='/images/nopic3.gif' width=130 height=90 border=0></a>";
                }

                // Link.Text still holds the bound title here; GetSubString cuts it with length 6
                // before ReplaceHtmlEncode is applied.
                Link.Text = com.ReplaceHtmlEncode(CommonService.Instance.GetSubString(Link.Text, 6));
            }
        }
        #region "绑定数据源sql"
        private void GridDataBind()
        {
            string sql = "";
            // _SelectRow follows 'top' and NewsClassId sits in the WHERE clause as raw text, so
            // both must hold numbers for the statement to run.
            sql = "select top " + _SelectRow + " * from HR_NewsInfor where NewsClassId=" + NewsClassId + "  and State in(3,4)   order by BeginDate desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_NewsInfor");
            DataList1.DataSource = dv;
            DataList1.DataBind();
            if (dv != null)
                dv.Dispose();
            FormatData(DataList1);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GridDataBind();
            }
        }
    }
}
