/*
 * Shows one exhibition record from HR_ShowInfor, selected by the ShowId query value, after
 * checking that record's ShowRight level against the session. On the first request it calls
 * SeoQuery and reads the level through CheckRight. Level 2 sends visitors without a FrontUserId to
 * the sign-in page, and level 3 also sends signed-in users whose FrontMemberType is not 2 to the
 * membership application page. Visitors who pass get the row loaded into SystemPanel1, and
 * ShowTitle is set from the record name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using JalneMex.Web.UI.WebControls.EzButton;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Web.UI.WebControls.EzTextBox;
using PelviLin.PririVik_Base;

namespace PelviLin.expo
{
	/// <summary>
	/// Expo_View 的摘要说明。
	/// </summary>
	public class Expo_View : FrontPage
	{
	  
		protected PelviLin.UserControl.Ad Ad25;
		protected PelviLin.UserControl.Ad Ad26;
		protected PelviLin.UserControl.AutoNews AutoNews1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel13;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel14;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel16;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel17;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected PelviLin.Include.Header Header1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		/// <summary>
		/// Returns the first matching row's ShowRight as text; an unknown ShowId leaves the view
		/// empty, and reading row 0 then throws.
		/// </summary>
		private string CheckRight()
		{
		   // int.Parse throws on non-numeric input, so only integer text reaches the SQL string.
		   int showid=int.Parse(Request.QueryString["ShowId"].ToString()); 
		   System.Data.DataView myView = Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select  * from HR_ShowInfor where ShowId=" + showid.ToString(),"HR_ShowInfor");
		   return myView[0]["ShowRight"].ToString();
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

		/// <summary>
		/// Stays empty unless the record is found; otherwise it holds the name followed by " - " as
		/// a title prefix.
		/// </summary>
		protected string ShowTitle="";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
			    SeoQuery("12");
			 // All loading and access checks run only when ContactKey reports a ShowId key;
			 // otherwise the page renders with no record.
			 if(ContactKey(Request.QueryString.AllKeys,"ShowId"))
			 {
			   string CheckRightResult=CheckRight();
			    string errormsg="";
			    

			    System.Data.DataView myView = new System.Data.DataView();
							
				int newsid=int.Parse(Request.QueryString["ShowId"].ToString());


				// Level 2 admits any signed-in visitor. For others the target and return pages are
				// kept in session before the script sends the top window to the inherited signin
				// address.
				if(CheckRightResult=="2" && Session["FrontUserId"]==null)
				{
					 errormsg="对不起，您没有浏览权限，请加入会员或登录后再访问!";
					 Session["openpage"]="/ExpoView/" + newsid.ToString() + HRhtml ;
					 Session["returnpage"]="/Index" + HRhtml ;
					 Response.Write("<script language='javascript'>");
					 Response.Write("alert('" + errormsg + "');");
					 Response.Write("top.location.href='" + signin + "';");
					 Response.Write("</script>");
					 // Ending the response here stops the page, so the record below is never
					 // loaded for a blocked visitor.
					 Response.End();
				}
			  if(CheckRightResult=="3") //高级
			  {
				  if(Session["FrontUserId"]==null)
				  {
					  errormsg="对不起，您没有浏览权限，请加入"+HighMember+"会员或登录后再访问!";
					  Session["openpage"]="/ExpoView/" + newsid.ToString() + HRhtml ;
					  Session["returnpage"]="/Index" + HRhtml ;
 	                  Response.Write("<script language='javascript'>");
					  Response.Write("alert('" + errormsg + "');");
					  Response.Write("top.location.href='" + signin + "';");
					  Response.Write("</script>");
					  Response.End();
				  }
				  else
				  {
					  // At level 3 a signed-in visitor also needs member type "2"; anyone else is
					  // redirected, which ends the response before the record loads.
					  if(Session["FrontMemberType"].ToString()!="2")
					  {
					    Response.Redirect("/Member/Apply_Trust.aspx");
					  }
				  }
			   }
				
			    myView=DataSqlHelper.Instance.ExecuteDataView("select * from HR_ShowInfor where ShowId=" + newsid.ToString());			
			    // The panel gets the whole result table and Retrieve is called only when the row
			    // exists, and the record name then supplies ShowTitle.
			    if (myView.Count>0)
			    {
				  SystemPanel1.Dt=myView.Table;
				  SystemPanel1.Retrieve();

				   //title					   
				  ShowTitle=myView[0]["ShowName"].ToString()+" - ";

			    }
						
			   if (myView != null) { myView.Dispose(); }  
			 } 
			} 

		}
		


		
	}
}
