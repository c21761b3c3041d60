/*
 * Serves as the base for member pages. OnInit sets State from the WareConfirm setting, and OnLoad
 * sends visitors without a FrontUserId session value to the login page; for everyone else it loads
 * UserName and CompanyName before normal loading continues. CheckPopedom reads a comma-separated
 * pair of limits from HR_BackRight and picks one by member type. RightCheck and WareRightCheck
 * compare that limit with the number of rows the user already owns.
 */
using System;
using System.Data;
using Quatalin.SystemManage.SqlHelper;
namespace PelviLin.PririVik_Base
{
	/// <summary>
	/// Summary description for MemberPage.
	/// </summary>
	public class MemberPage : FrontPage
	{
		/// <summary>
		/// CommonRights and VipRights hold the two numbers last parsed by CheckPopedom.
		/// </summary>
		protected int CommonRights=0;
		protected string State = "3";
		protected int VipRights=0;

		/// <summary>
		/// Reads column ShowType of the first HR_BackRight row. For a value such as "5,20" it
		/// returns 5 for member types "0" and "1", 20 for type "2", and 0 for any other type. The
		/// value must contain a comma, because aryBak[1] is read whenever the split yields any
		/// part. A missing FrontMemberType session value throws.
		/// </summary>
		public int CheckPopedom(string ShowType)
		{
			DataView dvPopeson=DataSqlHelper.Instance.ExecuteDataView("select * from HR_BackRight ","HR_BackRight");
			string Bak = dvPopeson[0][ShowType].ToString();
			string[] aryBak;
			aryBak = Bak.Split(',');
			if (aryBak.Length>0)
			{
				CommonRights = int.Parse(aryBak[0]);
				VipRights = int.Parse(aryBak[1]);
			}
			if(Session["FrontMemberType"].ToString()=="1"||Session["FrontMemberType"].ToString()=="0")
			{
				return CommonRights;
			}
			else if(Session["FrontMemberType"].ToString()=="2")
			{
				return VipRights;
			}
			else
			{
				if (dvPopeson!=null)
				{
					dvPopeson.Dispose();
				}
				return 0;
			}
		}
		/// <summary>
		/// State becomes "3" when the first WareConfirm value is "1" and "1" for any other value;
		/// when HR_OperateInfor has no rows it keeps its default "3".
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			DataView dv=DataSqlHelper.Instance.ExecuteDataView("select WareConfirm from HR_OperateInfor","HR_OperateInfor");
			if(dv.Count>0)
			{
				if(dv[0][0].ToString()=="1")
				{
					State="3";
				}
				else
				{
					State="1";
				}
			}
			if (dv!=null)
			{
				dv.Dispose();
			}
		}
		/// <summary>
		/// Without FrontUserId, the method writes a script that sends the top window to the login
		/// page and ends the response, so base.OnLoad and the page's Load handlers never run. With
		/// a FrontUserId, a joined company row must exist, because dv[0] is read without checking
		/// the count.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if(Session["FrontUserId"]==null)
			{
				Response.Write("<script language='javascript'>");
				Response.Write("top.location.href='/Member/UserLogin.aspx';");
				Response.Write("</script>");
				Response.End();
			}
			else
			{
				DataView dv=DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyUser,HR_CompanyInfor where HR_CompanyUser.UserId=HR_CompanyInfor.UserId and HR_CompanyUser.UserId="+this.Session["FrontUserId"].ToString(),"HR_CompanyUser");
				UserName=dv[0]["UserName"].ToString();
				CompanyName=dv[0]["CompanyName"].ToString();
				base.OnLoad (e);
			}
		}
		/// <summary>
		/// A limit of 0 redirects to /Member/Apply_Trust.aspx. Otherwise the method counts the
		/// user's rows in TabelName. With a limit of 5, a count of 5 shows a message box and
		/// returns 0, while a count of 4 returns 1. Type "2" members get a different message text.
		/// </summary>
		public int RightCheck(string ShowType,string TabelName)
		{
			int Count=CheckPopedom(ShowType);
			if(Count==0)
			{
				Response.Redirect("/Member/Apply_Trust.aspx");return 0;
			}
			else
			{
				DataView dvRight=new DataView();
				string Message="";
				string sql="select count(*)as count1 from "+TabelName+" where UserId="+Session["FrontUserId"].ToString()+"";
				dvRight=DataSqlHelper.Instance.ExecuteDataView(sql,TabelName);
				if(dvRight.Count>0)
				{
					if(Count<=int.Parse(dvRight[0]["count1"].ToString())&&Count!=0)
					{
						if(Session["FrontMemberType"].ToString()=="2")
						{
							Message="您发布信息的权限为"+Count.ToString()+"条，您已经发布了"+dvRight[0][0].ToString()+"条，不能再发布新的信息,请删除已经过期的信息或者申请诚信商会员";
							base.RegisterMessageBox(Message);return 0;
						}
						else
						{
							Message="您发布信息的权限为"+Count.ToString()+"条，您已经发布了"+dvRight[0][0].ToString()+"条，不能再发布新的信息,请删除已经过期的信息";
							base.RegisterMessageBox(Message);return 0;
						}
					}
					else
						return 1;
				}
				else if(Count==0)
				{
					Message="您没有发布信息的权限";
					base.RegisterMessageBox(Message);return 0;
				}
				else
					return 1;
			}
		}
		/// <summary>
		/// Applies the Ware limit to HR_WareInfor and always ends in a redirect. A limit of 0 goes
		/// to Apply_Trust.aspx. At or over the limit, NavigateManage redirects with a message to
		/// Manage_WarePassed for type "2" and to Apply_Trust for other types. Under the limit, it
		/// redirects to UrlStyle with a success message.
		/// </summary>
		public void WareRightCheck(string UrlStyle)
		{
			int Count=CheckPopedom("Ware");
			string Message="";
			if(Count==0)
			{
				Response.Redirect("Apply_Trust.aspx");
			}
			else
			{
				DataView dvRight=new DataView();
				string sql="select count(*)as count1 from HR_WareInfor where UserId="+Session["FrontUserId"].ToString()+"";
				dvRight=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_WareInfor");
				if(dvRight.Count>0)
				{
					if(Count<=int.Parse(dvRight[0]["count1"].ToString())&&Count!=0)
					{
						if(Session["FrontMemberType"].ToString()=="2")
						{
							Message="您发布商机的权限为"+Count.ToString()+"条，您已经发布了"+dvRight[0][0].ToString()+"条，不能再发布新的商机,请删除已经过期的信息";
							PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS(Message,"Manage_WarePassed",Response);
						}
						else
						{
							Message="您发布商机的权限为"+Count.ToString()+"条，您已经发布了"+dvRight[0][0].ToString()+"条，不能再发布新的商机,请删除已经过期的信息或申请加入诚信商会员";
							PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS(Message,"Apply_Trust",Response);
						}
					}
					else
					{
						PelviLin.HRb2b_Base.NavigateManage.Instance.RedirectionS("已经提交成功！",UrlStyle,Response);
					}
				}
				if (dvRight!=null)
				{
					dvRight.Dispose();
				}
			}
		}
	}
}
