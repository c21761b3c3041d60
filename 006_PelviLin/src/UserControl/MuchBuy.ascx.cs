/*
 * Binds urgent-purchase records from HR_WareInfor to DataList1, then adjusts each rendered item.
 * GridDataBind builds the query from IsRecommend and SelectRow, binds the list and applies the
 * RepeatDirect layout. It reads CreateHtml to pick a .html or .aspx extension, then sets each
 * item's HyperLink1 text and URL and its Label2 marker. The adjustments must come after DataBind,
 * because they find controls through DataList1.Items by index.
 */
namespace PelviLin.UserControl
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SystemControls;
	using SystemControls.SqlHelper;
	using Quatalin.SystemManage.SqlHelper;
	using System.Data.Common;
	using System.Data.SqlClient;
	/// <summary>
	///		MuchBuy 的摘要说明。
	/// </summary>
	public class MuchBuy : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		
			if (!Page.IsPostBack) 
			{
				GridDataBind();
			}
		}

		#region 数据绑定

		private void GridDataBind() 
		{
			#region 数据绑定
			
			string selectCommand="";
			//判断是否推荐
			if(IsRecommend=="3")
			{
				selectCommand = "select top "+SelectRow+"  * from HR_WareInfor where    State in(3,4) and WareType='紧急求购' order by UpdateDate desc";
			}
			else
			{
				selectCommand = "select top "+SelectRow+"  * from HR_WareInfor where    State="+IsRecommend+" and  WareType='紧急求购'  order by UpdateDate desc";
			}

			System.Data.DataView myDataView = new System.Data.DataView();

			myDataView=DataSqlHelper.Instance.ExecuteDataView(selectCommand, "HR_WareInfor");
    
       
			DataList1.DataSource =myDataView;
			DataList1.DataBind();

			#region 样式输出

			// Horizontal needs RepeatColumn to parse as an int, and Vertical sets columns to 0.
			// Any other RepeatDirect leaves the list's existing layout.
			if (_RepeatDirect=="Horizontal")
			{
				DataList1.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;       
				DataList1.RepeatColumns =int.Parse(RepeatColumn);
			}

			if (_RepeatDirect=="Vertical")
			{
				DataList1.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Vertical;       
				DataList1.RepeatColumns=0;
			}




			#endregion 

			#region 处理详细信息超链接标记

			int i=0;

				string mySelectCommand="select * From HR_OperateInfor";

				
				System.Data.DataView myView=new System.Data.DataView();
			
				myView=DataSqlHelper.Instance.ExecuteDataView(mySelectCommand, "HR_OperateInfor");
				
				string strhtml="";
				
				if(myView.Count>0)
				{
					myView[0]["CreateHtml"].ToString();
					if(myView[0]["CreateHtml"].ToString()=="1")
					{
						strhtml=".html";
					}
					else
					{
						strhtml=".aspx";
					}

				}


			
				HyperLink myLable=new HyperLink();
				Label myLable1=new Label();
				Label myLable2=new Label();
				// Item i matches row i of myDataView, because the list was bound to that view.
				for(i= 0;i<myDataView.Count;i++)
				{
					
    
					myLable=(HyperLink)DataList1.Items[i].FindControl("HyperLink1");
					myLable1=(Label)DataList1.Items[i].FindControl("Label2");
					myLable2=(Label)DataList1.Items[i].FindControl("Label1");
					myLable.Text=HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(myDataView[i]["WareTitle"].ToString(),SelectLength));//读出标题
					// The id in the detail URL is Label1's bound text. Example: Label1 showing 42
					// with CreateHtml "1" gives ~/BuyDetail/42.html.
					myLable.NavigateUrl="~/BuyDetail/" +myLable2.Text.ToString()+strhtml;
					// StyleVisible "1" shows the red [求购] tag; any other value, including null,
					// shows a dot.
					if(StyleVisible=="1")
					{
						myLable1.Text="<span class='font_red'> [求购]";
					}
					else
					{
							myLable1.Text="·";
					}
				}
						
			#endregion 

			if (myDataView!=null)
			{
				myDataView.Dispose();
			}
			if (myView!=null)
			{
				myView.Dispose();
			}
			
			#endregion 
		}
		#endregion 

		#region 属性
		/// <summary>
		/// 推荐属性
		/// </summary>

		public string IsRecommend
		{
			set{_IsRecommend=value;}
			get{return _IsRecommend;}

		}
 

		private string _IsRecommend;


	/// <summary>
		/// 截取标题长度属性
		/// </summary>

		public int SelectLength
		{
			set{_SelectLength=value;}
			get{return _SelectLength;}

		}
 

		private int _SelectLength;


		/// <summary>
		/// 探出行数
		/// </summary>
		public  string SelectRow
		{
			set{_SelectRow=value;}
			get{return _SelectRow;}

		}

		private string _SelectRow;
	


		/// <summary>
		/// 排列方式属性
		/// </summary>
		public string RepeatDirect
		{
			set{_RepeatDirect=value;}
			get{return _RepeatDirect;}

		}
 

		private string _RepeatDirect;

		/// <summary>
		/// 列数属性
		/// </summary>
	
		public string RepeatColumn
		{
			set{_RepeatColumn=value;}
			get{return _RepeatColumn;}

		}
 

		private string _RepeatColumn;

		/// <summary>
		/// 样式显示属性
		/// </summary>
	
		public string StyleVisible
		{
			set{_StyleVisible=value;}
			get{return _StyleVisible;}

		}
 

		private string _StyleVisible;





	
		#endregion 
	}
}
