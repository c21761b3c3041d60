/*
 * Renders recent show records as HTML into Literal1 on first load. GridDataBind reads the
 * CreateHtml flag from HR_OperateInfor to choose a .html or .aspx link extension. It then selects
 * up to SelectRow rows of HR_ShowInfor with State 3 or 4, newest CreateDate first, and writes one
 * ul per row holding a detail link, the formatted start date and the shortened address. CityLength
 * defaults to 2.
 */
namespace PelviLin.UserControl
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SystemControls.SqlHelper;
	using Quatalin.SystemManage.SqlHelper;
	using System.Data.Common;
	using System.Data.SqlClient;
	using SystemControls;
	
	/// <summary>
	///		AutoShow 的摘要说明。
	/// </summary>
	public class AutoShow : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal Literal1;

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


			System.Data.DataView myDataView1 = new System.Data.DataView();

			myDataView1=DataSqlHelper.Instance.ExecuteDataView("select CreateHtml From HR_OperateInfor", "HR_OperateInfor");
			string strhtml="";
			// If HR_OperateInfor has no row, strhtml stays empty and the links carry no extension.
			if(myDataView1.Count>0)
			{
				if(myDataView1[0]["CreateHtml"].ToString()=="1")
				{
					strhtml=".html";
				}
				else
				{
					strhtml=".aspx";
				}
			}
			if (myDataView1!=null)
			{
				myDataView1.Dispose();
			}



			//开始绑定数据
			string selectCommand;

                // SelectRow is inserted into the query text as the TOP row count.
                selectCommand = "select top " + SelectRow + "ShowId,ShowName,BeginDate,ShowAddress  from HR_ShowInfor where State in(3,4) order by CreateDate desc ";

			System.Data.DataView myDataView=DataSqlHelper.Instance.ExecuteDataView(selectCommand, "HR_ShowInfor");

			#region 处理详细信息超链接标记

			int i=0;

			JalneMex.Service.JudgeFunction obj1=new JalneMex.Service.JudgeFunction();
			string urlstr="";
			// Cleared first so that the literal holds only the rows from this bind.
			Literal1.Text="";
			for(i= 0;i<myDataView.Count;i++)
			{
				//开始一行
				Literal1.Text+="  <ul class='expo_detail'>";

				// Example: ShowId 15 with CreateHtml "1" gives /ExpoView/15.html.
				urlstr = "/ExpoView/" + myDataView[i]["ShowId"].ToString() + strhtml;
				//显示标题
				Literal1.Text=Literal1.Text+"<li class='expo_title'>"+"<a href='"+urlstr+"' target='_blank' >"+HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(myDataView[i]["ShowName"].ToString(),SelectLength))+"</a></li>";
				Literal1.Text=Literal1.Text+"<li class='expo_date'>"+obj1.FormatDate(myDataView[i]["BeginDate"].ToString())+"</li>";
				Literal1.Text=Literal1.Text+"<li class='expo_area'>"+HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(myDataView[i]["ShowAddress"].ToString(),CityLength))+"</li>";
				Literal1.Text=Literal1.Text+"<div class='clear_all'></div></ul>";
			}
			
			#endregion 

			if (myDataView!=null)
			{
				myDataView.Dispose();
			}
			
			#endregion 
		}

		#endregion 

		#region 属性
		/// <summary>
		///截取地区长度属性
		/// </summary>
		public int CityLength
		{
			set{_CityLength=value;}
			get{return _CityLength;}
		}
		/// <summary>
		/// Length passed to GetSubString for ShowAddress.
		/// </summary>
		private int _CityLength=2;


		/// <summary>
		/// 截取标题长度属性
		/// </summary>

		public int SelectLength
		{
			set	{_SelectLength=value;}
			get	{return _SelectLength;}

		}
 

		private int _SelectLength;


		/// <summary>
		/// 探出行数
		/// </summary>
		public string SelectRow
		{
			set	{	_SelectRow=value;	}
			get	{return _SelectRow;	}
		}

		private string _SelectRow;


		#endregion 
	}
}
