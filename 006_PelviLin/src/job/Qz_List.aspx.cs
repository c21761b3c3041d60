/*
 * Lists job-seekers. On first load it sets the header search list to the job-seeking choice and
 * limits the rows to HR_PersonUser records with State 3 or 4. When a KeyWord query value is
 * present, it also limits them to rows whose ForPost contains that value, and the resulting WHERE
 * text is kept in FindCondition. GridDataBind runs the query, binds the grid and then rewrites
 * each row's link and date. The grid's PreRender repeats that binding with the saved condition.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Service;
using JalneMex.Data;
using JalneMex.BaseCom;

namespace PelviLin.job
{
	public class Qz_List : PelviLin.PririVik_Base.FrontPage
	{
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid2;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected PelviLin.Include.Header Header1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;

		/// <summary>
		/// 关键词_属性
		/// </summary>
		public string KeyWord
		{
			// Returns an empty string when the value has not been set in ViewState.
			get {return ViewState["KeyWord"]==null?"":ViewState["KeyWord"].ToString();}
			set {ViewState["KeyWord"]=value;}
		}
		#region 页面加载事件(Page_Load)
		//页面加载事件
		protected void Page_Load(object sender, System.EventArgs e)
		{
#region  js相关必备函数
   // The startup script is registered on every request, postbacks included.
   ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change(Job);</script>");
#endregion			
			if (!IsPostBack)
			{
			    DropDownList d=(DropDownList)Header1.FindControl("DropDownList1");
			    d.SelectedValue="LookForJob";
			    this.FindCondition =" where State in(3,4)";
				if(this.ContactKey(Request.QueryString.AllKeys,"KeyWord"))
				{
					this.KeyWord=Request.QueryString["KeyWord"].ToString();
					// With KeyWord "sales", the condition becomes " where State in(3,4) and
					// HR_PersonUser.ForPost like '%sales%'".
					this.FindCondition =this.FindCondition+" and HR_PersonUser.ForPost like '%"+KeyWord.Replace("'","''")+"%'";
				}
				GridDataBind(FindCondition);
			}
		}
		#endregion
		#region 自定义数据绑定函数(GridDataBind)
		//自定义数据绑定函数
		private void GridDataBind(string condition)
		{
			string sql = "select * from HR_PersonUser "+condition+" order by PersonId desc";
			DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_PersonUser");
			EzBaseDataGrid2.DataSource = dv;
			EzBaseDataGrid2.DataBind();
			if(dv!=null)
			{
				dv.Dispose();
			}
			// FormatData must run after DataBind, because it walks the grid items that the binding
			// creates.
			this.FormatData();
		}
		#endregion
		private void FormatData()
		{
		    int n=0;
			JudgeFunction rev = new JudgeFunction();
		    for(n=0;n<this.EzBaseDataGrid2.Items.Count;n++)
			{
					HyperLink l=(HyperLink)this.EzBaseDataGrid2.Items[n].FindControl("HyperLink3");
					Label l2=(Label)this.EzBaseDataGrid2.Items[n].FindControl("Label1");
					// The link in each row opens Qz_View.aspx with the PersonId shown in Label1.
					l.NavigateUrl="Qz_View.aspx?PersonId="+l2.Text.Trim();
					Label l3=(Label)this.EzBaseDataGrid2.Items[n].FindControl("Label7");
					// The date text in Label7 is replaced with the result of
					// JudgeFunction.FormatDate.
					l3.Text = rev.FormatDate(l3.Text);
					
			}
		}

		protected void EzBaseDataGrid2_PreRender(object sender, System.EventArgs e)
		{
			// Rebinding here means every request, postbacks included, renders fresh rows for the
			// saved condition.
			GridDataBind(this.FindCondition);
		}

		protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		  // Visitors without a member session go to the sign-in page; signed-in members go to the
		  // member home page.
		  if(this.Session["FrontUserId"]==null)
		     Response.Redirect(this.signin);	
		   else
			 Response.Redirect("/Member/Index.aspx");
		}
	}
}
