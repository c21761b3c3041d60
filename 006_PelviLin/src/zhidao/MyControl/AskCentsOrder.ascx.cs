/*
 * User control that lists companies as links, ranked by account cents in descending order, filled
 * on the first request. The host sets the SelectRow and SelectLength properties. GridDataBind
 * reads the top companies whose user state is 3 or 4, then reads the operate-info flags that
 * choose between two URL forms, and appends one list item per company to Literal1.
 */
using System;
using System.Data;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.zhidao.MyControl
{
	/// <summary>
	/// AskCentsOrder 的摘要说明。
	/// </summary>
	public class AskCentsOrder : System.Web.UI.UserControl
	{

		private int _SelectLength;
	    private string _SelectRow;
		protected System.Web.UI.WebControls.Literal Literal1;

		#region GridDataBind
		private void GridDataBind()
		{
			int rowCount;
			// A SelectRow that is null or not a number leaves rowCount at 0, so the query asks for
			// "top 0" and no items are written.
			int.TryParse(_SelectRow, out rowCount);
		  
			DataView dv1= DataSqlHelper.Instance.ExecuteDataView("select top "+rowCount.ToString()+" HR_CompanyUser.UserName,HR_CompanyUser.UserId,  HR_CompanyInfor.CompanyName  from HR_CompanyUser, HR_CompanyInfor where HR_CompanyUser.UserId=HR_CompanyInfor.userId and HR_CompanyUser.State in(3,4)  order by HR_CompanyUser.AccountCent desc","HR_CompanyUser");

			int i=0;
			string Link="";
			string sql0="select CreateHtml,TwoConfirm,TwoBack From HR_OperateInfor";
			DataView dv2= DataSqlHelper.Instance.ExecuteDataView(sql0,"HR_OperateInfor");
			string str="";
			string TwoConfirm="";
			string TwoBack="";
			if(dv2.Count>0)
			{
				
				string id=dv2[0]["CreateHtml"].ToString();

				if(dv2[0]["CreateHtml"].ToString()== "1")
				{
					str=".html";
				}
				else
				{
					str=".aspx";
				}

				// TwoBack is read only when TwoConfirm is "1"; otherwise both stay empty and the
				// path form of the URL is used.
				if(dv2[0]["TwoConfirm"].ToString()== "1")
				{
					TwoConfirm=dv2[0]["TwoConfirm"].ToString() ;
					TwoBack=dv2[0]["TwoBack"].ToString() ;
				}

			
			}
			
			
			
			
			
			
			for(i=0;i<dv1.Count;i++)
			{   
				string URL="";
				if(TwoConfirm=="1")
				{
					URL="http://"+dv1[i]["UserName"].ToString()+TwoBack;;
				}
				else
				{
					URL="/"+dv1[i]["UserName"].ToString()+str;;
				}
				
				// The company name is cut to SelectLength before encoding, and both the URL and
				// the name are HTML-encoded.
				this.Literal1.Text=this.Literal1.Text+"<li>·<a href='"+System.Web.HttpUtility.HtmlEncode(URL)+"'class='a02' target='_blank' >" +System.Web.HttpUtility.HtmlEncode(SystemControls.SqlHelper.CommonService.Instance.GetSubString(dv1[i]["CompanyName"].ToString(),this.SelectLength))+"</a></li>";
				



			}
			
			if(dv1!=null) dv1.Dispose();

			if(dv2!=null) dv2.Dispose();
			
		}



		#endregion

		

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			if(!this.Page.IsPostBack)
			{

		   
				GridDataBind();
			}
            
			

		}

		/// <summary>
		///显示长度
		///</summary>
		public int SelectLength
		{
			get
			{
				return _SelectLength;
			}
			set
			{
				_SelectLength=value;
			}

	}
		/// <summary>
		///显示行数
		///</summary>
		public string SelectRow
		{
			get
			{
				return _SelectRow;
			}
			set
			{
				_SelectRow=value;
			}
		}


	}
}
