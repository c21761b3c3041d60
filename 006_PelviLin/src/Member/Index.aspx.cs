/*
 * Shows the member's home panel on first load: company and user name, a membership-level label,
 * and a link to the member's own site. A visitor with no Session["FrontUserId"] is redirected to
 * signin. LinkButton1 ends the session and sends the top frame back to the site index.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Member
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class Index : PelviLin.PririVik_Base.MemberPage
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected string url=string.Empty;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				if(Session["FrontUserId"]!=null)
				{
					this.Label1.Text=CompanyName + "(" + UserName + ")";
					// The member type is matched as "1", "2" or "0". Any other value leaves Label2
					// with its markup text.
					if(Session["FrontMemberType"].ToString()=="1")
					{
						this.Label2.Text="普通会员";
					}
					if(Session["FrontMemberType"].ToString()=="2")
					{
						this.Label2.Text=HighMember + "会员";
					}
					if(Session["FrontMemberType"].ToString()=="0")
					{
						this.Label2.Text=HighMember + "会员申请中";
					}
					
					DataView dv=DataSqlHelper.Instance.ExecuteDataView("select url from HR_BaseInfor","SMT_BaseInfor");
					// When TwoConfirm is "1", the link is a host built from the user name plus
					// TwoBack; otherwise it is an app-relative path built with HRhtml.
					if(TwoConfirm=="1")
					{
						HyperLink1.NavigateUrl="http://" + UserName + TwoBack ;
					}
					else
					{
						HyperLink1.NavigateUrl="~/" + UserName + HRhtml ;
					}
					
					if(dv!=null)
					{
						dv.Dispose();
					}
				}
				else
				{
					this.Response.Redirect(signin);
				}

			}
		}
		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{
			// The script targets top.location, so when the page is inside a frame the whole window
			// leaves, not just the inner frame.
			Session.Abandon();
			Response.Write("<script language='javascript'>");
			Response.Write("top.location.href='/Index.aspx';");
			Response.Write("</script>");
		}
	}
}
