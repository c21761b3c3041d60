/*
 * Lists the signed-in member's HR_NewsInfor entries, newest UpdateDate first. The member can
 * narrow the list to a news class and its descendants, delete entries, or set their UpdateDate to
 * now, either one at a time or for all checked rows. On the first request Page_Load shows counts
 * for the state groups, fills the class dropdown and stores a state filter in FindCondition.
 * Button1_Click adds a class IN list built by GetChildS to that filter, while the other handlers
 * rebind with FindCondition as stored. GridDataBind binds the rows, and FormatData then fills each
 * row's date, links and thumbnail.
 */
using System;
using System.Data;
using System.Collections;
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
	/// Summary description for Manage_News.
	/// </summary>
	public class Manage_News : PelviLin.PririVik_Base.MemberPage
	{
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.Label Label6;
		protected Quatalin.SystemManage.Controls.MyButton MyButton2;
		protected Quatalin.SystemManage.Controls.MyButton MyButton3;

		#region One SubClass Bind
		/// <summary>
		/// Fills the given dropdown with the classes whose ParentID is 0, newest Id first, showing
		/// Name and using Id as the item value.
		/// </summary>
		private void BindClassList(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown)
		{
			DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_NewsClass where ParentID=0 order by id desc","HR_NewsClass");
			dropDown.BindList(dv,"Name","Id");
			if (dv!=null)
			{
				dv.Dispose();
			}
		}
		#endregion
		
		#region Grid Event

		/// <summary>
		/// Unless the selected value equals the literal compared below, the selected class id and
		/// all its descendants are joined with commas and appended to FindCondition. For class 5
		/// with children 7 and 9, where 9 has child 12, GetChildS yields 5,7,9,12 and the condition
		/// ends with " and HR_NewsInfor.NewsClassId in (5,7,9,12)". The combined condition is only
		/// a local; FindCondition itself is left unchanged, so later rebinds by other handlers use
		/// the state filter alone.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string condation=this.FindCondition;
			if(BaseDropDownList1.SelectedValue.Trim()!="所有信息")
			{
				int classid = int.Parse(BaseDropDownList1.SelectedItem.Value);	
				ArrayList childList = new ArrayList();				
				GetChildS(classid.ToString(),childList);
				string krStr="";
				for (int i=0;i<childList.Count;i++)
				{
					if(i==0)
					{
						krStr=childList[i].ToString();
					}
					else
					{
						krStr=krStr+","+childList[i].ToString();
					}
				}
				condation=this.FindCondition+" and HR_NewsInfor.NewsClassId in ("+krStr+")";
			}
			this.GridDataBind(condation);
		}

		/// <summary>
		/// Cells[1] must hold the integer NewsId. DeleteR removes the entry, and RepeatR sets its
		/// UpdateDate to the database's GetDate(), which moves the entry to the top of the
		/// UpdateDate-descending grid. Both statements match only the current user's rows.
		/// </summary>
		protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int memberId = int.Parse(e.Item.Cells[1].Text);
			string sql="";
			if(e.CommandName=="DeleteR")
			{
				sql = "Delete from  HR_NewsInfor  where NewsId="+memberId.ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}
			if(e.CommandName=="RepeatR")
			{
				sql = "update HR_NewsInfor set UpdateDate=GetDate() where NewsId="+memberId.ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}
			
			this.GridDataBind(FindCondition);
		}


		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(FindCondition);
		}

		/// <summary>
		/// For each grid item, Label5's NewsId drives every link: HyperLink1 and the thumbnail go
		/// to /News/{id} plus HRhtml, and HyperLink5 goes to Add_News.aspx?NewsId={id}. Label2's
		/// text is replaced by JudgeFunction.FormatDate's result. When Label3 holds a non-blank
		/// file name, Label4 shows /UploadFiles/News/{name} at 100 by 100; otherwise it shows
		/// /images/nopic3.gif. For id 42 with a.jpg, the thumbnail shows /UploadFiles/News/a.jpg
		/// and links to /News/42 plus HRhtml.
		/// </summary>
		private void FormatData(DataView dv)
		{
			int i=0;
			JalneMex.Service.JudgeFunction jf = new JalneMex.Service.JudgeFunction();
			for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
			{
				System.Web.UI.WebControls.Label lb1=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label5");
				System.Web.UI.WebControls.Label lb3=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
				System.Web.UI.WebControls.Label lb4=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label2");
				lb4.Text=jf.FormatDate(lb4.Text).ToString();
				System.Web.UI.WebControls.HyperLink hl=(System.Web.UI.WebControls.HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
				System.Web.UI.WebControls.Label lb2=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[i].FindControl("Label4");
				hl.NavigateUrl="/News/"+lb1.Text.ToString()+this.HRhtml;
				string url="/News/"+lb1.Text.ToString()+this.HRhtml;
				if(lb3.Text.Trim()!="")
				{
					lb2.Text="<a href='"+url+"' target='_blank'><image border=0 src='/UploadFiles/News/"+lb3.Text.Trim()+"' width=100 height=100></a>";
				}
				else
				{
					lb2.Text="<a href='"+url+"' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 ></a>";
				}
				HyperLink hl1=(System.Web.UI.WebControls.HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink5");
				hl1.NavigateUrl="Add_News.aspx?NewsId="+lb1.Text.ToString();
			}
			if(dv!=null)
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// Adds parentId and all its descendant class ids to childList in depth-first order. The
		/// parent is added only when the list is empty, so recursive calls, which always pass a
		/// non-empty list, add just the children. Each child costs one extra query to test for
		/// grandchildren before the method recurses. A null childList is replaced by a new local
		/// list that the caller never receives.
		/// </summary>
		private void GetChildS(string parentId,ArrayList childList)
		{
			if (childList==null)
			{
				childList = new ArrayList();
			}		
			if (childList.Count==0)
			{
				childList.Add(parentId.ToString());
			}
			string sql="select * from HR_NewsClass where ParentID="+parentId.ToString();
			DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsClass");
			for(int i=0;i<dv.Count;i++)
			{
				childList.Add(dv[i]["Id"].ToString());
				sql="select * from HR_NewsClass where ParentID="+dv[i]["Id"].ToString();
				if (DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsClass").Count>0)
				{
					GetChildS(dv[i]["Id"].ToString(),childList);
				}
			}
		}

		/// <summary>
		/// condition must be a complete WHERE clause, e.g. " where HR_NewsInfor.UserId=5 and
		/// HR_NewsInfor.state in(3,4)", because it is placed between the table name and ORDER BY.
		/// </summary>
		private void GridDataBind(string condition)
		{
			string sql = "select * from  HR_NewsInfor "+condition+" order by HR_NewsInfor.UpdateDate desc";
			DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsInfor");
			this.EzBaseDataGrid1.DataSource=dv;
			this.EzBaseDataGrid1.DataBind();
			FormatData(dv);
		}
		#endregion

		/// <summary>
		/// Deletes every checked entry in one transaction, reading the NewsId from Label5 and
		/// limiting each delete to the current user. Any failure rolls back the deletes already run
		/// and writes the exception to the response, and the grid is then not rebound.
		/// </summary>
		protected void MoreDeleteEvent(object sender, System.EventArgs e)
		{
			int nI = 0;
			string sql="";
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
			for (nI = 0; nI < this.EzBaseDataGrid1.Items.Count; nI++)
			{
				System.Web.UI.WebControls.CheckBox cb=(System.Web.UI.WebControls.CheckBox)this.EzBaseDataGrid1.Items[nI].FindControl("CheckBox1");
				if(cb.Checked==true)
				{
					System.Web.UI.WebControls.Label lb=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[nI].FindControl("Label5");
					sql = "Delete from  HR_NewsInfor  where NewsId="+int.Parse(lb.Text.ToString()).ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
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
		/// Uses the same transaction pattern to set UpdateDate to GetDate() for each checked entry,
		/// so after the commit these entries lead the rebound grid.
		/// </summary>
		protected void MoreRepeatEvent(object sender, System.EventArgs e)
		{
			int nI = 0;
			string sql="";
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
			for (nI = 0; nI < this.EzBaseDataGrid1.Items.Count; nI++)
			{
				System.Web.UI.WebControls.CheckBox cb=(System.Web.UI.WebControls.CheckBox)this.EzBaseDataGrid1.Items[nI].FindControl("CheckBox1");
				if(cb.Checked==true)
				{
					System.Web.UI.WebControls.Label lb=(System.Web.UI.WebControls.Label)this.EzBaseDataGrid1.Items[nI].FindControl("Label5");
					
					sql = "update HR_NewsInfor set UpdateDate=GetDate() where NewsId="+int.Parse(lb.Text.ToString()).ToString()+" and UserId="+int.Parse(Session["FrontUserId"].ToString()).ToString();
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
		/// dv holds the member's total entry count, which Label6 shows on the first request.
		/// FindCondition depends on State: a non-zero value filters on that state, 0 selects
		/// entries whose enddate is at or before the server's current time, and a missing State key
		/// selects states 3 and 4. Postbacks only re-register Change with the parsed State, or '3'
		/// when the key is absent.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string state;
			string sql = "select  count(*) as count1 from HR_NewsInfor where UserId="+Session["FrontUserId"].ToString();
			DataView dv = new DataView();
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_NewsInfor");
			DataView dv2 = new DataView();

			// The client click returns the result of DeleteAllCheck(), so the page script decides
			// whether MyButton3 posts back.
			this.MyButton3.Attributes["onclick"] = "javascript:return DeleteAllCheck();";
			if(!this.Page.IsPostBack)
			{
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_NewsInfor where UserId="+Session["FrontUserId"].ToString()+" and state in(3,4) ","HR_NewsInfor");
				this.HyperLink2.Text="已发布上网("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_NewsInfor where UserId="+Session["FrontUserId"].ToString()+" and state=1 ","HR_NewsInfor");
				this.HyperLink3.Text="审核中("+dv2[0]["count2"].ToString()+")";
				dv2=DataSqlHelper.Instance.ExecuteDataView("select  count(*) as count2 from HR_NewsInfor where UserId="+Session["FrontUserId"].ToString()+" and state=2 ","HR_NewsInfor");
				this.HyperLink4.Text="审核未通过("+dv2[0]["count2"].ToString()+")";
				BindClassList(this.BaseDropDownList1);
				this.Label6.Text=dv[0]["count1"].ToString();
				// This query string has no '=', so ASP.NET treats "State in(3,4)" as a value
				// without a key, and Request.QueryString["State"] is null for this link.
				this.HyperLink2.NavigateUrl="Manage_News.aspx?State in(3,4)";
				this.HyperLink3.NavigateUrl="Manage_News.aspx?State=1";
				this.HyperLink4.NavigateUrl="Manage_News.aspx?State=2";

				if(this.ContactKey(Request.QueryString.AllKeys,"State"))
				{
					int checkStyle=int.Parse(Request.QueryString["State"].ToString());
					if(checkStyle!=0)
					{
						FindCondition=" where HR_NewsInfor.UserId="+Session["FrontUserId"].ToString()+" and state="+checkStyle.ToString();
					}
					else
					{
						// The date text follows the server's current culture and is quoted, so the
						// database must be able to parse that format for the enddate comparison.
						FindCondition="where HR_NewsInfor.UserId="+Session["FrontUserId"].ToString()+" and enddate<='"+System.DateTime.Now.ToString()+"'";
					}
					state=Request.QueryString["State"].ToString();
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('"+state+"');</script>");
				}
				else
				{
					FindCondition=" where HR_NewsInfor.UserId="+Session["FrontUserId"].ToString()+" and HR_NewsInfor.state in(3,4)";
				}
				this.GridDataBind(FindCondition);
			}
			else
			{
				if(this.ContactKey(Request.QueryString.AllKeys,"State"))
				{
					state=int.Parse(Request.QueryString["State"].ToString()).ToString();
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('"+state+"');</script>");
				}
				else
				{
					ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change('3');</script>");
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
