/*
 * Shows the newest job seeker entries in a DataList, each linked to its view page. GridDataBind
 * selects up to SelectRow rows of HR_PersonUser in state 3 or 4 and binds them. FormatData then
 * reads the site settings row to choose the link extension and sets each item's link and date
 * visibility.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.UserControl 
{
	public class AutoLookJob : System.Web.UI.UserControl
	{
		private string _DateVisible;
		private string _SelectRow;
		protected DataList DataList1;

		#region "格式化数据"
		/// <summary>
		/// 绑定数据前格式化数据
		/// </summary>
		private void FormatData()
		{
			int i=0;
			JalneMex.Service.JudgeFunction MyFun = new JalneMex.Service.JudgeFunction();
			string strSql="select * From HR_OperateInfor";
			DataView dv=DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_OperateInfor");
			string htmlName="";
			string TwoConfirm="";
			string TwoBack="";
			if (dv.Count > 0)
			{
				// Only the first settings row counts: CreateHtml "1" gives .html links and
				// anything else gives .aspx; with no row the extension stays empty.
				string tag=dv[0]["CreateHtml"].ToString();
				if (dv[0]["CreateHtml"].ToString()=="1")
				{
					htmlName=".html";
				}
				else
				{
					htmlName=".aspx";
				}
				if (dv[0]["TwoConfirm"].ToString()=="1")
				{
					TwoConfirm=dv[0]["TwoConfirm"].ToString();
					TwoBack=dv[0]["TwoBack"].ToString();
				}
			}
			if (dv!=null)
				dv.Dispose();
            for (i = 0; i < DataList1.Items.Count; i++)
            {
                HyperLink Linktitle = ((HyperLink)(DataList1.Items[i].FindControl("HyperLink1")));               
                Label Newsid1 = ((Label)(DataList1.Items[i].FindControl("Label3")));
                // Each link is ~/SeekJobView/ followed by the id in Label3 and the extension, so
                // id 42 with .html gives ~/SeekJobView/42.html.
                Linktitle.NavigateUrl = "~/SeekJobView/" + Newsid1.Text.Trim() + htmlName;
                // Label4 keeps the visibility set in the markup unless DateVisible is exactly "1".
                if (this.DateVisible == "1")
                {
                    Label DateDes = ((Label)(DataList1.Items[i].FindControl("Label4")));
                    DateDes.Visible = true;
                }
            }
        }
		#endregion

			
		#region "DataList重新绑定数据"
		/// <summary>
		/// 重新绑定数据
		/// </summary>
		private void GridDataBind()
		{
		    // SelectRow goes straight into TOP, so it must hold a positive whole number. date2
		    // keeps the first five characters of style 110 (mm-dd-yyyy), which is mm-dd. Rows in
		    // state 3 come before those in state 4.
		    string strSql="select top "+_SelectRow+" *,substring(CONVERT(varchar(12) , CreateDate, 110 ),1,5) as date2  from HR_PersonUser where state in(3,4)  order by state,PersonId desc";

			DataView dv=DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_PersonUser"); 
			DataList1.DataSource=dv;
			DataList1.DataBind();
			// The view can be disposed before FormatData because DataBind has already built the
			// items from it.
			if (dv!=null)
				dv.Dispose();
			FormatData();
		} 
		#endregion

		#region "DataList的Page_Load事件"
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{ 
				//调用函数重新绑定数据
				GridDataBind();
				
			}
		}
		#endregion

		public string DateVisible
		{
			get
			{
				return _DateVisible;
			}
			set
			{
				_DateVisible=value;
			}
		}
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
