/*
 * Lists the signed-in member's HR_Friend rows in a paged grid filtered by friend class, and lets
 * the member open a message window for a friend, delete one row, or move or delete all checked
 * rows. On the first request Page_Load checks the MyCircle right, fills the per-class counts and
 * stores the filter in FindCondition. Every grid event and bulk action then rebinds through
 * GridDataBind(FindCondition), which binds the rows and then calls FormatData to point each row's
 * link at the friend's company page. Each delete and update also matches UserId against the
 * session's FrontUserId, so only the member's own rows change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web;
using JalneMex.Data;
using Quatalin.SystemManage.SqlHelper;


namespace PelviLin.Member
{
	/// <summary>
	/// Summary description for Manage_MyFriend.
	/// </summary>
	public class Manage_MyFriend : PelviLin.PririVik_Base.MemberPage
	{
		/// <summary>
		/// Its selected value is parsed as an integer and becomes the new FriendClass in
		/// FriendClassMove.
		/// </summary>
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.Label Label6;
		protected Quatalin.SystemManage.Controls.MyButton MyButton2;
		protected Quatalin.SystemManage.Controls.MyButton MyButton3;
		/// <summary>
		/// Cells[1] of the clicked row must hold an integer friend id, or int.Parse throws before
		/// either command runs. MessageR writes a script that opens Add_Friend.aspx for that id in
		/// a new window, and DeleteR removes the row matching both the friend id and the current
		/// user. The grid is rebound for any command name, including names neither branch handles.
		/// </summary>
		protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int memberId = int.Parse(e.Item.Cells[1].Text);
			string sql="";
			if(e.CommandName=="MessageR")
			{
				Response.Write(" <script language='javascript'>window.open('Add_Friend.aspx?FriendID="+memberId.ToString()+"') </script>");
			}
			if(e.CommandName=="DeleteR")
			{
				sql = "Delete from  HR_Friend  where FriendID="+memberId.ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}

			this.GridDataBind(FindCondition);
		}


		/// <summary>
		/// Paging rebinds with the same FindCondition, so the class filter chosen on the first
		/// request stays in force.
		/// </summary>
		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(FindCondition);
		}

		private void FormatData(DataView dv)
		{
			int i=0;
			JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
			for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
			{
				System.Web.UI.WebControls.Label lb1=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
				System.Web.UI.WebControls.Label lb2=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
				System.Web.UI.WebControls.HyperLink hl=(System.Web.UI.WebControls.HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
				if(lb2.Text.ToString()!="")
				{
					string sql="select * from HR_CompanyUser,HR_CompanyInfor  where HR_CompanyUser.UserId=HR_CompanyInfor.UserId and HR_CompanyUser.UserId="+lb2.Text.ToString();
					dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_CompanyUser");
					if(dv.Count>0)
					{
						if(TwoConfirm=="1")
						{
							hl.NavigateUrl = "http://"+dv[0]["UserName"].ToString()+this.TwoBack;
						}
						else
						{
							hl.NavigateUrl = "~/"+dv[0]["UserName"].ToString()+this.HRhtml;
						}
					}
					if(dv!=null)
					{
						dv.Dispose();
					}
				}
			}

		}
		/// <summary>
		/// Moves every checked row to the class chosen in BaseDropDownList1 inside one transaction,
		/// reading the friend id from Label5. Any exception, such as a non-numeric label or
		/// dropdown value, rolls back the updates already run and writes the exception to the
		/// response. In that case the grid is not rebound, because the rebind only follows a
		/// successful commit.
		/// </summary>
		protected void FriendClassMove(object sender, System.EventArgs e)
		{
			int n = 0;
			string sql="";
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
			for (n = 0; n < this.EzBaseDataGrid1.Items.Count; n++)
			{
				System.Web.UI.WebControls.CheckBox cb=(System.Web.UI.WebControls.CheckBox)this.EzBaseDataGrid1.Items[n].FindControl("CheckBox1");
				if(cb.Checked==true)
				{
					System.Web.UI.WebControls.Label lb=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[n].FindControl("Label5");
					sql = "update HR_Friend set FriendClass="+int.Parse(BaseDropDownList1.SelectedValue.Trim()).ToString()+ " where FriendID="+int.Parse(lb.Text.ToString()).ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
					DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
				}
			}	
			DataSqlHelper.Instance.CommitTransaction();
			GridDataBind(FindCondition);
			}
			catch(Exception oE)
			{
			DataSqlHelper.Instance.RollBackTransaction();
			Response.Write(oE);
			}
		}
		/// <summary>
		/// condition must be a complete WHERE clause with a leading space, e.g. " where UserId=5
		/// and FriendClass=1", because it is placed between the table name and ORDER BY. The newest
		/// CreateDate comes first.
		/// </summary>
		private void GridDataBind(string condition)
		{
			string sql = "select * from HR_Friend "+condition+" order by CreateDate desc";
			DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_Friend");
			this.EzBaseDataGrid1.DataSource=dv;
			this.EzBaseDataGrid1.DataBind();
			FormatData(dv);
		}

		protected void MoreDeleteEvent(object sender, System.EventArgs e)
		{
			int n = 0;
			string sql="";
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
			for (n = 0; n < this.EzBaseDataGrid1.Items.Count; n++)
			{
				System.Web.UI.WebControls.CheckBox cb=(System.Web.UI.WebControls.CheckBox)this.EzBaseDataGrid1.Items[n].FindControl("CheckBox1");
				if(cb.Checked==true)
				{
					System.Web.UI.WebControls.Label lb=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[n].FindControl("Label5");
  
					sql = "Delete from  HR_Friend  where FriendID="+int.Parse(lb.Text.ToString()).ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
					DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
				}
			}
			DataSqlHelper.Instance.CommitTransaction();
			this.GridDataBind(FindCondition);
			}
			catch(Exception oE)
			{
			DataSqlHelper.Instance.RollBackTransaction();
			Response.Write(oE);
			}
		}
		/// <summary>
		/// On the first request a MyCircle right of 0 redirects to Apply_Trust.aspx. Otherwise the
		/// four class links show counts for classes 1, 2, 3 and 0, Label6 shows the total, and
		/// FindCondition comes from the FriendClass query value, with class 1 as the default. On
		/// postbacks the method only re-registers the Change startup script, so the filter stored
		/// on the first request is left as it is.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string state;
			string sql = "select  count(*) as count1 from HR_Friend where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=1";
			DataView dv = new DataView();
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_Friend");
			DataView dv2 = new DataView();
			
			if(!this.Page.IsPostBack)
			{
				if(this.CheckPopedom("MyCircle")==0)
				{
					Response.Redirect("Apply_Trust.aspx");
					return ;
				}
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Friend where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=1 ","HR_Friend");
				this.HyperLink2.Text="商界好友("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Friend where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=2 ","HR_Friend");
				this.HyperLink3.Text="我的供应商("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Friend where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=3 ","HR_Friend");
				this.HyperLink4.Text="我的采购商("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Friend where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=0 ","HR_Friend");
				this.HyperLink5.Text="其他("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_Friend where UserId="+Session["FrontUserId"].ToString(),"HR_Friend");
				this.Label6.Text=dv2[0]["count2"].ToString();
				this.HyperLink2.NavigateUrl="Manage_MyFriend.aspx?FriendClass=1";
				this.HyperLink3.NavigateUrl="Manage_MyFriend.aspx?FriendClass=2";
				this.HyperLink4.NavigateUrl="Manage_MyFriend.aspx?FriendClass=3";
				this.HyperLink5.NavigateUrl="Manage_MyFriend.aspx?FriendClass=0";
				if(this.ContactKey(Request.QueryString.AllKeys,"FriendClass"))
				{
					// int.Parse throws on a non-numeric FriendClass before FindCondition is set.
					FindCondition=" where UserId="+Session["FrontUserId"].ToString()+" and FriendClass="+int.Parse(Request.QueryString["FriendClass"].ToString());
					state=Request.QueryString["FriendClass"].ToString();
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('"+state+"');</script>");
				}
				else
				{
					FindCondition=" where UserId="+Session["FrontUserId"].ToString()+" and FriendClass=1";
				}
				this.GridDataBind(FindCondition);
			}
			else
			{
				if(this.ContactKey(Request.QueryString.AllKeys,"FriendClass"))
				{
					// On postback the value is parsed before it reaches the script, so
					// ?FriendClass=02 produces Change('2').
					state=int.Parse(Request.QueryString["FriendClass"].ToString()).ToString();
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('"+state+"');</script>");
				}
				else
				{
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('1');</script>");
				}
			}
			if (dv!=null)
			{
				dv.Dispose();
			}
			if (dv2!=null)
			{
				dv2.Dispose();
			}
		}
	}
}
