/*
 * Resolves an ad click. It reads the numeric Id from the query string and looks up that ad
 * together with its position row. If the ad exists, it counts the hit and redirects to the ad's
 * LinkUrl. If not, it redirects to the Url of the first base-info row. All of this runs only on
 * the first request, never on postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;


namespace PelviLin
{
	/// <summary>
	/// AdNavigate 的摘要说明。
	/// </summary>
	public class AdNavigate : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				// int.Parse throws when Id is missing or not a number, so such a request never
				// reaches the database.
				int id=int.Parse(Request.QueryString["Id"].ToString());
				

				string Sql="select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID,HR_AdPosition.Width as Width,HR_AdPosition.High as High from HR_AdManage,HR_AdPosition where HR_AdManage.PositionId=HR_AdPosition.PositionId and HR_AdManage.Id="+id+"  order by HR_AdManage.Id desc";
				DataView dv=DataSqlHelper.Instance.ExecuteDataView("select HR_AdManage.*, HR_AdPosition.AdClassID as AdClassID,HR_AdPosition.Width as Width,HR_AdPosition.High as High from HR_AdManage,HR_AdPosition where HR_AdManage.PositionId=HR_AdPosition.PositionId and HR_AdManage.Id="+id+"  order by HR_AdManage.Id desc","HR_AdManage");
				
				if(dv.Count>0)
				{
					// The counter is raised before redirecting; IsNull lets a never-clicked ad
					// with a null HitNum store 1 on its first click.
					DataSqlHelper.Instance.ExecuteNonQuery("Update HR_AdManage set HitNum = IsNull(HitNum, 0) + 1 where Id="+id);
					Response.Redirect(dv[0]["LinkUrl"].ToString());
				}
				else
				{
					
					// Fallback target when the Id matches no ad joined to a position.
					DataView dv1=DataSqlHelper.Instance.ExecuteDataView("select * from HR_BaseInfor","SMT_BaseInfor");
					Response.Redirect(dv1[0]["Url"].ToString());
					
				}
				if(dv!=null)dv.Dispose();
				
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
