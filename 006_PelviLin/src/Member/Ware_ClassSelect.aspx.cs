/*
 * Sends a member who picks one of five listing types to that type's entry page, but only after
 * checking the member's posting allowance and company profile. Each image button passes its target
 * page to WareCheck. WareCheck asks CheckPopedom for the Ware allowance, requires a non-empty
 * company introduction, and compares the allowance with the member's current count of HR_WareInfor
 * rows before redirecting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.Member
{
    public class Ware_ClassSelect : MemberPage
    {
        protected HtmlForm form1;
        protected ImageButton ImageButton1;
        protected ImageButton ImageButton2;
        protected ImageButton ImageButton3;
        protected ImageButton ImageButton4;
        protected ImageButton ImageButton5;

        #region "选择发布商品信息类型"
        /// <summary>
        /// All five buttons share WareCheck and differ only in the page they pass.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            WareCheck("Add_Product.aspx");
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            
            WareCheck("Add_Cooperation.aspx");
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {            
            WareCheck("Add_Processing.aspx");
        }
        protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
        {
            WareCheck("Add_Proxy.aspx");
        }
        protected void ImageButton5_Click(object sender, ImageClickEventArgs e)
        {            
            WareCheck("Add_Service.aspx");
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {          
        }

        /// <summary>
        /// 选择信息类型跳转点
        /// </summary>
        /// <param name="url">跳转URL地址</param>
        private void WareCheck(string url)
        {
            DataView dv_open = new DataView();
            string Msgbox="",CompanyIntro="";
            int ComResult = CheckPopedom("Ware");
            if (ComResult == 0)
            {
                // An allowance of 0 sends the member to Apply_Trust.aspx; Response.Redirect ends
                // the request, so the checks below run only for a non-zero allowance.
                Response.Redirect("Apply_Trust.aspx");
            }
            else
            {
                dv_open = DataSqlHelper.Instance.ExecuteDataView("select ComanyIntro from HR_CompanyInfor where UserId=" + this.Session["FrontUserId"].ToString(), "HR_CompanyInfor");
                CompanyIntro =dv_open[0]["ComanyIntro"].ToString();
                if (CompanyIntro == "" || CompanyIntro == null)
                {
                    Msgbox = "请首先完善好企业信息后再发布此信息！";
                    // When the introduction is empty the member gets an alert and is sent to the
                    // company page with the chosen target kept in ReturnPage, for example
                    // Company_Intro.aspx?ReturnPage=Add_Proxy.aspx.
                    string OpenUrl = "Company_Intro.aspx?ReturnPage=" + url;
                    Response.Write("<script language='javascript'>");
                    Response.Write("alert('" + Msgbox + "');");
                    Response.Write("location.href='"+OpenUrl+"';");
                    Response.Write("</script>");
                    return;
                }
                string strSql = "select count(*)as count1 from HR_WareInfor where UserId=" + this.Session["FrontUserId"].ToString();
                dv_open = DataSqlHelper.Instance.ExecuteDataView(strSql, "HR_WareInfor");

                if (dv_open.Count > 0)
                {
                    // The allowance acts as an upper bound on existing rows. With an allowance of
                    // 10, 10 existing rows stop the member, while 9 rows let the redirect to the
                    // chosen page go ahead.
                    if (ComResult <= int.Parse(dv_open[0]["count1"].ToString()))
                    {
                        // Member type "2" is sent to Manage_WarePassed to clear old listings;
                        // other member types are sent to Apply_Trust instead.
                        if (this.Session["FrontMemberType"].ToString() == "2")
                        {
                            Msgbox = "您发布商机的权限为" + ComResult.ToString() + "条，您已经发布了" + dv_open[0][0].ToString() + "条，不能再发布新的商机,请删除已经过期的信息";
                            PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS(Msgbox, "Manage_WarePassed", Response);
                        }
                        else
                        {
                            Msgbox = "您发布商机的权限为" + ComResult.ToString() + "条，您已经发布了" + dv_open[0][0].ToString() + "条，不能再发布新的商机,请删除已经过期的信息或申请加入诚信商会员";
                            PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS(Msgbox, "Apply_Trust", Response);
                        }
                        return;
                    }
                    else
                    {
                        Response.Redirect(url);
                    }
                }
                if (dv_open != null)
                    dv_open.Dispose();
            }
        }
    }
}
