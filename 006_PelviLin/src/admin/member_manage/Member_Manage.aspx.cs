/*
 * Admin page that lists company member accounts together with their company name in a paged grid,
 * filtered by query-string options and an optional company-name search. On first load Page_Load
 * builds the base WHERE clause into FindCondition, and every refresh goes through GridDataBind,
 * which runs the query, binds the grid and then calls FormatData to rewrite each row's labels and
 * links. The row command "ManageR" loads one member into SystemPanel1 for editing; SaveButton1
 * saves that panel, and SaveButton2 resets the password of the member whose id is in BaseLabel4.
 * The bulk actions walk the checked grid rows inside one database transaction: MoreCheckEvent sets
 * State to 3, and MoreDeleteEvent removes the member's rows from many tables.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.Service;
using JalneMex.Service;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
using SystemControls.SqlHelper;


namespace PelviLin.admin.member_manage
{
    /// <summary>
    /// Member_Manage 的摘要说明。
    /// </summary>
    public class Member_Manage :  PelviLin.PririVik_Base.AdminPage
    {
        /// <summary>
        /// Page controls bound from the markup; each field name has to match a control ID there, or
        /// the field stays null.
        /// </summary>
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton10;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead head1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.Label Label6;
        protected Quatalin.SystemManage.Controls.MyButton MyButton1;
        protected Quatalin.SystemManage.Controls.MyButton MyButton2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton2;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton3;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        protected void EzBaseDataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            #region 传入参数

            // Cell 0 must hold the numeric UserId, because Int32.Parse throws on anything else.
            // Any command name other than "ManageR" leaves the page unchanged.
            int iUserId = Int32.Parse(e.Item.Cells[0].Text);
            string sUserName = e.Item.Cells[1].Text; 
            #endregion
           
            if (e.CommandName.Equals("ManageR"))
            {
                SystemPanel1.Visible = true;

                // The join on UserId limits the result to members that also have an
                // HR_CompanyInfor row. iUserId is an int, so only digits are concatenated into the
                // query.
                string sql1 = "select HR_CompanyUser.*, (select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_CompanyUser.UserId) as CompanyName from HR_CompanyInfor,HR_CompanyUser where HR_CompanyInfor.UserId=HR_CompanyUser.UserId and HR_CompanyUser.UserId=" + iUserId + " order by HR_CompanyInfor.userId desc";
                DataView dv1 = DataSqlHelper.Instance.ExecuteDataView(sql1, "HR_CompanyUser");
                SystemPanel1.Dt = dv1.Table;
                // Retrieve fills the panel controls from Dt, so the date boxes below must be
                // reformatted after this call; formatting them earlier would be overwritten.
                SystemPanel1.Retrieve();

                //格式化日期型
                JudgeFunction f1 = new JudgeFunction();
                BaseTextBox1.Text = f1.FormatDate(BaseTextBox1.Text.ToString()).ToString();
                BaseTextBox2.Text = f1.FormatDate(BaseTextBox2.Text.ToString()).ToString();
                // Reads row 0 of the result, so this throws when the member has no matching
                // company row and the join returns nothing.
                BaseLabel1.Text = dv1[0]["CompanyName"].ToString();
            }
        }

        protected void EzBaseDataGrid1_PageNavigate(object sender, EventArgs e)
        {
            // Paging reapplies the search box so the company-name filter survives a page change.
            // Single quotes are doubled, so a search for O'Neil becomes like '%O''Neil%' inside
            // the literal.
            string strWhere = TextBox1.Text.Trim();
            if (strWhere != "")
                GridDataBind(FindCondition + " and HR_CompanyInfor.CompanyName like '%" + strWhere.Replace("'", "''") + "%'");
            else
                GridDataBind(FindCondition);
        }

        /// <summary>
        /// Runs after DataBind and edits each rendered row through its template controls, found by
        /// ID. Label2 holds the member-type code, Label7 the link path, Label3 the UserId and
        /// Label1 the state code. If a control ID is missing, the cast gives null and the next use
        /// of it throws.
        /// </summary>
        private void FormatData()
        {
            int i = 0;
            JudgeFunction f1 = new JudgeFunction();

            for (i = 0; i < EzBaseDataGrid1.Items.Count; i++)
            {
                HyperLink hl = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");

                Label lb = (Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
                Label lb3 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label7");

                Label lb4 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
                lb4.Text = f1.FormatDate(lb4.Text).ToString();

                Label lb5 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label5");
                lb5.Text = f1.FormatDate(lb5.Text).ToString();

                HyperLink hl2 = (HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
                Label lb6 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
                // The edit link carries the row's UserId taken from Label3.
                hl2.NavigateUrl = "Modify_CompanyIntro.aspx?UserId=" + lb6.Text.ToString();
                

                // Member type 1 appends "[普通]", 2 appends HighMember in brackets, and 3 appends
                // HighMember plus "申请中". Any other code leaves the text unchanged. For example,
                // "Acme" with type 2 becomes "Acme[" + HighMember + "]".
                if (lb.Text == "1")
                {
                    hl.Text = hl.Text + "[普通]";
                }
                if (lb.Text == "2")
                {
                    hl.Text = hl.Text + "[" + HighMember + "]";
                }
                if (lb.Text == "3")
                {
                    hl.Text = hl.Text + "[" + HighMember + "申请中]";
                }


                if (TwoConfirm == "1")
                {
                    hl.NavigateUrl = "http://" + lb3.Text.ToString() + TwoBack; 
                }
                else
                {
                    hl.NavigateUrl = "~/" + lb3.Text.ToString() + HRhtml; 
                }
                Label lb1 = (Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
                // These checks are separate ifs, not else-ifs. That works because no replacement
                // text equals a later code. The mapping is 1 under review, 2 rejected, 3 approved
                // and 4 recommended.
                if (lb1.Text == "1")
                {
                    lb1.Text = "审核中";
                }
                if (lb1.Text == "2")
                {
                    lb1.Text = "未通过审核";
                }
                if (lb1.Text == "3")
                {
                    lb1.Text = "通过审核";
                }
                if (lb1.Text == "4")
                {
                    lb1.Text = "推荐";
                }

            }
        }


        /// <summary>
        /// 通过自定义方法实现矩阵数据控件的数据绑定
        /// </summary>
        /// <param name="condition">where子句的内容</param>
        /// <returns>无返回值</returns>
        private void GridDataBind(string condition)
        {
            DataView dv = new DataView();
            string sql = "";
          
            // condition must start with "where" and include the UserId join, since the FROM lists
            // both tables with no join of its own. For example, "where
            // HR_CompanyInfor.UserId=HR_CompanyUser.UserId and HR_CompanyUser.State=3" gives the
            // approved members, newest UserId first.
            sql = "select HR_CompanyUser.*, (select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_CompanyUser.UserId) as CompanyName from HR_CompanyInfor,HR_CompanyUser " + condition + " order by HR_CompanyInfor.userId desc";
            dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_CompanyNewsInfor");

            // Bound before the view is disposed. FormatData comes last because it edits the grid
            // items that DataBind created.
            EzBaseDataGrid1.DataSource = dv;
            EzBaseDataGrid1.DataBind();
			//释放资源
            if (dv != null)
				dv.Dispose();  
            
            //格式化数据
            FormatData();
        }

        protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            SystemPanel1.Visible = false;
        }

        protected void MoreCheckEvent(object sender, System.EventArgs e)
        {
            int counter = 0;
            string sql = "";
            
            // Everything from here to CommitTransaction is one transaction, so all checked rows
            // change together or none do. Any exception rolls everything back, writes the
            // exception to the response and skips the rebind.
            DataSqlHelper.Instance.BeginTransaction();      //开始事务
            try
            {
                for (counter = 0; counter < EzBaseDataGrid1.Items.Count; counter++)
                {
                    CheckBox cb = (CheckBox)EzBaseDataGrid1.Items[counter].FindControl("CheckBox1");

                    if (cb.Checked)
                    {
                        Label lb = (Label)EzBaseDataGrid1.Items[counter].FindControl("Label3");
                        // Label3 is parsed to int and back to text, so only digits reach the SQL.
                        // A non-numeric value throws, which triggers the rollback.
                        sql = "update HR_CompanyUser set State=3 where UserId=" + int.Parse(lb.Text.ToString()).ToString();  
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();    //提交事务，更新数据
                // Rebinding after the commit shows the new states with the current FindCondition.
                GridDataBind(FindCondition);
            }
            catch (Exception exp)
            {
                DataSqlHelper.Instance.RollBackTransaction();    //回滚事务，更新数据
                Response.Write(exp);
            }
        }


        protected void MoreDeleteEvent(object sender, System.EventArgs e)
        {
            int counter = 0;
            string sql = "";

            // Same transaction pattern as MoreCheckEvent, but each checked member triggers a chain
            // of deletes that must all succeed together.
            DataSqlHelper.Instance.BeginTransaction();      //开始事务
            try
            {
                for (counter = 0; counter < EzBaseDataGrid1.Items.Count; counter++)
                {
                    CheckBox cb = (CheckBox)EzBaseDataGrid1.Items[counter].FindControl("CheckBox1");

                    if (cb.Checked)
                    {
                        Label lb = (Label)EzBaseDataGrid1.Items[counter].FindControl("Label3");
                        // Normalised once and reused by every delete statement for this member.
                        string sUserId = int.Parse(lb.Text.ToString()).ToString();

                        //删除会员信息
                        sql = "Delete from  HR_CompanyUser  where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除资料
                        sql = "delete HR_CompanyInfor where UserId=" + sUserId; 
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除产品
                        sql = "delete HR_WareInfor where UserId=" + sUserId; 
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //产品类别
                        sql = "delete HR_WareMyClass where UserId=" + sUserId; 
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除资讯
                        sql = "delete HR_NewsInfor where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除招聘
                        sql = "delete HR_JobInfor where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除企业留言与回复
                        sql = "delete HR_Message where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        // Removes messages addressed to the member as well as those it wrote.
                        sql = "delete HR_Message where ForUserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);


                        //删除证件
                        sql = "delete HR_CompanyProof where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除形像图片
                        sql = "delete HR_CompanyImages where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        //删除荣誉
                        sql = "delete HR_CompanyHonors where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);


                        //删除友情链接
                        sql = "delete HR_Friend where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

                        sql = "delete HR_FriendUrl where UserId=" + sUserId;
                        DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
                    }
                }
                DataSqlHelper.Instance.CommitTransaction();    //提交事务，更新数据
                GridDataBind(FindCondition);
            }
            catch (Exception exp)
            {
                DataSqlHelper.Instance.RollBackTransaction();    //回滚事务，更新数据
                Response.Write(exp);
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included. If Session["SysUserId"] is missing,
            // ToString on null throws. Response.Redirect with one argument ends the request, so
            // the code below never runs for a denied user.
            if (CheckRights(this.Session["SysUserId"].ToString(), this.Request.Url.ToString()) == 0)
            {
                Response.Redirect("/Error/Error.aspx?ErrorId=1");
            }

            if (!this.Page.IsPostBack)
            {
                #region 数据初始化
                // Base clause that joins the two tables. Every query-string filter below appends
                // an " and ..." term to it.
                FindCondition = "where HR_CompanyInfor.UserId=HR_CompanyUser.UserId";
                if (Request.QueryString.Count == 0)
                {
                    FindCondition = "where HR_CompanyInfor.UserId=HR_CompanyUser.UserId";
                }
                else
                {
                    // Each value goes through int.Parse, so only a number reaches the clause and a
                    // non-numeric value throws. For example, ?State=2&MemberType=1 gives "where
                    // ... and HR_CompanyUser.State=2 and HR_CompanyUser.MemberType=1".
                    if (this.ContactKey(Request.QueryString.AllKeys, "State"))
                    {
                        FindCondition = FindCondition +
                            " and HR_CompanyUser.State=" +
                            int.Parse(Request.QueryString["State"].ToString()).ToString();
                    }
                   
                    if (this.ContactKey(Request.QueryString.AllKeys, "MemberType"))
                    {
                        FindCondition = FindCondition +
                            " and HR_CompanyUser.MemberType=" +
                            int.Parse(Request.QueryString["MemberType"].ToString()).ToString();
                    }

                    // Keeps members whose end date is 1 to Day days ahead. With Day=30, an end
                    // date 10 days away matches, while today or any past date does not.
                    if (this.ContactKey(Request.QueryString.AllKeys, "Day"))
                    {
                        FindCondition = FindCondition +
                            " and datediff(day,getdate(),HR_CompanyUser.enddate)<=" +
                            int.Parse(Request.QueryString["Day"].ToString()).ToString() + 
                            " and datediff(day,getdate(),HR_CompanyUser.enddate)>0";
                    }

                    // Keeps members whose end date is at or before the current server time,
                    // written as a string literal. The clause depends only on the key being
                    // present.
                    if (this.ContactKey(Request.QueryString.AllKeys, "Old"))
                    {

                        int Day = int.Parse(Request.QueryString["Old"].ToString());

                        FindCondition = FindCondition + " and HR_CompanyUser.enddate<='" + DateTime.Now.ToString() + "'";
                    }

                }

                // Binds and hides the edit panel on first load, then registers UserId as the
                // panel's key column for later updates.
                GridDataBind(FindCondition);
                SystemPanel1.Visible = false;
                //1.2 关键字
                SystemPanel1.CreatePrimaryKeys(new String[] { "UserId" });
                #endregion
            }
        }

        protected void SaveButton1_Click(object sender, System.EventArgs e)
        {
            // Builds new and old rows from the panel, passes both to UpdateDataNoCheck, and then
            // rebinds so the grid shows the edit.
            DataRow drNew = WebDataService.CreateNewDr(SystemPanel1);
            DataRow drOld = WebDataService.CreateOldDr(SystemPanel1);
            SystemPanel1.UpdateDataNoCheck(drNew, drOld);
            GridDataBind(FindCondition);
        }

        protected void SaveButton2_Click(object sender, EventArgs e)
        {
           // BaseLabel4 must hold a numeric UserId; int.Parse throws if it is empty. The new
           // password is the first 8 of the 32 hex digits of a GUID in "N" format, for example
           // "3f2a9c1b".
           int cid= int.Parse(BaseLabel4.Text);
           string NewPwd = Guid.NewGuid().ToString("N").Substring(0, 8);//随机的新密码
           // Only the MD5 hash of the password with a fixed suffix appended is stored. The plain
           // value exists only in NewPwd and in the message below.
           string StrPwd = this.HashCryptString(NewPwd + "{PASSWORD_SALT}", "MD5");
           string StrPwdSql = "update HR_CompanyUser set Password='" + StrPwd + "' where UserId="+cid.ToString();
            DataSqlHelper.Instance.BeginTransaction();      //开始事务
            try
            {
                DataSqlHelper.Instance.ExecuteNonQueryUseTrans(StrPwdSql);
            DataSqlHelper.Instance.CommitTransaction();    //提交事务，更新数据
            }
            catch (Exception exp)
            {
                DataSqlHelper.Instance.RollBackTransaction();    //回滚事务，更新数据
                Response.Write(exp);
            }
            // Shows the generated plain password so the admin can pass it on.
            RegisterMessageBox("修改成功，密码已重置为" + NewPwd);
        }

        protected void SaveButton3_Click(object sender, EventArgs e)
        {

             string strWhere = TextBox1.Text.Trim();
             // An empty search box leaves the grid as it is. The filtered clause stays local and
             // is not written back to FindCondition, so PageNavigate reads TextBox1 again to keep
             // the filter while paging.
             if(strWhere!="")
             {
           string  FindCondition1 = FindCondition + " and HR_CompanyInfor.CompanyName like '%" + strWhere.Replace("'", "''") + "%'";

            GridDataBind(FindCondition1);
             }
            
       
        }

        #region Web 窗体设计器生成的代码
        #endregion
    }
}
