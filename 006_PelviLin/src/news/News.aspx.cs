/*
 * Prepares the news front page. On the first request it registers a client startup script, sets
 * the header dropdown to News, applies SEO data for key 10, and builds the slide strings that the
 * page markup reads. Up to four slide news items, in ascending NewsId order, are joined into three
 * parallel pipe-separated strings of image paths, link URLs and titles.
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

namespace PelviLin.news
{
    public class News : PelviLin.PririVik_Base.FrontPage
    {
        protected AutoImageNewsControl AutoImageNewsControl1;
        protected AutoImageNewsControl AutoImageNewsControl2;
        protected PelviLin.UserControl.AutoIndexNews AutoIndexNews1;
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected PelviLin.UserControl.AutoNews AutoNews2;
        protected PelviLin.UserControl.AutoNews AutoNews3;
        protected PelviLin.UserControl.AutoNews AutoNews4;
        protected AutoNewsControl AutoNewsControl1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.Include.Header Header1;

        /// <summary>
        /// These stay empty on postbacks, since they are filled only on the first request.
        /// </summary>
        public string SlideImages = "";
        public string SlideName="";
        public string SlideUrl = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(News);</script>");
                // Header1 must contain a DropDownList1 control; otherwise the lookup yields null
                // and the next line throws.
                DropDownList DropDownList1 = (DropDownList)this.Header1.FindControl("DropDownList1");
                DropDownList1.SelectedValue = "News";
                SeoQuery("10");

                int i = 0;
                DataView Dv = DataSqlHelper.Instance.ExecuteDataView("select top 4 NewsId,NewsImageName,NewsTitle from HR_NewsInfor where IsSlide=1 order by NewsId ", "HR_NewsInfor");
                if (Dv.Count > 0)
                {
                    // Each row appends to all three strings, so the Nth entry of each refers to
                    // the same item. Every entry ends with a pipe, so two rows give a string like
                    // a|b|.
                    for (i = 0; i < Dv.Count; i++)
                    {
                        this.SlideImages = this.SlideImages + "/UploadFiles/News/"+Dv[i]["NewsImageName"].ToString()+ "|";
                        this.SlideUrl = this.SlideUrl + "/News/" + Dv[i]["NewsId"].ToString() + HRhtml + "|";
                        this.SlideName = this.SlideName + Dv[i]["NewsTitle"].ToString() + "|"; 
                    }
                
                }
            }
        }
    }
}
