/*
 * Exposes server methods to browser script through the Ajax library's AjaxMethod attribute:
 * installation, member and administrator sign-in, password changes and a sensitive-word check.
 * Each method builds SQL text by concatenation, passes user text through SqlText, and runs the
 * result through the shared DataSqlHelper. Passwords are hashed by HashCryptString after a fixed
 * suffix is appended, so every method that stores or compares a password must append the same
 * suffix. Sign-in stores SysUserId and SysUserName for administrators, and FrontUserId and
 * FrontMemberType for members; later calls read these session keys. Most methods return an empty
 * string on success and message or exception text otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Data;
using JalneMex.Data;
using Ajax;
using System.Security.Cryptography;
using System.Text;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.HRb2b_Base.SystemAjax
{
	public class UserLoginM
	{
		//SQL字符串转义
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL literal: "O'Neil"
			// becomes "O''Neil". A null value stays null.
			return value==null?null:value.Replace("'","''");
		}

		//密码函数
		[AjaxMethod]
		public string HashCryptString(string strText, string method) 
		{ 
			if (method == "MD5") 
			{ 
				// HashPasswordForStoringInConfigFile returns the hash as uppercase hex, 32
				// characters for MD5. Every stored password in this class is compared against that
				// form.
				strText = FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "MD5"); 

				return strText; 
			} 
			else 
			{ 
				if (method == "SHA1") 
				{ 
					// The SHA1 branch hashes the 40-character hex text a second time. It then
					// decodes the raw 20 bytes with the default code page, so its result is not
					// hex.
					strText = FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "SHA1"); 

					SHA1 sha = new SHA1CryptoServiceProvider(); 

					strText = Encoding.Default.GetString(sha.ComputeHash(Encoding.Default.GetBytes(strText))); 
				} 

				// Any method name other than MD5 or SHA1 returns the text unchanged.
				return strText; 
			} 
		}

		//安装：设置站点信息与管理员账号
		[AjaxMethod(HttpSessionStateRequirement.Read)]
		public string Install(string sitname, string siturl, string username, string password)
		{
			string sql="";
			int maxUserID;

			// Without an administrator session, installation may run only while HR_SysUser is
			// empty. A signed-in administrator can run it again at any time.
			if(HttpContext.Current.Session["SysUserId"] == null || HttpContext.Current.Session["SysUserId"].ToString()=="")
			{
				sql = "select UserId from HR_SysUser";
				if(DataSqlHelper.Instance.ExecuteDataView(sql,"HR_SysUser").Count > 0)
				{
					return "没有权限！";
				}
			}

			// Only updates the row with Id=1, so that row must already exist for the site name and
			// address to be stored.
			sql = "update HR_BaseInfor set Name='" + SqlText(sitname) + "',Url='" + SqlText(siturl) + "' where Id=1";
			DataSqlHelper.Instance.ExecuteNonQuery(sql);

            password=HashCryptString(password+ "{PASSWORD_SALT}","MD5");
            
			sql = "select * from HR_SysUser where userName='" + SqlText(username) + "'";
			// If the user name already exists, only its password is reset. The method returns
			// before any rights are granted.
			if(DataSqlHelper.Instance.ExecuteDataView(sql,"HR_SysUser").Count > 0)
			{
                sql="Update HR_SysUser set Password='" + password + "' where UserName='" + SqlText(username) + "'";
                DataSqlHelper.Instance.ExecuteNonQuery(sql);
				return "";
			}

			// The new id is one more than the current maximum, so a maximum of 7 gives 8.
			maxUserID = DataSqlHelper.Instance.GetMaxNo("UserId","HR_SysUser") + 1;

			sql = "insert into HR_SysUser(UserId,UserName,Password) values(" + maxUserID + ", '" + SqlText(username) + "', '" + password + "')";
			DataSqlHelper.Instance.ExecuteNonQuery(sql);

			DataView dv;
			int i;
			sql = "select * from HR_AdminRightList";
			// Every row of HR_AdminRightList becomes a right of the new user, keyed by its Id and
			// FileName.
			dv = DataSqlHelper.Instance.ExecuteDataView(sql,"HR_AdminRightList");

			// The rights are inserted in one transaction, and a failure rolls them all back. The
			// user row inserted above is outside this transaction and is not rolled back.
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				for(i=0;i < dv.Count;i++)
				{
					sql="insert into HR_SysAddRight(UserId,RightId,FileName)" 
						+ "values(" + maxUserID + ", " + dv[i]["Id"].ToString() + ", '" + dv[i]["FileName"].ToString() + "')";

					DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);
				}

				DataSqlHelper.Instance.CommitTransaction();

				return "";
			}
			catch(System.Exception e)
			{
				DataSqlHelper.Instance.RollBackTransaction();
				return e.ToString();
			}

		}

		//前台登陆
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string MemberLogin(string userName,string password)
		{
			try
			{

			DataView dv = new DataView();
			string sql="";

			// The subquery adds the company name from HR_CompanyInfor for the same UserId to the
			// member row.
			sql = "select HR_CompanyUser.*,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_CompanyUser.UserId) as CompanyName from HR_CompanyUser where userName='" + SqlText(userName) + "'";
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_CompanyUser");

			if(dv.Count == 0)
			{
				return "用户名不存在！";
			}

			password=HashCryptString(password+ "{PASSWORD_SALT}","MD5");

			// The comparison is exact and case-sensitive, so the stored value must be the
			// uppercase MD5 hex of the password with the suffix appended.
			if(dv[0]["Password"].ToString() != password)
			{
				return "密码不正确！";
			}

			string lastip=System.Web.HttpContext.Current.Request.UserHostAddress;
			
			// IsNull treats a missing count as 0, so a member's first sign-in sets loginNum to 1.
			sql = "update HR_CompanyUser set loginNum = IsNull(loginNum, 0) + 1, last_LoginDate=getDate(), last_ip='" + lastip + "' where userName='" + SqlText(userName) + "'";
			DataSqlHelper.Instance.ExecuteNonQuery(sql);

            // Each sign-in adds the Login value from HR_AddCents to AccountCent. Both nulls count
            // as 0, and the subquery must return at most one row for SQL Server to accept it.
            DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(Login,0) from HR_AddCents) where userName='"+SqlText(userName)+"'");

			// These session keys mark the member as signed in; CheckLogin and the member pages
			// read FrontUserId.
			System.Web.HttpContext.Current.Session["FrontUserId"] = dv[0]["UserId"].ToString();
			System.Web.HttpContext.Current.Session["FrontMemberType"] = dv[0]["MemberType"].ToString(); 
			
            if(dv!=null)
            {
                dv.Dispose();
            }
			return "";
			}
			catch
			{
			System.Text.StringBuilder strb=new System.Text.StringBuilder();
			strb.Append("连接不上数据库：" + System.Environment.NewLine);
			strb.Append("  1.可能因为网络原因；" + System.Environment.NewLine);
			strb.Append("  2.可能找不到数据库服务器；" + System.Environment.NewLine);
			strb.Append("请与系统管理员联系。");
			return strb.ToString();
			}
		}

		//后台登陆
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string SysUserLogin(string userName,string password)
		{
			try
			{

			DataView dv = new DataView();
			string sql="";

			sql = "select password, UserId, RealName from HR_SysUser where userName='" + SqlText(userName) + "'";
			dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_SysUser");

            password=HashCryptString(password+ "{PASSWORD_SALT}","MD5");
            
            
			if(dv.Count > 0)
			{
				// Column 0 is password because it comes first in the select list.
				if(dv[0][0].ToString() == password)
				{
					string lastip=System.Web.HttpContext.Current.Request.UserHostAddress;

					sql = "update HR_SysUser set loginNum = IsNull(loginNum, 0) + 1, last_LoginDate=getDate(), last_ip='" + lastip + "' where userName='" + SqlText(userName) + "'";

					// The counter update and the login record are committed together. The session
					// is set only after a successful commit.
					DataSqlHelper.Instance.BeginTransaction();
					try
					{
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

						sql = "insert into HR_SysLogin_record(user_Name, login_date, login_ip, login_System) values('" + SqlText(userName) + "', getDate(), '" + lastip + "', '进入系统')";
						DataSqlHelper.Instance.ExecuteNonQueryUseTrans(sql);

						DataSqlHelper.Instance.CommitTransaction();

						System.Web.HttpContext.Current.Session["SysUserId"] = dv[0]["UserId"].ToString();
						System.Web.HttpContext.Current.Session["SysUserName"] = userName;
                        if(dv!=null)
                        {
                            dv.Dispose();
                        }
						return "";
					}
					catch(System.Exception e)
					{
						DataSqlHelper.Instance.RollBackTransaction();
						return e.ToString();
					}
				}
				else
				{
					return "密码不正确！";
				}
			}
			else
			{
				return "用户名不存在！";
			}
			}
			catch
			{
			System.Text.StringBuilder strb=new System.Text.StringBuilder();
			strb.Append("连接不上数据库：" + System.Environment.NewLine);
			strb.Append("  1.可能因为网络原因；" + System.Environment.NewLine);
			strb.Append("  2.可能找不到数据库服务器；" + System.Environment.NewLine);
			strb.Append("请与系统管理员联系。");
			return strb.ToString();
			}
		}

		//检查登陆
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string CheckLogin()
		{
			// Returns the literal text "False" when no member is signed in, otherwise the member's
			// id.
			if(HttpContext.Current.Session["FrontUserId"] == null  ||  HttpContext.Current.Session["FrontUserId"].ToString()=="")
			{
				return "False";
			}
			else
			{
				return HttpContext.Current.Session["FrontUserId"].ToString();
			}
		}

		//检查敏感字符
		[AjaxMethod(HttpSessionStateRequirement.Read)]
		public string CheckBadWord(string inputs)
		{
			string msg="";
			if(FindCar(inputs))
			{
				msg="输入信息中含有敏感字符，请重新输入！";
			}
			return msg;
		}

		
		//检查敏感字符
		private bool FindCar(string parm)
		{
			string sql="select sqlHidden From HR_OperateInfor";
			System.Data.DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView(sql,"HR_OperateInfor");
			// The word list is the first row's sqlHidden value, split on '|'. A missing, null or
			// empty value means no input is rejected.
			if (dv.Count>0 && dv[0][0]!=System.DBNull.Value && dv[0][0].ToString()!="")
			{
				string[] s=dv[0][0].ToString().Split('|');
				for(int i=0;i<s.Length;i++)
				{
					// Matching is a case-insensitive substring test: with the list "abc|xyz", the
					// input "XYZ1" is rejected.
					if(parm.ToLower().IndexOf(s[i].ToLower(),0)>=0)
					{
						return true;
					}
				}
			}
            if(dv!=null)
            {
                dv.Dispose();
            }
			return false;
		}
		
		[AjaxMethod]
		public string Test12()
		{
			return "fsdfs";
		}
		#region 个人修改密码部分
		//修改用户资料密码(企业后台)
		[AjaxMethod(HttpSessionStateRequirement.Read)]
		public string UpdateCompanyPassword(string oldPassword,string newPassword)
		{
			// The user id comes from the session and is placed in the SQL as a bare number.
			string userID=HttpContext.Current.Session["FrontUserId"].ToString();
			string password=HashCryptString(oldPassword+"{PASSWORD_SALT}","MD5");
			string sql="select Count(userId) from HR_CompanyUser where userId="+userID+" and password='" + password + "'";

			DataView dv = new DataView();

			try
			{
				dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_CompanyUser");
				// COUNT without GROUP BY always returns one row, so the decision rests on that
				// count being 0.
				if(dv.Count > 0  &&  int.Parse(dv[0][0].ToString()) == 0)
				{
					return "旧密码不正确";
				}

                password=HashCryptString(newPassword+"{PASSWORD_SALT}","MD5");  
                
				sql = "update HR_CompanyUser set password='" + password + "' where userId=" + userID;
				DataSqlHelper.Instance.ExecuteNonQuery(sql);

                if(dv!=null)
                {
                    dv.Dispose();
                }
				return "";

			}
			catch(System.Exception e)
			{
				return e.ToString();
			}
		
		}
		//修改管理员密码(后台)
		[AjaxMethod(HttpSessionStateRequirement.Read)]
		public string UpdateSysPassword(string oldPassword,string newPassword)
		{
			// Same flow as the member version, but keyed by the administrator's SysUserId and the
			// HR_SysUser table.
			string userID=HttpContext.Current.Session["SysUserId"].ToString();
			string password=HashCryptString(oldPassword+"{PASSWORD_SALT}","MD5");
			string sql="select Count(userId) from HR_SysUser where userId="+userID+" and password='" + password + "'";

			DataView dv = new DataView();

			try
			{
				dv=DataSqlHelper.Instance.ExecuteDataView(sql,"HR_SysUser");
				if(dv.Count > 0 && int.Parse(dv[0][0].ToString()) == 0)
				{
					return "旧密码不正确";
				}

                password=HashCryptString(newPassword+"{PASSWORD_SALT}","MD5");

				sql = "update HR_SysUser set password='" + password + "' where userId=" + userID;
				DataSqlHelper.Instance.ExecuteNonQuery(sql);

                if(dv!=null)
                {
                    dv.Dispose();
                }
				return "";

			}
			catch(System.Exception e)
			{
				return e.ToString();
			}
		
		}
		#endregion
	}
}
