/*
 * Lists the signed-in member's supply wares, 16 per page, and lets the member switch each ware's
 * WebSiteShow flag and set the company's window title. GridDataBind queries the member's rows and
 * wraps them in a PagedDataSource whose page comes from the "Page" query value. It builds the
 * first, previous, next, last and go links as GET URLs back to this file, binds DataList1 and then
 * calls FormatData to set per-row buttons and images. DataList1_ItemCommand writes the flag and
 * rebinds, so the list order and button states always reflect the stored value. The member id
 * comes from Session["FrontUserId"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Service;
using PelviLin.PririVik_Base;
namespace PelviLin.Member
{
	/// <summary>
	/// Company 的摘要说明。
	/// </summary>
	public class Company_Window : PelviLin.PririVik_Base.MemberPage
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.Label LabelPageCount;
		protected System.Web.UI.WebControls.Label lblRecordCount;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkhead;
		protected System.Web.UI.WebControls.HyperLink lnklast;
		protected System.Web.UI.WebControls.HyperLink lnkGo;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;

		protected void Page_Load(object sender, System.EventArgs e)
		{

			if(!Page.IsPostBack)
			{
				GridDataBind();
			}
		}

		/// <summary>
		/// Runs after binding, because it reads the hidden labels that the template filled for each
		/// item.
		/// </summary>
		private void FormatData(DataList datalist)
		{
			int i=0;
			JudgeFunction jf=new JudgeFunction();
			for(i=0;i<datalist.Items.Count;i++)
			{
				Label logo=(Label)datalist.Items[i].FindControl("Label2");
				Label ItemPic=(Label)datalist.Items[i].FindControl("Label1");
				Label lblbuyId=(Label)datalist.Items[i].FindControl("Label3");
				Label Recommend=(Label)datalist.Items[i].FindControl("Label6");
				
				Button btnR=(Button)this.DataList1.Items[i].FindControl("Button1");
				Button btnC=(Button)this.DataList1.Items[i].FindControl("Button2");

				// A text of "0" enables only Button1 (the "Recommend" command); any other value
				// enables only Button2 (the "Change" command), so exactly one of the pair is
				// clickable per row.
				if(Recommend.Text.ToString()=="0")
				{
					btnR.Enabled=true;
					btnC.Enabled=false;
				}
				else
				{
					btnR.Enabled=false;
					btnC.Enabled=true;
				}
				
				// When Label2 has a file name, the thumbnail is that upload under
				// /UploadFiles/Ware/; otherwise a placeholder image is shown. Both are wrapped in
				// a link to the ware's detail page and scaled with DrawImage to 100 by 100.
				if(logo.Text.Trim()!="")
				{
					ItemPic.Text="<a href='/Sell/SellDetail.aspx?WareId=" + lblbuyId.Text.ToString() + "' target='_blank'><image border=0 src='/UploadFiles/Ware/" + logo.Text.Trim() + "' onload='javascript:DrawImage(this,100,100);'></a>";
				}
				
				else
				{
					ItemPic.Text="<a href='/Sell/SellDetail.aspx?WareId=" + lblbuyId.Text.ToString() + "' target='_blank'><image src='/images/nopic3.gif' onload='javascript:DrawImage(this,100,100);'></a>";
				}
			}
		}		
		/// <summary>
		/// e.Item.ItemIndex is the row's position on the current page, so it indexes
		/// DataList1.Items directly to get the WareId label.
		/// </summary>
		protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
		{
			int id=e.Item.ItemIndex;
			string sql="";
			Label lblId=(Label)DataList1.Items[id].FindControl("Label3");
			if(e.CommandName=="Recommend")
			{
				// "Recommend" sets WebSiteShow to 1 and stamps UpdateDate; "Change" clears the
				// flag and leaves UpdateDate alone.
				sql="Update HR_WareInfor set WebSiteShow=1 ,UpdateDate=GetDate() where WareId=" + lblId.Text.ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}
			if(e.CommandName=="Change")
			{
				sql="Update HR_WareInfor set WebSiteShow=0  where WareId=" + lblId.Text.ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}
			// Rebinding re-sorts by WebSiteShow, so a recommended ware moves ahead of unflagged
			// ones, and FormatData flips its buttons.
			this.GridDataBind();
		}
		private void Go_TO_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int iMaxIndex=Convert.ToInt32(this.LabelPageCount.Text);
			if(this.TextBox1.Text!="")
			{
				int s=0;
				int i=Convert.ToInt32(this.TextBox1.Text.Trim());
				if(i<=0)
					i=1;
			
				if(i<=0)   
					s=0;   
				else   
					if(i>=iMaxIndex+1)   
					s=iMaxIndex;   
				else   
					s=i-1;  



				this.ViewState["Page"]=i;
				Response.Redirect("Product.aspx?Page=" + i.ToString() + "&CompanyId=" + Session["FrontUserId"].ToString() + "");
				this.GridDataBind();
			}
		}

		/// <summary>
		/// Paging is driven by the query string, not by postback state. Each link reloads this path
		/// with the target Page and the member's id as CompanyId.
		/// </summary>
		private void GridDataBind()
		{
			int currentPage;
			string sql="";
			// The order is WebSiteShow descending, so flagged wares come first.
			sql="select * from HR_WareInfor where WareStyle='供应' and   UserId=" + Session["FrontUserId"].ToString() + " order by WebSiteShow desc";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_WareInfor");

			PagedDataSource objPage=new PagedDataSource();
			objPage.DataSource=dv;
			objPage.AllowPaging=true;
			objPage.PageSize=16;

			// With no Page value, the first page is shown. Convert.ToInt32 throws on a value that
			// is not numeric.
			if (Request.QueryString["Page"]!=null)   
			{   
				currentPage=Convert.ToInt32(Request.QueryString["Page"]);   
			}   
			else   
			{   
				currentPage=1;   
			}   
			// PagedDataSource is zero-based, so page 3 in the URL becomes CurrentPageIndex 2.
			objPage.CurrentPageIndex=currentPage-1;   
			lblCurrentPage.Text= currentPage.ToString();   

			if(!objPage.IsFirstPage)   
			{   
				lnkPrev.NavigateUrl=Request.CurrentExecutionFilePath   
					+ "?Page=" + Convert.ToString(currentPage-1) + "&CompanyId=" + Session["FrontUserId"].ToString() + "";   
			}   
			else   
			{   
				lnkPrev.Enabled=false;   
			}   

			if(!objPage.IsLastPage)   
			{   
				lnkNext.NavigateUrl=Request.CurrentExecutionFilePath   
					+ "?Page=" + Convert.ToString(currentPage+1) + "&CompanyId=" + Session["FrontUserId"].ToString() + "";;   
			}   
			else   
			{   
				lnkNext.Enabled=false;   
			}   

			if(!objPage.IsFirstPage)   
			{   
				lnkhead.NavigateUrl=Request.CurrentExecutionFilePath   
					+ "?Page=" + 1 + "&CompanyId=" + Session["FrontUserId"].ToString() + "";   
			}   
			else   
			{   
				lnkhead.Enabled=false;   
			}   
			DataList1.DataSource=objPage;   
			DataList1.DataBind();   

			int sumRecord=dv.Count;   
			this.lblRecordCount.Text=sumRecord.ToString();   

			int newsumRecord=0;   

			// Page count is a ceiling division by the page size. For example, 33 records give
			// 33/16 = 2 with remainder 1, so 3 pages; 32 records give 2 pages; 0 records give 0.
			if(sumRecord==0)   
			{   
				newsumRecord=0;   
			}   
			else   
				if(sumRecord%16==0)   
			{   
				newsumRecord=sumRecord/16;   
			}   
			else   
			{   
				newsumRecord=sumRecord/16 + 1;   
			}   

			this.LabelPageCount.Text=newsumRecord.ToString();   

			if(!objPage.IsLastPage)   
			{   
				// The last-page link uses the computed count, so with 33 records it points to
				// Page=3.
				lnklast.NavigateUrl=Request.CurrentExecutionFilePath   
					+ "?Page=" + Convert.ToString(newsumRecord) + "&CompanyId=" + Session["FrontUserId"].ToString() + "";   
			}   
			else   
			{   
				lnklast.Enabled=false;   
			} 

			// The go link reads TextBox1 at bind time and defaults to page 1 when the box is
			// empty.
			int a;
			if(this.TextBox1.Text.Trim()!="")
			{
				a=Convert.ToInt32(this.TextBox1.Text.Trim());
			}
			else
			{
				a=1;
			}
			lnkGo.NavigateUrl=Request.CurrentExecutionFilePath   
				+ "?Page=" + Convert.ToString(a) + "&CompanyId=" + Session["FrontUserId"].ToString() + "";    


			// The list is rebound to the paged source, so the final data source is the 16-row
			// page.
			DataList1.DataSource=objPage;
			DataList1.DataBind();
			if(dv!=null)
			{
				dv.Dispose();
			}

			// FormatData must follow the final DataBind, since binding recreates the item controls
			// it edits.
			FormatData(DataList1);
		}

		/// <summary>
		/// An empty title is ignored. Otherwise single quotes are doubled before the title is
		/// placed in the UPDATE for the member's company row.
		/// </summary>
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			string Window=this.BaseTextBox1.Text.Trim().ToString();
			if(this.BaseTextBox1.Text.Trim()!="")
			{
				string sql="Update HR_CompanyInfor set WindowTitle='" + Window.Replace("'","''") + "'  where UserId=" + Session["FrontUserId"].ToString();
				DataSqlHelper.Instance.ExecuteNonQuery(sql);
			}
		}

		protected System.Web.UI.HtmlControls.HtmlForm form1;

	}
}
