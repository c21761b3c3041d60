/*
 * Guest book page that pre-fills a message form from the signed-in member's company record and
 * saves the messages people submit. On first load it keys the panel on MessageID. When a front-end
 * user id is in session, it copies that user's company name, phone, contact, fax and e-mail into
 * the form. Saving must pass a content check and a one-time verification code, then stores the row
 * and sends a notification mail if the first mail-settings row enables customer sending. Finally
 * the browser is told to reload.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quatalin.SystemManage;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;

using JalneMex;
using JalneMex.Data;
using JalneMex.Service;
using JalneMex.Web;
using JalneMex.Web.Service;

using System.Data.SqlClient;
using SystemControls.SqlHelper;
using PelviLin.HRb2b_Base;

namespace PelviLin.template.bluesky
{
    public partial class Guestbook : Page01
    {
       
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is registered on every request, postbacks included, so the client-side Change
            // call runs after each render.
            ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Guestbook);</script>");
            base.RegisterCheckScript(SystemPanel1,"FrontLanguage","/Js/CheckFunction.js");

            if (!Page.IsPostBack)
            {
                //panel初始化
                SystemPanel1.CreatePrimaryKeys("MessageID");
                // Only a signed-in user gets the pre-filled fields; anonymous visitors see the
                // empty form.
                if (Session["FrontUserId"] != null)
                {
                    //加载该公司的信息
                    System.Data.DataView dv_company = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where UserId=" + Session["FrontUserId"].ToString() + "", "HR_CompanyInfor");
                    BaseTextBox3.Text = dv_company[0]["CompanyName"].ToString();
                    BaseTextBox4.Text = dv_company[0]["Tel"].ToString();
                    BaseTextBox5.Text = dv_company[0]["RealName"].ToString();
                    BaseTextBox6.Text = dv_company[0]["Fax"].ToString();
                    BaseTextBox7.Text = dv_company[0]["Email"].ToString();
                    BaseLabel5.Text = Session["FrontUserId"].ToString();
                    if (dv_company != null) { dv_company.Dispose(); }
                }

            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected void SaveButton1_Click1(object sender, EventArgs e)
        {
            //添加保存方法
            if (CommonService.Instance.PromiteSql(SystemPanel1) == true)
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                return;
            }
            // A missing session code also fails the check, so a form posted after the session has
            // lost its code is refused.
            if (Session["ValidCode"] == null || BaseTextBox9.Text != Session["ValidCode"].ToString())
            {
                RegisterMessageBox("输入验证码不正确，请重新输入！");
                return;
            }
            // Clearing the code makes each code good for one save only; resubmitting needs a new
            // code.
            Session["ValidCode"] = null;
            DataRow newDr = WebDataService.CreateNewDr(SystemPanel1);

            newDr["CreateDate"] = DateTime.Now;
            newDr["UserID"] = CompanyId;
            newDr["MessageType"] = 3;
            SystemPanel1.SaveDataUseMaxNo(newDr, "MessageID");
            //对留言管理发邮件通知
            System.Data.DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MailInfor", "HR_MailInfor");
            if(dv.Count>0)
            {
                // Only the first settings row is read, and the mail goes out only when its
                // CustomerSend column holds the text 1.
                if(dv[0]["CustomerSend"].ToString()=="1")
                {
                    //对会员进行发送邮件通知

                    PririVik_Base.SendMail.Instance.SendCompanyMail(int.Parse(CompanyId.ToString()));
                }
            }
            
            // The reload sends a fresh GET for the same URL, so refreshing the page afterwards
            // does not post the message again.
            ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('留言成功');window.location.href=window.location.href </script>");

            //重置
            SystemPanel1.Reset();
        }
    }
}
