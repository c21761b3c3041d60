/*
 * Home page of the question section. On first load it registers a startup script that calls Change
 * with Index and calls SeoQuery with "11". It then fills Literal1 and Literal2 with the counts of
 * HR_AskInfor rows whose IsResolved is 1 and 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.zhidao
{
	/// <summary>
	/// 智道首页
	/// </summary>
	public class Index : FrontPage
	{
		protected PelviLin.zhidao.MyControl.AskCentsOrder AskCentsOrder1;
		protected PelviLin.zhidao.MyControl.AskClassControl AskClassControl1;
		protected AskHeader AskHeader1;
		protected PelviLin.zhidao.MyControl.AutoAskHelp AutoAskHelp1;
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.Literal Literal2;
		protected PelviLin.zhidao.MyControl.NoResolved NoResolved1;
		protected PelviLin.zhidao.MyControl.RecommendAsk RecommendAsk1;
		protected PelviLin.zhidao.MyControl.Resolved Resolved1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				Page.ClientScript.RegisterStartupScript(GetType(),"qjp","<script>Change(Index);</script>");
				SeoQuery("11");

				//已解决问题数
				System.Data.DataView countView=DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor where IsResolved=1", "HR_AskInfor");
				// count(*) without GROUP BY returns exactly one row, so this test only guards
				// against an empty view from the helper.
				if(countView.Count>0)
				{
					Literal1.Text=countView[0]["count1"].ToString();
				}

				//待解决问题数
				countView=DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_AskInfor where IsResolved=0", "HR_AskInfor");
				if(countView.Count>0)
				{
					Literal2.Text=countView[0]["count1"].ToString();
				}
			}
		}
	}
}
