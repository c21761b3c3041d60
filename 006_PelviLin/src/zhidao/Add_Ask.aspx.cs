/*
 * Lets a signed-in front-end user post a question with a points reward. Page_Load shows the user's
 * balance from HR_CompanyUser in Literal1, or the marker "未登录". On the first request it fills the
 * first-level category list. On postbacks it rebuilds the second-level list. SaveButton1_Click
 * rejects flagged input and checks the reward against that balance. It then reads the review state
 * from HR_OperateInfor and, under a static lock, takes the next AskId and calls dbo.HRb2b_Ask_Add.
 * On success it writes a script that alerts and sends the top window to Ask_Ok.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzListBox;
using SystemControls.SqlHelper;
using PelviLin.HRb2b_Base.SystemAjax;

namespace PelviLin.zhidao
{
	public class Add_Ask : PelviLin.PririVik_Base.FrontPage
	{
		protected global::PelviLin.zhidao.AskHeader AskHeader1;
		protected global::JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;
		protected global::JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;
		
		#region 自动控件声明
		protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
		protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Label Label1;
		protected global::System.Web.UI.WebControls.Literal Literal1;
		protected global::JalneMex.Web.UI.WebControls.EzTextBox.MuliteTextBox MuliteTextBox1;
		protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected global::System.Web.UI.WebControls.TextBox TextBox1;
		protected global::System.Web.UI.WebControls.TextBox TextBox2;
		protected global::System.Web.UI.WebControls.TextBox TextBox3;
		#endregion
        /// <summary>
        /// Static, so it is shared by every request in the app domain and two saves cannot read the
        /// same maximum AskId at once.
        /// </summary>
        private static readonly object AskIdLock = new object();
        /// <summary>
        /// 绑定一级分类（单选栏）
        /// </summary>
        /// <param name="baselistbox">控件名</param>
        private void OneClassBind(BaseListBox baselistbox)
        {
            // Emptied first so items from an earlier bind are not kept.
            baselistbox.Items.Clear();
            // ParentID=0 picks the top-level categories, in ClassSort order.
            string strsql = "select * from HR_AskClass " + " where ParentID=0 " + "order by ClassSort ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strsql, "HR_AskClass");
            // Name is shown and Id is the value; that Id is later stored as BigId and passed to
            // TwoClassBind as the parent.
            baselistbox.BindList(dv, "Name", "Id");
            if (dv != null)
            {
                dv.Dispose();
            }
        }

		protected void Page_Load(object sender, EventArgs e)
		{
            // Registers ShowInforManage with the Ajax library so its methods can be called from
            // this page's client script.
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            // The postback only happens when the client-side SaveCheck returns true.
            this.SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            this.RegisterCheckScript(this.SystemPanel1, "Add_Ask", "../Js/CheckFunction.js");
            // Literal1 is both the balance shown and the login test used by SaveButton1_Click. It
            // is reset on every request and replaced only when the session has a user with a
            // matching HR_CompanyUser row.
            this.Literal1.Text = "未登录";
            if (Session["FrontUserId"] != null)
            {

                Label1.Text = Session["FrontUserId"].ToString();
                DataView dv = new DataView();
                string strcount = "select AccountCent from HR_CompanyUser where UserId=" + Session["FrontUserId"].ToString();
                dv = DataSqlHelper.Instance.ExecuteDataView(strcount);
                if (dv.Count > 0)
                {
                    this.Literal1.Text = dv[0]["AccountCent"].ToString();
                }
            }
            //是分类
            if (!this.Page.IsPostBack)
            {
                // AskId is declared as the panel's primary key before any postback uses the panel.
                this.SystemPanel1.CreatePrimaryKeys(new string[1] { "AskId" });
                OneClassBind(this.BaseListBox1);
                // GetClass1 and GetClass2 are client-side handlers that react to category changes
                // without a postback.
                this.BaseListBox1.Attributes["onchange"] = "javascript:return GetClass1(this);";
                this.BaseListBox2.Attributes["onchange"] = "javascript:return GetClass2(this);";
            }
            else if (this.TextBox3.Text.Trim() != "")
            {

                // On a postback, TextBox3 holds the chosen second-level Id and must be an integer.
                // The second list is rebuilt from the first list's current selection, and that Id
                // is selected again so the choice survives the round trip.
                int vmax = int.Parse(this.TextBox3.Text.Trim());

                TwoClassBind(this.BaseListBox2, int.Parse(this.BaseListBox1.SelectedItem.Value.Trim()));
                this.BaseListBox2.SelectItemFromValue(vmax.ToString());
            }
            
        }

        protected void SaveButton1_Click(object sender, EventArgs e)
		{
            // Page_Load has already run for this postback, so an empty Literal1 or "未登录" means
            // there is no user or balance; the click then does nothing.
            if (this.Literal1.Text.Trim() != "" && this.Literal1.Text.Trim() !="未登录")
            {
                // A true result means the panel's input holds sensitive text, so nothing is saved.
                if (CommonService.Instance.PromiteSql(this.SystemPanel1))
                {
                    this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
                    return;
                }
                if (this.CheckBox1.Checked == true)
                {
                    // Anonymous questions cost 10 extra points. With a balance of 30, a reward of
                    // 20 gives 20+10=30, which is not above 30 and passes. A reward of 25 gives 35
                    // and is refused.
                    if (int.Parse(this.DropDownList1.SelectedItem.Value) + 10 > int.Parse(this.Literal1.Text.Trim()))
                    {
                        this.RegisterMessageBox("您的积分不够，请重新选择！");
                        this.DropDownList1.Focus();
                        return;
                    }
                }
                else
                {
                    // Without anonymity, the reward alone must not exceed the balance.
                    if (int.Parse(this.DropDownList1.SelectedItem.Value) > int.Parse(this.Literal1.Text.Trim()))
                    {
                        this.RegisterMessageBox("您的积分不够，请重新选择！");
                        this.DropDownList1.Focus();
                        return;
                    }
                }

                string pFirst = "";
                string pSecond = "0";
                string vState = "1";
                if (this.CheckBox1.Checked == true)
                {
                    // pSecond becomes the NoName column: "1" when anonymous, otherwise "0".
                    pSecond = "1";
                }
                DateTime dt = DateTime.Today;
                // The question's EndDate is midnight today plus 15 days, stored as the text
                // DateTime.ToString gives.
                dt = dt.AddDays(15);
                pFirst = dt.ToString();
                DataView dv1 = new DataView();
                dv1 = DataSqlHelper.Instance.ExecuteDataView("select  AskConfirm from HR_OperateInfor", "HR_OperateInfor");
                // Reads row 0 without checking the count, so HR_OperateInfor must have at least
                // one row. A non-empty AskConfirm becomes the new question's State; otherwise the
                // State stays "1".
                if (dv1[0]["AskConfirm"].ToString() != "")
                {
                    vState = dv1[0]["AskConfirm"].ToString();
                }
                else
                {
                    vState = "1";
                }
                int theid;
                int result;
                lock (AskIdLock)
                {
                // The new id is the table's current maximum plus one, so a maximum of 57 gives 58.
                // Reading it and inserting happen inside the same lock.
                theid = DataSqlHelper.Instance.GetMaxNo("AskId", this.SystemPanel1.TableName) + 1;
                string[][] paras = new string[11][];
                paras[0] = new string[2] { "AskId", theid.ToString() };
                paras[1] = new string[2] { "UserId", Session["FrontUserId"].ToString() };
                paras[2] = new string[2] { "AskTitle", this.TextBox1.Text.Trim() };
                paras[3] = new string[2] { "AskDetails", this.MuliteTextBox1.Text.Trim() };
                paras[4] = new string[2] { "BigId", this.BaseListBox1.SelectedItem.Value.ToString() };
                // MediumId and ClassId are taken as the text in TextBox3 and TextBox2.
                paras[5] = new string[2] { "MediumId", this.TextBox3.Text.Trim() };
                paras[6] = new string[2] { "ClassId", this.TextBox2.Text.Trim() };
                paras[7] = new string[2] { "NoName", pSecond };
                paras[8] = new string[2] { "Add_Cents", this.DropDownList1.SelectedItem.Value };
                paras[9] = new string[2] { "State", vState };
                paras[10] = new string[2] { "EndDate", pFirst };

                string[][] Parameters = paras;   //此处为存储过程的参数
                result = this.ExecuteProcedure("dbo.HRb2b_Ask_Add", Parameters);
                }
                // A result of -1 is treated as a failed insert.
                if (result != -1)
                {
                    // theid was set inside the lock and is the id the procedure received.
                    string vUrl = "Ask_Ok.aspx?AskId=" + theid.ToString();
                    string message = "提交成功!";
                    Response.Write("<script language='javascript'>");
                    Response.Write("alert('" + message + "');");
                    // top.location replaces the whole window even when this page sits inside a
                    // frame.
                    Response.Write("top.location.href='" + vUrl + "';");
                    Response.Write("</script>");

                }
                else
                {
                    this.RegisterMessageBox("添加失败请重新提交");
                }
            }
          
		}
        private void TwoClassBind(BaseListBox baselistbox, int upId)
        {

            // Selects the children of upId, in ClassSort order.
            string strsql = "select * from HR_AskClass " + " where ParentID=" + upId.ToString() + "order by ClassSort ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(strsql, "HR_WareClass");
            // Emptied after the query and before binding, so a rebind replaces the earlier items.
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "Id");
            if (dv != null)
            {
                dv.Dispose();
            }
        }
	}
}
