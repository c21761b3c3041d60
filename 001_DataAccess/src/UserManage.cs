/*
 * Checks a login: looks up the user row by a parameterized username, adding the department name
 * through a subquery, then compares the trimmed stored password with the supplied one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace DataAccess
{
	/// <summary>
	///UserManage 的摘要说明。
	/// </summary>
	public class UserManage
	{
		public UserManage()
		{
		}

		//用户登陆
		public int UserLogin(string userName,string password,ref DataView myDv)
		{
			SqlConnection conn=new SqlConnection();
			SqlCommand cmd=new SqlCommand();
			SqlHelper helper=new SqlHelper();
			string select_sql="";

			conn=helper.GetConnection();
			cmd=helper.GetCommand(conn);
			select_sql="select *,(select department_name from system_department where system_department.department_id=system_userinfor.attach_company) as department_name from system_userinfor where username=@username";
			cmd.CommandText=select_sql;
			cmd.Parameters.AddWithValue("@username",userName==null?"":userName);
			SqlDataAdapter adapter=new SqlDataAdapter(cmd);
			DataSet ds=new DataSet();
			adapter.Fill(ds,"system_userinfor");
			myDv=ds.Tables[0].DefaultView;
			helper.DisposResource(conn);
			
			if(myDv.Count > 0)
				//用户密码正确
				if(Convert.ToString(myDv[0]["password"]).Trim()==(password==null?"":password))
					return 0;
				//用户密码不正确
				else
					return 2;
			else
				return 1;
			
		}
	}
}
