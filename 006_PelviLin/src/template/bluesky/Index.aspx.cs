/*
 * Builds the home page of a company's bluesky mini-site for the base page's CompanyId. On the
 * first request it fills DataList1 with the ten newest supply wares whose State is not 1 or 2.
 * DataList2 gets the sixteen newest supply wares flagged WebSiteShow, and the intro, logo and name
 * controls are filled from HR_CompanyInfor. FormatData then rewrites each bound item of both lists
 * into links, thumbnail HTML and price text, using SiteName and HRhtml from Page01.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using SystemControls.SqlHelper;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzLabel;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage;


namespace PelviLin.template.bluesky
{
    public class Index : PelviLin.template.bluesky.Page01
    {

        /// <summary>
        /// Works only on the controls already bound in each item, not on the DataView, so callers
        /// can dispose the view before calling it. The local names differ from the control IDs:
        /// Label3 holds the image file name, Label2 receives the image HTML, Label4 holds the ware
        /// id and Label5 the price.
        /// </summary>
        private void FormatData(DataList datalist)
        {
            int t = 0;

            JudgeFunction jgFun = new JudgeFunction();
            for (t = 0; t < datalist.Items.Count; t++)
            {
                Label Label1 = (Label)datalist.Items[t].FindControl("Label3");
                Label WareimageLabel = (Label)datalist.Items[t].FindControl("Label2");
                Label Label3 = (Label)datalist.Items[t].FindControl("Label4");
                Label Label4 = (Label)datalist.Items[t].FindControl("Label5");
                HyperLink HyperLink31 = (HyperLink)datalist.Items[t].FindControl("HyperLink3");
                // The title is cut to 6 by GetSubString.
                HyperLink31.Text = CommonService.Instance.GetSubString(HyperLink31.Text, 6);
                string imageWareHref = this.SiteName + "SellDetail/" + Label3.Text.Trim();
                string noImagePath = this.SiteName + "images/nopic3.gif";
                string imagePath = this.SiteName + "UploadFiles/WareCut/" + Label1.Text.Trim();
                // A blank image name falls back to the placeholder at a fixed 100 by 100. Both
                // variants link to the ware's detail page in a new window.
                if (Label1.Text.Trim() != "")
                {

                    WareimageLabel.Text = "<a href='" + imageWareHref + this.HRhtml + "' target='_blank'><image border=0 src='" + imagePath + " ' ></a>";
                }
                else
                {

                    WareimageLabel.Text = "<a href='" + imageWareHref + this.HRhtml + "' target='_blank'><image src='" + noImagePath + " 'width=100 height=100  ></a>";
                }
                HyperLink31.NavigateUrl = this.SiteName + "SellDetail/" + Label3.Text.Trim() + this.HRhtml;
                // An empty or "0" price is replaced by the negotiable-price text.
                if (Label4.Text.Trim() == "" || Label4.Text.Trim() == "0")
                {
                    Label4.Text = "价格面议";
                }
            }
        }

        private void GridDataBind()
        {
            string strSql = "select top 10 * from HR_WareInfor where WareStyle='供应' and State not in('1','2') and UserId=" + CompanyId.ToString() + " order by UpdateDate desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareInfor");
            DataList1.DataSource = dv;
            DataList1.DataBind();

            if (dv != null)
            {
                dv.Dispose();
            }
            FormatData(DataList1);
        }

        private void GridDataBind2()
        {
            string strSql = "select top 16 * from HR_WareInfor where WareStyle='供应' and WebSiteShow=1  and UserId=" + CompanyId.ToString() + " order by UpdateDate desc";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareInfor");
            DataList2.DataSource = dv;
            DataList2.DataBind();

            if (dv != null)
            {
                dv.Dispose();
            }
            FormatData(DataList2);
        }


        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.WebControls.DataList DataList2;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label6;
        protected MuliteLabel MuliteLabel1;


        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the client-side Change call is
            // emitted with each response.
            base.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Index);</script>");
            if (!this.Page.IsPostBack)
            {
                this.GridDataBind();
                this.GridDataBind2();

                this.SelectData();
            }
        }

        private void SelectData()
        {
            string strSql = "select * from HR_CompanyInfor where HR_CompanyInfor.userId=" + CompanyId.ToString();
            DataView m_dv = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_companyInfor");
            if (m_dv.Count > 0)
            {
                // The intro is cut to 800 by the base page's subStringHTML. The logo falls back to
                // the placeholder when the column is DBNull or empty.
                MuliteLabel1.Text = PelviLin.template.bluesky.Page01.subStringHTML(m_dv[0]["ComanyIntro"].ToString(), 800, "");
                if (m_dv[0]["CompanyImageName"] != System.DBNull.Value && m_dv[0]["CompanyImageName"].ToString() != "")
                {
                    Image1.ImageUrl = "/UploadFiles/Company/" + m_dv[0]["CompanyImageName"].ToString();
                }
                else
                {
                    Image1.ImageUrl = "/images/nopic3.gif";
                }
                Label1.Text = HttpUtility.HtmlEncode(m_dv[0]["CompanyName"].ToString());
                Label6.Text = HttpUtility.HtmlEncode(m_dv[0]["WindowTitle"].ToString());
            }

            if (m_dv != null)
            {
                m_dv.Dispose();
            }

        }
    }
}
