/*
 * Lists hot questions on first load. It selects up to SelectRow rows of HR_AskInfor with IsHot 1,
 * highest AskId first, and reads CreateHtml from HR_OperateInfor to pick a .html or .aspx
 * extension. It appends one li link per question to Literal1, with the title shortened by
 * SelectLength and HTML-encoded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SystemControls;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.zhidao.MyControl
{
	/// <summary>
	///		HotQuestion 的摘要说明。
	/// </summary>
	public class HotQuestion : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal Literal1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack) 
			{
				GridDataBind();
			}
		}

		#region 数据绑定

		private void GridDataBind() 
		{
			#region 数据绑定
			
			string selectCommand = "select top "+SelectRow+" * from HR_AskInfor where   IsHot=1   order by AskId desc";
    

			System.Data.DataView myDataView = new System.Data.DataView();

			myDataView=DataSqlHelper.Instance.ExecuteDataView(selectCommand, "HR_AskInfor");

			#region 处理详细信息超链接标记

			int i=0;

            string mySelectCommand = "select CreateHtml From HR_OperateInfor";

				
			System.Data.DataView myView=new System.Data.DataView();
			
			myView=DataSqlHelper.Instance.ExecuteDataView(mySelectCommand, "HR_OperateInfor");
			string strhtml="";
			// With no HR_OperateInfor row the extension stays empty.
			if(myView.Count>0)
			{
				if(myView[0]["CreateHtml"].ToString()=="1")
				{
					strhtml=".html";
				}
				else
				{
					strhtml=".aspx";
				}

			}
			JalneMex.Service.JudgeFunction obj1 = new JalneMex.Service.JudgeFunction();
				
			string urlstr="";
			for(i= 0;i<myDataView.Count;i++)
			{
                // Example: AskId 7 with CreateHtml other than "1" gives /zhidao/Ask_Detail/7.aspx.
                urlstr = "/zhidao/Ask_Detail/" + myDataView[i]["AskId"].ToString() + strhtml;

               
				// Appends to whatever Literal1 already holds, since it is not cleared first.
				Literal1.Text=Literal1.Text+"<li>·<a href='"+urlstr+"' target='_blank' class='a02' >"+HttpUtility.HtmlEncode(CommonService.Instance.GetSubString(myDataView[i]["AskTitle"].ToString(),SelectLength))+"</a></li>";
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
		public string SelectRow
		{
			set{_SelectRow=value;}
			get{return _SelectRow;}

		}

		private string _SelectRow;


		#endregion 

	}
}
