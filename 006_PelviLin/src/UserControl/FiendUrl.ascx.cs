/*
 * Fills two literals from HR_FriendUrl on first load. Literal1 receives image banners (FriendType
 * 2) and Literal2 receives text links (FriendType 1), both limited to FriendClass 1, IsChecked 1
 * and IndexShow 1. Banner href and image src pass through SafeUrl, and names are encoded.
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
	///		FiendUrl 的摘要说明。
	/// </summary>
	public class FiendUrl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.Literal Literal2;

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


			string Str;
			string selectCommand2 =@"select * from HR_FriendUrl where FriendType=2 and FriendClass=1 and IsChecked=1 and IndexShow=1";

			System.Data.DataView myDataView2 = new System.Data.DataView();

			myDataView2=DataSqlHelper.Instance.ExecuteDataView(selectCommand2, "HR_FriendUrl");
			int k;
			for(k=0;k<myDataView2.Count;k++)
			{
				// Each banner is appended as an 88 by 31 image link, with FriendName as its alt
				// text.
				Str=Literal1.Text;
				//前台显示的旗帜代码
				Literal1.Text=Str+
					"<li><a href='"+SafeUrl(myDataView2[k]["FriendUrl"].ToString())+"' target='_blank'>"+
					"<IMG height='31' "+
						" src='"+SafeUrl(myDataView2[k]["ImageURL"].ToString())+"' width='88' border=0 alt='"+HttpUtility.HtmlAttributeEncode(myDataView2[k]["FriendName"].ToString())+"'></a></li>";
			}
			#endregion 

			#region 友情连接
			string selectCommand21 =@"select * from HR_FriendUrl where FriendType=1 and FriendClass=1 and IsChecked=1 and IndexShow=1";
	
			System.Data.DataView myDataView21 = new System.Data.DataView();
			myDataView21=DataSqlHelper.Instance.ExecuteDataView(selectCommand21, "HR_FriendUrl");
			int i;
			for (i=0;i<myDataView21.Count;i++)
			{
				Str=Literal2.Text;
				Literal2.Text=Str+"<a href='"+myDataView21[i]["FriendUrl"].ToString()+"' target='_blank' >"+HttpUtility.HtmlEncode(myDataView21[i]["FriendName"].ToString())+"</a>&nbsp;|&nbsp;";
			}


			#endregion 

	
			if (myDataView21!=null)
			{
				myDataView21.Dispose();
			}
			
		}
		#endregion 

		private static string SafeUrl(string url)
		{
			string v = url.Trim();
			int colon = v.IndexOf(':');
			int slash = v.IndexOf('/');
			if (colon >= 0 && (slash < 0 || colon < slash))
			{
				string scheme = v.Substring(0, colon).ToLower();
				if (scheme != "http" && scheme != "https") v = "";
			}
			return HttpUtility.HtmlAttributeEncode(v);
		}
	}
}
