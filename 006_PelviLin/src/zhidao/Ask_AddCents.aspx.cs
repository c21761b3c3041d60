/*
 * Lets the person who asked a question raise its reward points. On first load, the page looks up
 * the question by the AskId query value and puts its title, current reward and the asker's account
 * points into three literals. On a button click, the handler compares the dropdown's chosen amount
 * with the reward and points that Page_Load put in those literals. It then checks that the caller
 * is the asker and calls a stored procedure to apply the new amount.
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
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.zhidao
{
    public class Ask_AddCents : PelviLin.PririVik_Base.FrontPage
    {
        protected Button Button1;
        protected DropDownList DropDownList1;
        protected HtmlForm form1;
        protected Literal Literal1;
        protected Literal Literal2;
        protected Literal Literal3;

        protected void Button1_Click(object sender, EventArgs e)
        {



            // The chosen amount may not exceed the account points in Literal3; for example,
            // choosing 50 with 30 points is refused.
            if (int.Parse(DropDownList1.SelectedItem.Value) >int.Parse(Literal3.Text.Trim()))
            {
                base.RegisterMessageBox("您的积分不够，请重新选择！");
                DropDownList1.Focus();
                return;

            }
            // The amount must also be strictly above the current reward, so choosing 20 when the
            // reward is 20 is refused.
            if (int.Parse(DropDownList1.SelectedItem.Value) <= int.Parse(Literal2.Text.Trim()))
            {
                base.RegisterMessageBox("选择积分应大于目前悬赏分，请重新选择！");
                DropDownList1.Focus();
                return;

            }
            string ss = Request.QueryString["AskId"].ToString();
            if (!IsAsker(ss))//只有提问人可以提高悬赏
            {
                base.RegisterMessageBox("没有权限！");
                return;
            }

            // Both values are passed as strings, and a result of -1 is treated as failure.
            int acount = ExecuteProcedure("dbo.HRb2b_Ask_AddCents", new string[][]{
                                      new string[]{"AskId",ss},//自增ID
                                      new string[]{"Add_Cents",DropDownList1.SelectedItem.Value.ToString()}
                                                                             });


            if (acount != -1)
            {


                // On success, the script shows an alert and then closes the window.
                ClientScript.RegisterStartupScript(GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>");


            }
            else
            {
                base.RegisterMessageBox("修改失败，请重新提交");
            }

            

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Without an AskId key, Server.Transfer moves to Index.aspx and ends this response
                // before the lookup runs.
                if (Request.QueryString.Count == 0 || !ContactKey(Request.QueryString.AllKeys, "AskId"))
                {
                    //wu canshu
                    Context.Server.Transfer("Index.aspx");
                }

                string ss = Request.QueryString["AskId"].ToString();
                // The account points come from the HR_CompanyUser row whose UserId owns the
                // question.
                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select AskTitle ,Add_Cents,(select AccountCent from HR_CompanyUser where HR_CompanyUser.UserId=HR_AskInfor.UserId) as AccountCent from HR_AskInfor where AskId="+int.Parse(ss), "HR_AskInfor");

                // If no question matches, the literals are left unset.
                if (dv.Count > 0)
                {
                    Literal1.Text = dv[0]["AskTitle"].ToString();
                    Literal2.Text = dv[0]["Add_Cents"].ToString();
                    Literal3.Text = dv[0]["AccountCent"].ToString();
                }
               

                


            }
        }
    }
}
