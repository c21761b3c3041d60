/*
 * Lists a company's supply products on a public template page, fifteen per page, taking the
 * company, an optional MyClassId category and the page number from the query string. GridDataBind
 * runs the query, pages it with PagedDataSource and builds first, previous, next, last and go
 * links of the form /Product/{UserName}/[classId]Page{n}{HRhtml}. FormatData then rewrites each
 * bound item's name, picture link and price. Go_TO_Click turns a typed page number into a redirect
 * to the matching URL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using SystemControls;
using JalneMex;
using PelviLin.PririVik_Base;

namespace PelviLin.template.bluesky
{
	/// <summary>
	/// Product 的摘要说明。
	/// </summary>
	public class Product : Page01
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		
  
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		
		protected System.Web.UI.WebControls.Label LabelPageCount;
		
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		
		protected System.Web.UI.WebControls.Label lblPageCount;
		
		protected System.Web.UI.WebControls.Label lblRecordCount;
		
		protected System.Web.UI.WebControls.HyperLink lnkGo;
		
		protected System.Web.UI.WebControls.HyperLink lnkhead;
		
		protected System.Web.UI.WebControls.HyperLink lnklast;
		
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		
		protected System.Web.UI.WebControls.Panel Panel1;
		
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The startup script is registered on every request, but product data is bound only on
			// the first load.
			this.ClientScript.RegisterStartupScript(this.GetType(),"qjp","<script>Change(Product);</script>");//加载菜单对应的图片

			if(!this.Page.IsPostBack)
			{
				GridDataBind();
			}
		}

		/// <summary>
		/// Every item template must contain Label2 to Label5 and HyperLink3, since FindControl
		/// results are used without null checks. Label3's text serves as the picture file name,
		/// Label4's as the product id and Label5's as the price.
		/// </summary>
		private void FormatData(DataList datalist)
		{
			int i=0;
			JalneMex.Service.JudgeFunction Judge=new JalneMex.Service.JudgeFunction(); 
			
			for(i=0;i<datalist.Items.Count;i++)
			{
				Label LabelStr = (Label)datalist.Items[i].FindControl("Label3");
				Label LabelStrPic = (Label)datalist.Items[i].FindControl("Label2");
				Label LabelIndustryID = (Label)datalist.Items[i].FindControl("Label4");
				Label LabelPrice = (Label)DataList1.Items[i].FindControl("Label5");
				HyperLink hyWareName=(HyperLink)datalist.Items[i].FindControl("HyperLink3");
				// Product names are shortened by GetSubString to 6 before display.
				hyWareName.Text=CommonService.Instance.GetSubString(hyWareName.Text,6);
				//产品链接地址
				string strDetailHtml=SiteName+"SellDetail/"+LabelIndustryID.Text.Trim();
				string nopic=SiteName+"images/nopic3.gif";
				//查询是否有产品图片
				string strImage=SiteName+"UploadFiles/WareCut/"+LabelStr.Text.Trim();
				// With a picture name the link shows the file from UploadFiles/WareCut, otherwise
				// the nopic3 placeholder; both are 100 by 100 and both open the detail page.
				if(LabelStr.Text.Trim()!="")
				{
					LabelStrPic.Text="<a href='"+strDetailHtml +HRhtml+"' target='_blank'><image border=0 src='"+strImage+"' width=100 height=100></a>";
				}
				else
				{
					LabelStrPic.Text="<a href='"+strDetailHtml +HRhtml+"' target='_blank'><image src='"+nopic+"' width=100 height=100></a>";
				}

				hyWareName.NavigateUrl=SiteName+"SellDetail/"+LabelIndustryID.Text.ToString()+HRhtml;
				// An empty or zero price is replaced by a fixed text.
				if(LabelPrice.Text.Trim()==""||LabelPrice.Text.Trim()=="0")
				{
					LabelPrice.Text="价格面议";
				}

			}
		}

		/// <summary>
		/// TextBox1 must hold an integer or Convert.ToInt32 throws FormatException. Values of zero
		/// or less become 1, and the redirect uses that number as the page, so typing -3 goes to
		/// .../Page1.
		/// </summary>
		protected void Go_TO_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
			//获得分页后的总页数
			int TotalPages =  Convert.ToInt32(LabelPageCount.Text);  //获得总页数
			//判断页码编辑区域的内容是否为空
			if(TextBox1.Text!="")
			{  //查看是否输入的页码编号
				int page=0;
				int PageTXT=Convert.ToInt32(TextBox1.Text.Trim());
				if(PageTXT<=0){PageTXT=1;}
				if(PageTXT<=0)
				{page=0;}
				else
				{
					if(PageTXT>=TotalPages+1)
					{page=TotalPages;}
					else
					{page=PageTXT-1;}
				}

				this.ViewState["Page"] = PageTXT;
				if(ContactKey(Request.QueryString.AllKeys,"MyClassId"))
				{
					int classId=int.Parse(Request.QueryString["MyClassId"].ToString());
					Response.Redirect("/Product/"+UserName+"/"+classId.ToString()+"Page"+PageTXT.ToString()+HRhtml);
				}
				else
				{
					Response.Redirect("/Product/"+UserName+"/Page"+PageTXT.ToString()+HRhtml);
				}
				
				GridDataBind();

			}
		}
		

		private void GridDataBind()
		{
			int classID;
			string Sql="";
			// UserName comes from the CompanyId query value, while the user id in the SQL comes
			// from the page's CompanyId member.
			UserName=Request.QueryString["CompanyId"].ToString();
			long userId=Convert.ToInt64(CompanyId);
			
			//查询某公司的产品信息
			if(ContactKey(Request.QueryString.AllKeys,"MyClassId"))
			{
				classID=int.Parse(Request.QueryString["MyClassId"].ToString());
				// Only rows with the supply WareStyle and a State other than '1' or '2' are
				// listed, newest UpdateDate first, and narrowed to MyClassId when that key is
				// present.
				Sql="select * from HR_WareInfor where WareStyle='供应' and State not in('1','2') and UserId="+userId.ToString() +" and MyClassId="+classID+" order by UpdateDate desc";
			}
			else
			{
				Sql="select * from HR_WareInfor where WareStyle='供应' and State not in('1','2') and UserId="+userId.ToString() +" order by UpdateDate desc";
			}
			
			
			//根据菜单请求的SQl进行查询,取得所有的满足条件的记录
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView(Sql,"HR_WareInfor");
			
			//***********************对取得的记录进行分页处理  分页主要是使用了PageDataSource取得满足条件记录数的一定范围的记录******************//
			//创建PageDataSource对象,用来控制记录的分页
			PagedDataSource objPage = new PagedDataSource();
			//把应分页记录集合数据传入PageDataSource对象,进行控制
			objPage.DataSource = dvn;
			objPage.AllowPaging = true; //允许进行分页
			//设置 PageSize为15
			objPage.PageSize=15;   
			//获得请求的页码
			
			int pageIndex;
			// Page is 1-based in the URL and defaults to 1, while CurrentPageIndex is 0-based, so
			// Page=3 sets index 2 and shows rows 31 to 45.
			if(Request.QueryString["Page"]!=null)
			{
				pageIndex=Convert.ToInt32(Request.QueryString["Page"]);
			}
			else
			{
				pageIndex=1;
			}
			//设置 DataGrid中的CurrentPageIndex属性,依据此来显示相应范围的记录
			objPage.CurrentPageIndex =pageIndex-1; //取得当前页码
			this.lblCurrentPage.Text = pageIndex.ToString(); //设置当前页显示的页码
			
			if(ContactKey(Request.QueryString.AllKeys,"MyClassId"))
			{
				classID=int.Parse(Request.QueryString["MyClassId"].ToString());
				if (!objPage.IsFirstPage) 
				{
					// With a category, the class id comes right before "Page": user abc, class 7,
					// page 2 gives /Product/abc/7Page2 followed by HRhtml.
					lnkPrev.NavigateUrl = "/Product/"+UserName+"/"+classID.ToString()+"Page"+Convert.ToString(pageIndex-1)+HRhtml;
				}
				else
				{
					lnkPrev.Enabled=false;
				}

				if (!objPage.IsLastPage) 
				{
					lnkNext.NavigateUrl = "/Product/"+UserName+"/"+classID.ToString()+"Page"+Convert.ToString(pageIndex+1)+HRhtml;	
				}
				else
				{
					lnkNext.Enabled=false;
				}

				if(!objPage.IsFirstPage)
				{
					lnkhead.NavigateUrl="/Product/"+UserName+"/"+classID.ToString()+"Page1"+HRhtml;
				}
				else
				{
					lnkhead.Enabled=false;
				}
			}
			else
			{
				if (!objPage.IsFirstPage) 
				{
					lnkPrev.NavigateUrl = "/Product/"+UserName+"/Page"+Convert.ToString(pageIndex-1)+HRhtml;
				}
				else
				{
					lnkPrev.Enabled=false;
				}

				if (!objPage.IsLastPage) 
				{
					lnkNext.NavigateUrl = "/Product/"+UserName+"/Page"+Convert.ToString(pageIndex+1)+HRhtml;	
				}
				else
				{
					lnkNext.Enabled=false;
				}

				if(!objPage.IsFirstPage)
				{
					lnkhead.NavigateUrl="/Product/"+UserName+"/Page1"+HRhtml;
				}
				else
				{
					lnkhead.Enabled=false;
				}
			}

			// Binding must come before FormatData, which reads the controls created for each bound
			// item.
			DataList1.DataSource = objPage; 
			DataList1.DataBind();
			string rCount = dvn.Count.ToString(); //取得总记录数
			lblRecordCount.Text =rCount ; //设置显示总记录的标签
			int pageCount=0;
			// The page count is a ceiling division by 15: 31 rows give 31/15 + 1 = 3 pages, 30
			// rows give 2, and 0 rows give 0.
			if(Convert.ToInt32(rCount) == 0)
			{
				pageCount=0;                                                                   
			}
			else if(Convert.ToInt32(rCount)%15==0) //记录总数除以每页面将显示的记录数,等于0,意思是所有的记录将在此页显示完
			{
				pageCount= (Convert.ToInt32(rCount) /15);
			}
			else
			{
				pageCount= (Convert.ToInt32(rCount) /15)+1;              //否则页加1,剩下的记录再加一个页面进行显示
			}
			LabelPageCount.Text=pageCount.ToString();
			//如果不是最后页,创建"最后一页"连接按钮
			if (!objPage.IsLastPage) 
			{
				//创建访问‘最后一页’数据的代码过程
				
				if(ContactKey(Request.QueryString.AllKeys,"MyClassId"))
				{
					classID=int.Parse(Request.QueryString["MyClassId"].ToString());
					// The last-page link points at the computed page count and is disabled when
					// already on the last page.
					lnklast.NavigateUrl ="/Product/"+UserName+"/"+classID.ToString()+"Page"+Convert.ToString(pageCount)+HRhtml;
				}
				else
				{
					lnklast.NavigateUrl ="/Product/"+UserName+"/Page"+Convert.ToString(pageCount)+HRhtml;
				}
				
			}
			else
			{
				lnklast.Enabled=false;
			}
			int int_GO_pageNum;
			// The Go link is built from TextBox1's text at bind time and points at page 1 when the
			// box is empty.
			if(TextBox1.Text.Trim()=="")
			{
				int_GO_pageNum=1;
			}
			else
			{
				int_GO_pageNum=Convert.ToInt32(TextBox1.Text.Trim());
			}
			if(ContactKey(Request.QueryString.AllKeys,"MyClassId"))
			{
				classID=int.Parse(Request.QueryString["MyClassId"].ToString());
				lnkGo.NavigateUrl ="/Product/"+UserName+"/"+classID.ToString()+"Page"+Convert.ToString(int_GO_pageNum)+HRhtml;
			}
			else
			{
				lnkGo.NavigateUrl ="/Product/"+UserName+"/Page"+Convert.ToString(int_GO_pageNum)+HRhtml;
			}
			
			//调用格式化方法将 中的字符串转化为DataList的属性
			FormatData(DataList1); 

			if(dvn!=null){dvn.Dispose();}
		}
	
	}
}
