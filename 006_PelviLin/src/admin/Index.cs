/*
 * Shows the admin console page, with the member-level title and hotline read from the first
 * HR_BaseInfor row, and sends users without a SysUserId in session to Login.aspx. Both link
 * buttons end the session the same way.
 */
namespace PelviLin.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Quatalin.SystemManage.SqlHelper;
	using JalneMex.Service;

	/// <summary>
	///		Index 的摘要说明。
	/// </summary>
	public class Index : JalneMex.Web.UI.EzPage.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected string HotTel="";
		protected string HighMember="诚信通";

		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{		
			// After the session is dropped, the script sets top.location so the whole window goes
			// to the login page, not only the frame holding this page.
			Session.Abandon();
			Response.Write("<script language='javascript'>");
			Response.Write("top.location.href='Login.aspx';");
			Response.Write("</script>");
		}

		protected void LinkButton2_Click(object sender, System.EventArgs e)
		{
			Session.Abandon();
			Response.Write("<script language='javascript'>");
			Response.Write("top.location.href='Login.aspx';");
			Response.Write("</script>");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			DataView dv;
			dv=DataSqlHelper.Instance.ExecuteDataView("select * From HR_BaseInfor","HR_BaseInfor");
			if(dv.Count>0)
			{
				// An empty column keeps the default value the field starts with.
				if(dv[0]["st"].ToString() !="")
				{
					HighMember=dv[0]["st"].ToString();
				}
				if(dv[0]["er"].ToString() !="")
				{
					HotTel=dv[0]["er"].ToString();
				}
			}
			// This check runs after the settings query, so the query runs even for users who are
			// then redirected.
			if (Session["SysUserId"]==null)
			{
				Response.Redirect("Login.aspx");	
			}
			
		}
	}
}
