/*
 * Member form for adding or editing a job posting, with two linked category lists. On the first
 * request, Page_Load binds the top-level category list. It then either loads the posting named by
 * the JobID query key (edit) or checks the member's posting right (add). On postbacks it rebuilds
 * the second-level list from the posted top-level choice. SaveButton1_Click writes the panel's
 * fields back: it updates the existing row in edit mode, or inserts a new row with a fresh JobID,
 * the session user, a state and an end date. Both edit paths match the row against
 * Session["FrontUserId"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Web.Service;
using PelviLin.PririVik_Base;


namespace PelviLin.Member
{
	/// <summary>
	/// Add_Job 的摘要说明。
	/// </summary>
	public class Add_Job :MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;
		protected JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;



		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面		
			
			Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));		
			// The client-side SaveCheck result decides whether the save postback happens; a false
			// return cancels it.
			this.SaveButton1.Attributes["onclick"]="javascript:return SaveCheck();";  
			RegisterCheckScript(this.SystemPanel1,"Add_Job","../Js/CheckFunction.js");
			if(!this.Page.IsPostBack)
			{
				// The panel is given its key column before any data is retrieved into it.
				this.SystemPanel1.CreatePrimaryKeys(new string[]{"JobID"});
				//大类绑定
				OneClassBind(this.BaseListBox1);

				DataView dv2=new DataView();

				if(this.ContactKey(Request.QueryString.AllKeys,"JobID"))   //修改
				{

					int tempId=int.Parse(Request.QueryString["JobID"].ToString());
					// The UserId filter limits loading to postings owned by the logged-in member;
					// for another member's JobID the view is empty, and saving is disabled below.
					dv2=DataSqlHelper.Instance.ExecuteDataView("select * from HR_JobInfor where JobID="+tempId.ToString()+" and UserId="+this.Session["FrontUserId"].ToString());
					if(dv2.Count==0)
					{
						this.SaveButton1.Enabled=false;
					}
					if(dv2.Count>0)
					{
						// Retrieve copies the loaded row into the panel's bound controls.
						this.SystemPanel1.Dt=dv2.Table;
						this.SystemPanel1.Retrieve();
						
						//显示二类
						this.TwoClassBind(BaseListBox2,int.Parse(dv2[0]["JobBigID"].ToString()));
						BaseListBox2.SelectItemFromValue(dv2[0]["JobBigID"].ToString());
						
						this.BaseListBox2.SelectedValue=dv2[0]["JobSmallID"].ToString();

						
						
					}

				}
				else   //添加
				{
					// A RightCheck result of 0 disables saving for a new posting; any other value
					// leaves the button enabled.
					int RightTemp=this.RightCheck("Job","HR_JobInfor");
                    if (RightTemp == 0)
					{
						this.SaveButton1.Enabled=false;	
					}

				}
				this.BaseListBox1.Attributes["onchange"]="javascript:return GetClass1(this);"; 
				if(dv2!=null)dv2.Dispose();

			}
			else
			{
				//显示二类
				string tempBaseListBox2Value=Request.Form["BaseListBox2"];
				// A missing posted value is treated as no selection, while a non-numeric one makes
				// int.Parse throw.
				int tempBaseListBox2Id=tempBaseListBox2Value==null?0:int.Parse(tempBaseListBox2Value);
				// Rebinding on every postback makes the second-level options match the top-level
				// choice posted with the form, so the posted second-level value can then be
				// reselected. BaseListBox1 must have a selected item, or this line throws.
				this.TwoClassBind(this.BaseListBox2,int.Parse(this.BaseListBox1.SelectedItem.Value.Trim()));
				if(tempBaseListBox2Value!=null) BaseListBox2.SelectItemFromValue(tempBaseListBox2Id.ToString());


			}


		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion


		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
		
			// A true result from PromiteSql stops the save with a message before any row is built.
			if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(this.SystemPanel1))
			{
				this.RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
				return ;
			}

			
			// Built from the panel before branching, but only the add branch uses it.
			DataRow dm=WebDataService.CreateNewDr(this.SystemPanel1);
			if(this.ContactKey(Request.QueryString.AllKeys,"JobID"))   //修改
			{
				int editJobId=int.Parse(Request.QueryString["JobID"].ToString());
				// Ownership is checked again on save, so a JobID belonging to another member
				// returns without writing or showing anything.
				DataView dvOwner=DataSqlHelper.Instance.ExecuteDataView("select JobID from HR_JobInfor where JobID="+editJobId.ToString()+" and UserId="+this.Session["FrontUserId"].ToString());
				int ownerCount=dvOwner.Count;
				dvOwner.Dispose();
				if(ownerCount==0) return;
				// dm1 carries the edited values and dm2 the values as first retrieved;
				// UpdateDataNoCheck receives both.
				DataRow dm1=WebDataService.CreateNewDr(this.SystemPanel1) ;
				DataRow dm2=WebDataService.CreateOldDr(this.SystemPanel1);
				dm1["JobBigID"]=this.BaseListBox1.SelectedItem.Value;
				//修改二类id
				dm1["JobSmallID"]=this.BaseListBox2.SelectedItem.Value;
				// The checked button sets the end date to today plus 10, 20, 30, 90 or 180 days,
				// e.g. button 3 on the 1st of a 31-day month gives the 31st. If none of the five
				// is checked, EndDate keeps the value the panel supplied.
				if(this.BaseRadioButton1.Checked) dm1["EndDate"]=System.DateTime.Today.AddDays(10);
				if(this.BaseRadioButton2.Checked) dm1["EndDate"]=System.DateTime.Today.AddDays(20);
				if(this.BaseRadioButton3.Checked) dm1["EndDate"]=System.DateTime.Today.AddDays(30);
				if(this.BaseRadioButton4.Checked) dm1["EndDate"]=System.DateTime.Today.AddDays(90);
				if(this.BaseRadioButton5.Checked) dm1["EndDate"]=System.DateTime.Today.AddDays(180);
				
				

				this.SystemPanel1.UpdateDataNoCheck(dm1,dm2);	
				this.ClientScript.RegisterStartupScript(this.GetType(), "", " <script>alert('修改成功');window.close();window.opener=null; </script>" );
			}
			else//添加新记录
			{
		
				// The new key is the current maximum JobID plus one, e.g. a maximum of 41 gives
				// 42.
				int tempId=DataSqlHelper.Instance.GetMaxNo("JobID",this.SystemPanel1.TableName)+1;
				dm["JobID"]=tempId;
				dm["UserId"]=this.Session["FrontUserId"].ToString() ;
				if(this.BaseRadioButton1.Checked) dm["EndDate"]=System.DateTime.Today.AddDays(10);
				if(this.BaseRadioButton2.Checked) dm["EndDate"]=System.DateTime.Today.AddDays(20);
				if(this.BaseRadioButton3.Checked) dm["EndDate"]=System.DateTime.Today.AddDays(30);
				if(this.BaseRadioButton4.Checked) dm["EndDate"]=System.DateTime.Today.AddDays(90);
				if(this.BaseRadioButton5.Checked) dm["EndDate"]=System.DateTime.Today.AddDays(180);

				dm["JobBigID"]=this.BaseListBox1.SelectedItem.Value;
				//增加二类id
				dm["JobSmallID"]=this.BaseListBox2.SelectedItem.Value;

                DataView dv = DataSqlHelper.Instance.ExecuteDataView("select WareConfirm from HR_OperateInfor", "HR_OperateInfor");

                // WareConfirm "1" stores State 3; any other value, or no operate-info row, stores
                // State 1.
                if (dv.Count > 0)
                {
                    if (dv[0][0].ToString() == "1") dm["State"] = 3;
                    else dm["State"] = 1;
                }
                else dm["State"] = 1;
				// After the insert, the member's AccountCent is raised by the AddJob value from
				// HR_AddCents, with a null balance or value counted as 0.
				this.SystemPanel1.SaveDataUseMaxNo(dm,"JobID");
                //修改广告积分
                DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(AddJob,0) from HR_AddCents) where UserId=" + this.Session["FrontUserId"].ToString());
				
				// Shows the confirmation and redirects, so no further page code runs for this
				// request.
				PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS("已经提交成功！","SaveJob",this.Response);
				
			}			
							
		}



       #region GridDataBind
        /// <summary>
        /// 一类
        /// </summary>
        /// <param name="baselistbox"></param>
        private void OneClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox)
        {
            // Top-level categories are the rows with ParentID 0, bound with Name as text and
            // WareClassId as value.
            baselistbox.Items.Clear();
            string sql = "select * from HR_WareClass  where ParentID=0 order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.BindList(dv, "Name", "WareClassId");
            if (dv != null) dv.Dispose();

        }

        /// <summary>
        /// 二类
        /// </summary>
        /// <param name="baselistbox"></param>

        private void TwoClassBind(JalneMex.Web.UI.WebControls.EzListBox.BaseListBox baselistbox, int upId)
        {

            // Lists the children of upId; the list is cleared and refilled, so an upId with no
            // children leaves it empty.
            string sql = "select * from HR_WareClass  where ParentID=" + upId.ToString() + "order by WareClassId ";
            DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareClass");
            baselistbox.Items.Clear();
            baselistbox.BindList(dv, "Name", "WareClassId");

            if (dv != null) dv.Dispose();



        }
        #endregion





	}
}
