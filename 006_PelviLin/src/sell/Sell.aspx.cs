/*
 * Front page whose first load registers the client-side Change call, sets the category control's
 * ClassId to 1, and applies the inherited SeoQuery with "2". It also selects "Sell" in the
 * header's dropdown. Postbacks run nothing here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.sell
{
    public class Sell : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.Ad Ad15;
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected PelviLin.UserControl.AutoNewWare AutoNewWare1;
        protected PelviLin.Include.Footer Footer1;
        protected HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected PelviLin.UserControl.RecommendProduct RecommendProduct1;
        protected PelviLin.UserControl.WareClassControl2 WareClassControl21;

        /// <summary>
        /// 页面装载事件.
        /// </summary>
        /// <param name="sender">为事件提供数据的CONTROL.</param>
        /// <param name="e">为事件提供数据的EVENTARGS.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Sell);</script>");

                this.WareClassControl21.ClassId = 1;
                //页面头部和尾部关键词描述
                SeoQuery("2");

                // The header's DropDownList1 is found by id and cast directly, so it must exist in
                // the header with that id.
                DropDownList ddl = (DropDownList)(Header1.FindControl("DropDownList1"));
                ddl.SelectedValue = "Sell";
            }
        }
    }
}
