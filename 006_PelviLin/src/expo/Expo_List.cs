/*
 * Lists trade shows from HR_ShowInfor, newest ShowId first, in a paged grid. On first load it
 * builds FindCondition from a fixed State filter plus optional KeyWord and ShowStyle query-string
 * filters, then binds. Paging rebinds with FindCondition rather than reading the query string
 * again. After each bind, FormatData rewrites each row's link and date.
 */
namespace PelviLin.expo
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Quatalin.SystemManage.SqlHelper;
	using JalneMex.Service;
	using JalneMex.Web.UI.WebControls.EzDataGrid;
	using PelviLin.PririVik_Base;
	
	/// <summary>
	///		Expo_List 的摘要说明。
	/// </summary>
	public class Expo_List : PelviLin.PririVik_Base.FrontPage
	{
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
		protected PelviLin.Include.Header Header1;
		
		public string KeyWord
		{
			get
			{
				return (ViewState["KeyWord"]==null)?"":ViewState["KeyWord"].ToString();
			}
			set
			{
				ViewState["KeyWord"]=value;
			}
		}
		public int ShowStyle
		{
			get
			{
				// Defaults to 1 when the query string set no style.
				return (ViewState["ShowStyle"]==null)?1:int.Parse(ViewState["ShowStyle"].ToString());
			}
			set
			{
				ViewState["ShowStyle"]=value;
			}
		}
		protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
		{
			GridDataBind(FindCondition);
		}
		private void FormatData()
		{
			int i;
			JudgeFunction ck=new JudgeFunction();
			for(i=0;i<EzBaseDataGrid1.Items.Count;i++)
			{
				HyperLink mylink;
				mylink=(HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");
				Label key=(Label)EzBaseDataGrid1.Items[i].FindControl("Label3");
				// For example, key 15 gives "/ExpoView/15" followed by the HRhtml suffix.
				mylink.NavigateUrl="/ExpoView/"+key.Text.ToString()+HRhtml;
				Label lbl=(Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
				lbl.Text=ck.FormatDate(lbl.Text);
			}
		}
		private void GridDataBind(string condition)
		{
			//绑定数据
			DataView dv;
			string strSql;
			strSql="select * from HR_ShowInfor"+condition+"  order by ShowId desc";
			dv=DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_ShowInfor");
			EzBaseDataGrid1.DataSource=dv;
			EzBaseDataGrid1.DataBind();	
			if (dv!=null)
			{
				dv.Dispose();
			}
			// FormatData reads the grid's Items, not the DataView, so it can run after disposal
			// and must follow DataBind.
			FormatData();
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			DropDownList ck;
			if(!IsPostBack)
			{
			ck=((DropDownList)Header1.FindControl("DropDownList1"));
			ck.SelectedValue="Show";
				//获得SEO信息
			SeoQuery("12");
			// Only shows in State 3 or 4 are listed.
			FindCondition=" where State in(3,4)";
			if(ContactKey(Request.QueryString.AllKeys,"KeyWord"))
			{
				KeyWord=Request.QueryString["KeyWord"].ToString();
				// Quotes are doubled inside the LIKE text, so ab'c becomes like '%ab''c%'.
				FindCondition=FindCondition+" and HR_ShowInfor.ShowName like '%"+KeyWord.Replace("'","''")+"%'";
			}  
			  if(ContactKey(Request.QueryString.AllKeys,"ShowStyle"))
			  {
				// int.Parse throws on non-numeric text, so only a number reaches the condition.
				ShowStyle=int.Parse(Request.QueryString["ShowStyle"].ToString());
				FindCondition=FindCondition+" and HR_ShowInfor.ShowStyle ="+ShowStyle.ToString();
			   }
			GridDataBind(FindCondition);

			}

		}
	}
}
