/*
 * Lists the messages whose ForUserId is the signed-in member, with filters by reply state and age,
 * and with bulk delete. Page_Load counts those messages for Label6, checks the "Message"
 * permission and binds the grid with FindCondition. Button1_Click adds filters to FindCondition
 * and keeps the result in ViewState so EzBaseDataGrid1_PageNavigate pages within the same filter.
 * GridDataBind always calls FormatData, which sets each row's reply link and receiver link.
 * MoreDeleteEvent deletes the checked rows inside one transaction and rebinds with the base
 * condition.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using Microsoft.Web.UI.WebControls;
using PelviLin.PririVik_Base;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace PelviLin.Member
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class Message_MySend : PelviLin.PririVik_Base.MemberPage
	{
		protected Quatalin.SystemManage.Controls.MyButton MyButton3;
		protected System.Web.UI.WebControls.Label Label6;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The count query runs on every request, postbacks included, but Label6 is only set on
			// first load.
			string sql="select  count(*) as count1 from HR_Message where ForUserId=" + Session["FrontUserId"].ToString();
			System.Data.DataView dv1=new DataView();
			dv1=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_Message");
			System.Data.DataView dv2=new DataView();
			if(!Page.IsPostBack)
			{
				// A permission result of 0 sends the member to Apply_Trust.aspx before any data is
				// shown.
				if(CheckPopedom("Message")==0)
				{
					Response.Redirect("Apply_Trust.aspx");
					return;
				}
				
				this.Label6.Text=dv1[0]["count1"].ToString();
				FindCondition=" where HR_Message.ForUserId=" + Session["FrontUserId"].ToString();
				GridDataBind(FindCondition);
			}
			if(dv1!=null)
			{
				dv1.Dispose();
			}
			
			if(dv2!=null)
			{
				dv2.Dispose();
			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string wheresql="";
			int days=0;
			// If TryParse fails, days stays 0 and the filter keeps only messages created today.
			int.TryParse(this.BaseDropDownList1.SelectedValue.Trim(),out days);
			// A reply value of "0" means any reply state, so only the age limit applies. With days
			// = 7, the date test keeps messages with datediff from 0 to 7, which excludes
			// future-dated rows.
			if(this.BaseDropDownList2.SelectedValue.Trim()!="0")
			{
				wheresql=FindCondition + " and IsReply='" + this.BaseDropDownList2.SelectedValue.Trim().Replace("'","''") + "' and datediff(day,CreateDate,getdate())<=" + days.ToString()  + " and datediff(day,CreateDate,getdate())>=0";
			}
			else
			{
				wheresql=FindCondition + " and datediff(day,CreateDate,getdate())<=" + days.ToString() + " and datediff(day,CreateDate,getdate())>=0";
				
			}
			// Saving the clause lets paging reuse this filter instead of falling back to the
			// unfiltered list.
			ViewState["MessageFilter"]=wheresql;
			GridDataBind(wheresql);
		}

		/// <summary>
		/// Paging rebinds with the reply or age filter last applied, or the base condition.
		/// </summary>
		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(ViewState["MessageFilter"]==null?FindCondition:ViewState["MessageFilter"].ToString());
		}
		private void FormatData(DataView dv)
		{
			int i=0;
			JudgeFunction jf=new JudgeFunction();
		
			for(i=0;i<this.EzBaseDataGrid1.Items.Count;i++)
			{
				Label lblMyId=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");		
				Label lblDate=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label7");
				// The raw date text from the template is rewritten in place through
				// JudgeFunction.FormatDate.
				lblDate.Text=jf.FormatDate(lblDate.Text).ToString();
				HyperLink HyperLink8=(HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink7");
				// The reply link carries the row's MessageID from Label5.
				HyperLink8.NavigateUrl="Message_Reply.aspx?MessageID=" + lblMyId.Text.ToString();
				Label lblComId=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
				// One query per grid row to find the receiver's user name for the storefront link;
				// a receiver who no longer exists gets no link.
				DataView dv1=DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyUser where UserId=" + lblComId.Text.ToString(),"HR_CompanyUser");
				HyperLink hplname=(HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink8");
				if(dv1.Count==0)
				{
					continue;
				}
				if(TwoConfirm=="1")
				{
					hplname.NavigateUrl="http://" + dv1[0]["UserName"].ToString() + TwoBack;
				}
				else
				{
					hplname.NavigateUrl="~/" + dv1[0]["UserName"].ToString() + HRhtml;
				}
			}
			
			if(dv!=null)
			{
				dv.Dispose();
			}
          
		}
		/// <summary>
		/// The condition must start with " where" because it is appended straight after the table
		/// name, as FindCondition and the filtered clauses do.
		/// </summary>
		private void GridDataBind(string condition)
		{
			string sql="select * from  HR_Message " + condition + " order by HR_Message.CreateDate desc";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_Message");
			this.EzBaseDataGrid1.DataSource=dv;
			this.EzBaseDataGrid1.DataBind();
			this.FormatData(dv);
		}
		protected void MoreDeleteEvent(object sender, System.EventArgs e)
		{
			int i=0;
			string cmdText="";
			// The deletes share one transaction. Any exception rolls back every delete already run
			// for this click and writes the exception to the response.
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				for(i=0;i<this.EzBaseDataGrid1.Items.Count;i++)
				{
					CheckBox chkID=(CheckBox)this.EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
					if(chkID.Checked)
					{
						Label lblID=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");		
						cmdText="Delete from  HR_Message  where MessageID=" + lblID.Text.ToString();
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(cmdText);
					}
				}
				
				DataSqlHelper.Instance.CommitTransaction();
				// After commit, the grid rebinds with the base condition, so the visible list
				// drops any filter; the ViewState filter stays for later paging.
				GridDataBind(FindCondition);
			}
			catch(Exception ex)
			{
				DataSqlHelper.Instance.RollBackTransaction();
				Response.Write(ex);
			}
		}
	}
}
