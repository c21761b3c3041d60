/*
 * Header control for the question pages that offers a sign-in link, a keyword search and an Ajax
 * login type. Page_Load picks the sign-in address from the first operation-settings row. Because
 * Page_Load runs before postback click handlers, LinkButton1_Click can rely on signin being set.
 * That handler clears stored navigation state and sends signed-in users to the company login
 * instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using Ajax;

using Quatalin.SystemManage.SqlHelper;
using PelviLin.HRb2b_Base.SystemAjax;
using PelviLin.HRb2b_Base;

namespace PelviLin.zhidao
{
    public partial class AskHeader : System.Web.UI.UserControl
    {
        /// <summary>
        /// This stays empty when the settings table has no rows.
        /// </summary>
        protected string signin="";
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            if (Session["returnpage"] != null) { Session["returnpage"] = null; }
            if (Session["openpage"] != null) { Session["openpage"] = null; }
            if (Session["Right"] != null) { Session["Right"] = null; }
            if (Session["FrontUserId"] != null)
            {

                NavigateManage.Instance.RedirectionT("CompanyLogin", Response);//跳转到公司的登陆界面     
            }
            else
            {
                Response.Redirect(signin);
            }
        }
        protected void MyImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            string keyword=TextBox1.Text.Trim();
            // The search always lists with Resolved=1, and the trimmed keyword is appended as
            // typed.
            Response.Redirect("/zhidao/AskList.aspx?Resolved=1&KeyWord="+keyword+"");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor", "HR_OperateInfor");
            //是否为生成静态
            if (dv.Count > 0)
            {
                if (dv[0]["CreateHtml"].ToString() == "1") { signin = "/Member/signin.html"; }
                else
                { signin = "/Member/signin.aspx"; }
            }
            //下面是登陆控件的ajax设置
            Ajax.Utility.RegisterTypeForAjax(typeof(UserLoginM));

        }
    }
}
