/*
 * Code-behind for the expo page, which fills three grids with up to eight HR_ShowInfor rows each,
 * newest ShowId first, then rewrites each row's link and date. Page_Load marks Show in the header
 * dropdown on every request but binds the grids and applies SEO settings only on the first;
 * GridDataBind must bind before FormatData, because FormatData walks the rows that binding
 * creates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelviLin.PririVik_Base;

namespace PelviLin.expo
{
	/// <summary>
	/// Expo 的摘要说明。
	/// </summary>
	public class Expo : FrontPage
	{
		protected PelviLin.Include.Header Header1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid2;
		protected PelviLin.Include.Footer Footer1;
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.UserControl.Ad Ad25;
		protected PelviLin.UserControl.Ad Ad26;
		protected PelviLin.UserControl.Ad Ad27;
		protected PelviLin.UserControl.Ad Ad28;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid3;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			DropDownList ddl=(DropDownList)Header1.FindControl("DropDownList1");
			// Unlike the grid binding, this runs on postbacks too.
			ddl.SelectedValue="Show";		
			if(!Page.IsPostBack)
			{
				this.GridDataBind();
				this.SeoQuery("12");
			}
		}

		/// <summary>
		/// Each grid's row template must contain HyperLink1, Label3 and Label1, or the lookups
		/// return null and the assignments throw.
		/// </summary>
		private void FormatData()
		{
			HyperLink hlink;
			Label lb,lb1;
			int i=0;
			JalneMex.Service.JudgeFunction function = new JalneMex.Service.JudgeFunction();
			for(i=0;i<this.EzBaseDataGrid1.Items.Count;i=i+1)
			{
				hlink=(HyperLink)this.EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
				lb=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label3");
				// Label3 holds the row key: text 27 yields /ExpoView/27 followed by the inherited
				// HRhtml suffix.
				hlink.NavigateUrl="/ExpoView/"+lb.Text.ToString()+HRhtml;
				lb1=(Label)this.EzBaseDataGrid1.Items[i].FindControl("Label1");
				// The displayed date is replaced by JudgeFunction's formatted form of the bound
				// text.
				lb1.Text = function.FormatDate(lb1.Text);
			}
			for(i=0;i<this.EzBaseDataGrid2.Items.Count;i=i+1)
			{
				hlink=(HyperLink)this.EzBaseDataGrid2.Items[i].FindControl("HyperLink1");
				lb=(Label)this.EzBaseDataGrid2.Items[i].FindControl("Label3");
				hlink.NavigateUrl="/ExpoView/"+lb.Text.ToString()+HRhtml;
				lb1=(Label)this.EzBaseDataGrid2.Items[i].FindControl("Label1");
				lb1.Text = function.FormatDate(lb1.Text);
			}
			for(i=0;i<this.EzBaseDataGrid3.Items.Count;i=i+1)
			{
				hlink=(HyperLink)this.EzBaseDataGrid3.Items[i].FindControl("HyperLink1");
				lb=(Label)this.EzBaseDataGrid3.Items[i].FindControl("Label3");
				hlink.NavigateUrl="/ExpoView/"+lb.Text.ToString()+HRhtml;
				lb1=(Label)this.EzBaseDataGrid3.Items[i].FindControl("Label1");
				lb1.Text = function.FormatDate(lb1.Text);
			}
		}

		private void GridDataBind()
		{
			string sql;
			
			// Grid 1 lists rows in state 4 of any ShowStyle; grids 2 and 3 take states 3 and 4
			// with ShowStyle 2 and 1 respectively.
			sql="select top 8 * from HR_ShowInfor  where State=4 order by ShowId desc";
			DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_ShowInfor");
			this.EzBaseDataGrid1.DataSource=dv;
			this.EzBaseDataGrid1.DataBind();

			sql="select top 8 * from HR_ShowInfor where state in(3,4) and ShowStyle=2 order by ShowId desc ";
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_ShowInfor");
			this.EzBaseDataGrid2.DataSource=dv;
			this.EzBaseDataGrid2.DataBind();
			
			sql="select top 8 * from HR_ShowInfor where state in(3,4) and ShowStyle=1 order by ShowId desc ";
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_ShowInfor");
			this.EzBaseDataGrid3.DataSource=dv;
			this.EzBaseDataGrid3.DataBind();

			if(dv != null)
				dv.Dispose();
			// Runs after all three DataBind calls so the grid items exist.
			this.FormatData();
		}
	}
}
