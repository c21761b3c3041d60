/*
 * Checks page-access permissions and changes passwords against user and permission tables, reached
 * through an OLE DB connection string read from configuration. check_popedom maps a user to
 * permission groups, joins each group's module value into a '#'-separated list, looks up the id of
 * the requested page and searches the list for it, reporting the outcome as a numeric code.
 * change_password verifies the old password with a count query before it updates. Each method
 * opens its own connection, closes it in a finally block, and uses the clientcheck helpers for
 * null and quote handling.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using System.Configuration;
using nordemex.clientcheck;
namespace telnoren.UserManage
{
	public class UserManage
	{

		/// <summary>
		/// Read once in the constructor from the SqlDSN1 app setting and used as the OLE DB
		/// connection string for every query.
		/// </summary>
		private string ls_connection = "";
		public UserManage()
		{

			ls_connection = System.Configuration.ConfigurationSettings.AppSettings["SqlDSN1"];
		
		}

		/// 功能：检查用户是否有权限操作资源
		/// 输入：param=str_username      用户名
		///       param=str_url           http请求中的页面，应为Root/auto_budget/main_frame.aspx这样的形式
		//        return                  1 检查的用户或者资源名称不对
		//                                0 OK
		//                                2 打开用户信息表失败
		//                                3 用户无任何权限
		//                                4 打开资源表失败
		//                                5 无权限（多权限）
		//                                6 无权限（单权限）
		//                                7 可能打开权限信息表失败
		//                                8 聚合运算过程出错
		// 备注：初始版本0.1 

		public int check_popedom(string str_username, string str_url)
		{

			string[] ls_split;
			string ls_real_url = "";


			// A url with no '/' before its last character returns 1. Otherwise the text is split
			// into at most ten parts and the last part is the page name, so
			// "Root/auto_budget/main_frame.aspx" gives "main_frame.aspx".
			if(str_url.IndexOf("/",0,str_url.Length-1)>=0)
			{
				ls_split = str_url.Split("/".ToCharArray(),10);
				ls_real_url = ls_split[ls_split.Length-1];

			}

			else return 1;

			OleDbConnection myconn = new OleDbConnection();
			OleDbCommand mycommand;
			OleDbDataReader mydataset;
			int li_popedominfor = 0;
			string ls_popedominfor = "";
			string ls_temp = "";
			int li_j = 0;
			int li_i = 0;
			DataView mydataview = new DataView();

			OleDbDataAdapter myadapter = new OleDbDataAdapter();
			DataSet myset = new DataSet();
			clientcheck myClientcheck = new clientcheck();

			try
			{
				// The admin user passes before any database access.
				if(str_username == "admin") return 0;                 //超级用户，检查通过
				myconn.ConnectionString = ls_connection;
				myconn.Open();
				mycommand = new OleDbCommand();
				mycommand.Connection = myconn;
				mycommand.CommandText = "SELECT popedom_id FROM system_userinfor WHERE username=?";
				mycommand.Parameters.Add(new OleDbParameter("username", myClientcheck.replace_null(str_username)));
				myadapter.SelectCommand = mycommand;
			
				myadapter.Fill(myset,"system_userinfor");
				// Cleared so that the group query below, which puts its id straight into the text,
				// runs with no leftover parameter.
				mycommand.Parameters.Clear();
				mydataview = myset.Tables[0].DefaultView;
				if(mydataview.Count == 0)   return 2;
				// Each row holds one group id. Each group's non-empty systemModule value is
				// appended with '#' separators, so groups holding "3" and "5" give "3#5".
				for(li_i=0;li_i<mydataview.Count;li_i++)  //用户可能有很多组，一个个检查
				{
					li_popedominfor = int.Parse(mydataview[li_i]["popedom_id"].ToString());


					mycommand.CommandText = "SELECT systemModule FROM System_popedomgroup WHERE id="+li_popedominfor.ToString();
					mydataset = mycommand.ExecuteReader();
					if(mydataset.Read())
					{
						// Runs once and reads only column 0. The quote-doubled value is used just
						// to test for emptiness, while the raw string is what gets appended.
						for(li_j=0;li_j<1;li_j++)
						{
							ls_temp = myClientcheck.replace_char(mydataset.GetValue(li_j).ToString());
							if(ls_temp != "")
								if(ls_popedominfor == "") ls_popedominfor = mydataset.GetString(li_j);
								else ls_popedominfor = ls_popedominfor+"#"+mydataset.GetString(li_j);
						}
					}
					mydataset.Close();
				}


				if(ls_popedominfor == "")   return 3;                  //该用户未分配
				// Reuses li_popedominfor to hold the id of the requested page. An unknown page
				// returns 4.
				mycommand.CommandText = "SELECT id FROM System_popedomclass WHERE popedom_url=?";
				mycommand.Parameters.Add(new OleDbParameter("popedom_url", ls_real_url));
				mydataset = mycommand.ExecuteReader();
				if(mydataset.Read()) li_popedominfor = mydataset.GetInt32(0);
				else
				{
					mydataset.Close();
					return 4;
				}
				mydataset.Close();
				if(ls_popedominfor != "")
				{

					// When a '#' is present, every token is compared with the page id as text, so
					// "3#5" grants id 5 (code 0) and refuses id 7 (code 5). A single value must
					// equal the id exactly (code 0 or 6).
					if(ls_popedominfor.IndexOf("#",0,ls_popedominfor.Length-1)>=0)
					{
						foreach(string s in ls_popedominfor.Split("#".ToCharArray(),400))
							if(s == li_popedominfor.ToString()) 
								return 0;          //检查通过
						return 5;                //该用户没有该资源的访问权限（拥有多个权限）
					}
					else if(ls_popedominfor == li_popedominfor.ToString()) return 0;    //检查通过
					else return 6;        //该用户没有该资源的访问权限(拥有一个权限)

				}
				else return 7;
			}

			
			catch
			{
				// Any exception, including a non-numeric popedom_id or a failed open, becomes code
				// 8.
				return 8;
			}

			finally
			{
				if((myconn != null))
				{
					if(myconn.State == ConnectionState.Open) myconn.Close();
					myconn = null;
				}
			}




		
		}


		/// 功能：修改资源库中的密码
		/// 输入：			str_username	用户名
		///					str_oldpassword	旧密码
		///					str_newpassword	新密码
		///					str_error		系统错误消息，在return = 2 时有效
		///					return			1 资源库中没有该用户或者原密码错误
		///						            0 OK
		///							        2 资源库无法打开或执行出错
		/// 备注：初始版本0.1

		public int change_password(string str_username,string str_oldpassword,string str_newpassword, ref string str_error)
		{
			OleDbConnection myconn = new OleDbConnection();
			OleDbCommand mycommand = new OleDbCommand();
			string ls_username = str_username == null ? "" : str_username;
			try
			{
				myconn.ConnectionString = ls_connection;
				myconn.Open();
				mycommand.CommandType = CommandType.Text;
				mycommand.Connection = myconn;
				// The old password must match a row for this username. Only then is the update
				// issued; otherwise the method returns 1.
				mycommand.CommandText = "SELECT Count(*) FROM system_userinfor WHERE username=? and password=?";
				mycommand.Parameters.Add(new OleDbParameter("username", ls_username));
				mycommand.Parameters.Add(new OleDbParameter("password", str_oldpassword == null ? "" : str_oldpassword));
				OleDbDataReader myreader;
				myreader = mycommand.ExecuteReader();
				if(myreader.Read() && myreader.GetInt32(0) >0)
				{
					myreader.Close();
					// OLE DB binds '?' markers by position, so the parameters are cleared and
					// re-added as password then username to match the UPDATE text.
					mycommand.Parameters.Clear();
					mycommand.CommandText ="UPDATE system_userinfor SET password=? WHERE username=?";
					mycommand.Parameters.Add(new OleDbParameter("password", str_newpassword == null ? "" : str_newpassword));
					mycommand.Parameters.Add(new OleDbParameter("username", ls_username));
				
					mycommand.ExecuteNonQuery();
					return 0;

				}
				else
				{
					myreader.Close();
					return 1;
				}

			}
			catch(Exception x)
			{
				// Only this path writes str_error. On codes 0 and 1 the caller's value is left as
				// it was.
				str_error = x.Message;
				return 2;
			}


			finally
			{
				if((myconn != null))
				{
					if(myconn.State == ConnectionState.Open) myconn.Close();
					myconn = null;
				}
			}




		}
	}

}
