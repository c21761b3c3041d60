/*
 * Public page where a visitor fills in SystemPanel1's fields, types a verification code and saves
 * a new row keyed by PersonId. Page_Load registers PersonId as the panel's primary key on the
 * first request. SaveButton1_Click screens the input with PromiteSql, checks the code against
 * Session["ValidCode"] and then clears it. It sets State from the PersonalJob switch in
 * HR_OperateInfor, assigns PersonId as the table maximum plus one, saves the row and redirects
 * with a message that depends on State. ImageButton1 sends the visitor to the sign-in page or the
 * member index, depending on whether Session["FrontUserId"] is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalneMex.Web.Service;
using PelviLin.HRb2b_Base;
using SystemControls.SqlHelper;

namespace PelviLin.job
{
    /// <summary>
    /// LookJob 的摘要说明。
    /// </summary>
    public class LookJob : PelviLin.PririVik_Base.FrontPage
    {
        protected PelviLin.UserControl.AutoNews AutoNews1;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox11;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected PelviLin.Include.Footer Footer1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected PelviLin.Include.Header Header1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        /// <summary>
        /// SystemPanel1 supplies the input columns, the table name and the save call used in
        /// SaveButton1_Click.
        /// </summary>
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        /// <summary>
        /// Holds the verification code the user typed; SaveButton1_Click compares it with
        /// Session["ValidCode"].
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;

        #region Web 窗体设计器生成的代码

        #endregion

        /// <summary>
        /// Redirects to the address in signin when no FrontUserId is in session, otherwise to
        /// /Member/Index.aspx.
        /// </summary>
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Session["FrontUserId"] == null)
            {
                Response.Redirect(signin);
            }
            else
            {
                Response.Redirect("/Member/Index.aspx");
            }
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            //在此处放置用户代码以初始化页面

            if (!Page.IsPostBack)
            {
                // Runs only on the first request, not on postbacks.
                SystemPanel1.CreatePrimaryKeys("PersonId");
            }
        }

        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            // A true result means PromiteSql found sensitive characters in the panel input. A
            // message is shown, nothing is saved and the code is not checked.
            if (CommonService.Instance.PromiteSql(SystemPanel1))
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else
            {
                // A missing session code or any mismatch rejects the save. String != is an
                // ordinal, case-sensitive comparison, so "ab12" does not match "AB12".
                if (Session["ValidCode"] == null || TextBox1.Text != Session["ValidCode"].ToString())
                {
                    RegisterMessageBox("输入验证码不正确，请重新输入！");
                    return;
                }
                // Clearing the code after a match means a repeated submit needs a newly set
                // ValidCode.
                Session["ValidCode"] = null;
                //1.获得一行新数据（所有的Panel列数据的新数据）
                System.Data.DataRow drNew = WebDataService.CreateNewDr(SystemPanel1);
                //注册审核开关
                System.Data.DataView dv_Operate =
                    Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(
                        "select PersonalJob from HR_OperateInfor", "HR_OperateInfor");
                // Only the first column of the first row is read. No rows, or any value other than
                // "1", gives State 1; "1" gives State 3.
                if (dv_Operate.Count > 0)
                {
                    if (dv_Operate[0][0].ToString() == "1")
                    {
                        drNew["State"] = 3;
                    }
                    else
                    {
                        drNew["State"] = 1;
                    }
                }
                else
                {
                    drNew["State"] = 1;
                }

                // Computed from SystemPanel1.TableName, e.g. a maximum PersonId of 99 gives 100.
                int maxNo = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.GetMaxNo("PersonId", SystemPanel1.TableName) +
                            1;
                //自动生成主键列数据，如果主键列是需要手动生成，这行代码不需要
                drNew["PersonId"] = maxNo;
                SystemPanel1.SaveDataUseMaxNo(drNew, "PersonId");

                // State 1 leads to the message saying the entry awaits review; State 3 leads to
                // the plain success message.
                if (drNew["State"].ToString() == "1")
                {
                    NavigateManage.Instance.RedirectionS("已经提交成功，正在等待审核！", "RegisterPerson", Response);
                }
                else
                {
                    NavigateManage.Instance.RedirectionS("已经提交成功！", "RegisterPerson", Response);
                }
                // dv_Operate was only used to choose State, so disposing it here does not affect
                // the saved row.
                if (dv_Operate != null)
                {
                    dv_Operate.Dispose();
                }
            }
        }
    }
}
