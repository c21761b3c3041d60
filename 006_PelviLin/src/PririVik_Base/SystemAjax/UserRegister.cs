/*
 * Serves Ajax calls for registration and login: duplicate checks on company, user, news and person
 * names, a session verification-code comparison, password hashing, two stored-procedure logins and
 * company registration. The duplicate checks count matching rows through CommonService.GetNum with
 * the value quoted into a WHERE clause. The company and user checks also test the value against a
 * pipe-separated name list read from HR_OperateInfor by CheckIsHidden. Registration and both
 * logins append the same suffix before MD5 hashing, so a login hash can only equal the stored one
 * while every path keeps that suffix. SaveCompanyInfor sends its fields through ExecuteProcedure,
 * then adds points, may send mail and may write the new user into the session.
 */
using System;
using System.Data;
using System.Configuration;
using SystemControls.SqlHelper;
using System.Web;
using Quatalin.SystemManage.SqlHelper;
using JalneMex.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;
using System.Web.Security;
using Ajax;
using System.Web.Configuration;

namespace PelviLin.PririVik_Base.SystemAjax
{
    public class UserRegister
    {
        [AjaxMethod]
        public string CheckIsCompanyName(string ControlValue)
        {
            // Single quotes are doubled and null is compared as an empty string, so a value such
            // as A'B is sent as 'A''B'.
            if (CommonService.Instance.GetNum("HR_CompanyInfor", "where CompanyName='" + (ControlValue ?? "").Replace("'", "''") + "'") > 0)
            {
                return "公司名称重复";
            }
            // A name with no company row is still reported as a duplicate, with the same message,
            // when it equals any entry of the HR_OperateInfor list.
            if (CheckIsHidden(ControlValue) > 0)
            {
                return "公司名称重复";
            }
            // "right" means no conflict was found; every other return value is the message text.
            return "right";
        }

        [AjaxMethod]
        public string CheckIsCompanyUser(string ControlValue)
        {
            if (CommonService.Instance.GetNum("HR_CompanyUser", "where userName='" + (ControlValue ?? "").Replace("'", "''") + "'") > 0)
            {
                return "用户名重复";
            }
            if (CheckIsHidden(ControlValue) > 0)
            {
                return "用户名重复";
            }
            return "right";
        }

        [AjaxMethod]
        public int CheckIsHidden(string userName)
        {
            string hiddenuser=string.Empty;
            // Joining the two columns with '|' lets one Split cover both lists; columns holding
            // "a|b" and "c" give "a|b|c".
            DataView mydata = DataSqlHelper.Instance.ExecuteDataView("select hiddenUser + '|' + SqlHidden from HR_OperateInfor", "HR_OperateInfor");
            if (mydata.Count > 0)
            {
                // Only the first settings row is read.
                hiddenuser = mydata[0][0].ToString();
            }
            // With no row, hiddenuser stays empty and Split yields one empty entry, so an empty
            // userName returns 1 while a null one returns 0.
            string[] hidden = hiddenuser.Split('|');
            for (int i = 0; i < hidden.Length; i++)
            {
                // The == comparison is ordinal and case-sensitive, so "Admin" does not match
                // "admin".
                if (userName == hidden[i])
                {
                    return 1;
                }
            }
            return 0;
        }

        [AjaxMethod]
        public string CheckIsNewsName(string ControlValue)
        {
            if (CommonService.Instance.GetNum("HR_NewsInfor", "where NewsTitle='" + (ControlValue ?? "").Replace("'", "''") + "'") > 0)
            {
                return "新闻名称重复";
            }
            return "right";
        }

        [AjaxMethod]
        public string CheckIsPersonUser(string userName)
        {
            // Unlike the other checks, this one returns an empty string rather than "right" when
            // the name is free, and it does not consult the hidden list.
            if (CommonService.Instance.GetNum("HR_PersonUser", "where userName='" + (userName ?? "").Replace("'", "''") + "'") > 0)
            {
                return "用户名重复！";
            }
            else
            {
                return "";
            }
        }

        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string CheckValidCode(string ControlValue)
        {
            // A missing session entry fails before ToString is reached; otherwise the match must
            // be exact and case-sensitive.
            if (HttpContext.Current.Session["ValidCode"] == null || ControlValue != HttpContext.Current.Session["ValidCode"].ToString())
            {
                return "验证码错误";
            }
            return "right";
        }
        /// <summary>
        /// 名称：公用执行存储过程
        /// 功能：执行存储过程
        /// </summary>
        public int ExecuteProcedure(string ProcedureName, string[][] Params)
        {
            // SaveCompanyInfor treats -1 as failure. Because exceptions are rethrown, -1 is
            // returned only when ExecuteNonQuery itself returns it, as SQL Server does when the
            // procedure reports no row counts.
            int n = -1;

            SqlConnection sqlconnection_parent = new SqlConnection();
            // The connection string is the first value stored under the MSqlDSN appSettings key.
            sqlconnection_parent.ConnectionString = System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0].ToString();

            SqlCommand command5 = new SqlCommand(ProcedureName, sqlconnection_parent);

            if (sqlconnection_parent.State == ConnectionState.Closed)
            {
                sqlconnection_parent.Open();
            }
            command5.CommandType = CommandType.StoredProcedure;
            try
            {
                int count = Params.Length;
                for (int i = 0; i < count; i++)
                {
                    // Each inner array is {name, value}, and every value is sent as VarChar text,
                    // so {"UserID","42"} passes the string "42". An inner array with fewer than
                    // two entries throws IndexOutOfRangeException.
                    command5.Parameters.Add(@Params[i][0], SqlDbType.VarChar).Value = Params[i][1];
                }
                n = command5.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close and Dispose run whether the procedure succeeded or threw.
                sqlconnection_parent.Close();
                sqlconnection_parent.Dispose();
            }

            return n;
        }

        [AjaxMethod]
        public string HashCryptString(string strText, string method)
        {
            // The MD5 branch returns FormsAuthentication's uppercase hex digest.
            if (method == "MD5")
            {
                strText = FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "MD5");
                return strText;
            }
            // The SHA1 branch hashes twice. It first produces the hex digest, then takes SHA1 of
            // that string's bytes and decodes the 20 raw bytes back to text with the server's
            // default code page.
            if (method == "SHA1")
            {
                strText = FormsAuthentication.HashPasswordForStoringInConfigFile(strText, "SHA1");
                SHA1 encryptSHA1 = new SHA1CryptoServiceProvider();
                strText = Encoding.Default.GetString(encryptSHA1.ComputeHash(Encoding.Default.GetBytes(strText)));
            }
            // Method names are matched case-sensitively, so "md5" or "SHA256" return strText
            // unchanged.
            return strText;
        }


        

        [AjaxMethod]
        public string MemberLoginCheck(string HRUserName, string HRPassWord)
        {
            SqlConnection sqlconnection_parent = new SqlConnection();
            sqlconnection_parent.ConnectionString = System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0].ToString();

            // The stored procedure decides the outcome; this method only passes the name and hash
            // and reads back @Error.
            SqlCommand command5 = new SqlCommand("dbo.PririVik_MemberLogin", sqlconnection_parent);
            command5.CommandType = CommandType.StoredProcedure;

            //参数名 参数类型 参数长度
            command5.Parameters.Add("@HRUserName", SqlDbType.VarChar, 50);
            command5.Parameters.Add("@HRPassWord", SqlDbType.VarChar, 100);

            command5.Parameters["@HRUserName"].Value = HRUserName;

            // The same suffix is appended in SaveCompanyInfor, which lets this hash match the one
            // stored at registration.
            HRPassWord = HashCryptString(HRPassWord + "{PASSWORD_SALT}", "MD5");
            command5.Parameters["@HRPassWord"].Value = HRPassWord;


            command5.Parameters["@HRUserName"].Direction = ParameterDirection.Input;
            command5.Parameters["@HRPassWord"].Direction = ParameterDirection.Input;

            command5.Parameters.Add("@Error", SqlDbType.NVarChar, 50);
            // @Error is output-only, so this initial "1" is not sent. The method returns whatever
            // the procedure writes, and a NULL output becomes "".
            string Error = "1";
            command5.Parameters["@Error"].Value = Error;
            command5.Parameters["@Error"].Direction = ParameterDirection.Output;

            if (sqlconnection_parent.State == ConnectionState.Closed)
            {
                sqlconnection_parent.Open();
            }
            command5.ExecuteNonQuery();
            Error = command5.Parameters["@Error"].Value.ToString();


            if (sqlconnection_parent.State == ConnectionState.Open)
            {
                sqlconnection_parent.Close();
            }
            sqlconnection_parent.Dispose();
            return Error;
        }

        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string SaveCompanyInfor(string[] Infor)
        {
            string flag = "0";
            DateTime nowdate = DateTime.Today;
            // The end date is one year after today at midnight. Registering on day d gives d+365
            // days at 00:00:00, formatted with the server culture.
            nowdate = nowdate.AddDays(365);
            string nowdateString = nowdate.ToString();
            // The new id is one more than the current maximum UserId, for example 57 when the
            // highest is 56. The same id is reused for the points update and the session.
            int UserKey = DataSqlHelper.Instance.GetMaxNo("UserId", "HR_CompanyInfor") + 1;
            // Infor is positional: 19 is the user name, 20 the password, 21 and 22 the question
            // and answer, 9 the company name and 4 the email. Fewer than 23 entries throws
            // IndexOutOfRangeException.
            string passstring = HashCryptString(Infor[20] + "{PASSWORD_SALT}", "MD5");

            int state = 1;
            DataView defaultset10 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_OperateInfor", "HR_OperateInfor");
            if (defaultset10.Count > 0)
            {
                // CommonMemberConfirm "1" stores state 3; any other value, or a missing settings
                // row, stores state 1.
                if (defaultset10[0]["CommonMemberConfirm"].ToString() == "1")
                {
                    state = 3;
                }
                else
                {
                    state = 1;
                }
            }
            string[][] Params ={
                new string[]{"UserID",UserKey.ToString()}
                ,new string[]{"UserName",Infor[19]}
                ,new string[]{"Password",passstring}
                ,new string[]{"Question",Infor[21]}
                ,new string[]{"Result",Infor[22]}
                ,new string[]{"State",state.ToString()}
                ,new string[]{"CompanyName",Infor[9]}
                ,new string[]{"CompanyType",Infor[8]}
                ,new string[]{"CountryID",Infor[10]}
                ,new string[]{"ProvinceID",Infor[11]}
                ,new string[]{"CityID",Infor[12]}
                ,new string[]{"TownID",Infor[13]}
                ,new string[]{"Address",Infor[14]}
                ,new string[]{"MainDirection",Infor[16]}
                ,new string[]{"SaleProduct",Infor[17]}
                ,new string[]{"BuyProduct",Infor[18]}
                ,new string[]{"BigID",Infor[15]}
                ,new string[]{"RealName",Infor[1]}
                ,new string[]{"Sex",Infor[2]}
                ,new string[]{"Department",Infor[3]}
                ,new string[]{"Email",Infor[4]}
                ,new string[]{"Tel",Infor[5]}
                ,new string[]{"Fax",Infor[6]}
                ,new string[]{"Phone",Infor[7]}
                ,new string[]{"EndDate",nowdateString}//截止日期 
            };
            // Only -1 stops registration; any other count proceeds to points, mail and session.
            if (ExecuteProcedure("dbo.PririVik_CompanyInfor_Add", Params) == -1)
            {
                return "数据库连接错误，请稍候再注册";
            }

            // Adds the RegSucess value from HR_AddCents to the new user's AccountCent, treating
            // NULL as 0 on both sides.
            DataSqlHelper.Instance.ExecuteNonQuery("Update HR_CompanyUser set AccountCent=isnull(AccountCent,0) +(select isnull(RegSucess,0) from HR_AddCents) where UserId=" + UserKey.ToString());
            DataView ds1 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_MailInfor", "HR_MailInfor");
            if (ds1.Count > 0 && ds1[0]["RegisterSend"].ToString()=="1")
            {
                // The mail receives the email, company name, user name and the password as typed,
                // not its hash.
                SendMail.Instance.SendRegisterMail(Infor[4], Infor[9], Infor[19], Infor[20]);
            }
            // Settings are read again. The result is "1", with the session populated, only when
            // CommonMemberConfirm is "1"; otherwise it is "0".
            defaultset10 = DataSqlHelper.Instance.ExecuteDataView("select * from HR_OperateInfor", "HR_OperateInfor");
            if (!(defaultset10.Count > 0))
            {
                return flag;
            }
            if (defaultset10[0]["CommonMemberConfirm"].ToString() == "1")
            {
                flag = "1";
                // These session writes depend on the ReadWrite session requirement declared on the
                // attribute.
                HttpContext.Current.Session["FrontUserId"] = UserKey.ToString();
                HttpContext.Current.Session["FrontMemberType"] = 1;
                return flag;
            }

            return "0";
        }

        [AjaxMethod]
        public string SysLoginCheck(string HRUserName, string HRPassWord)
        {
            SqlConnection sqlconnection_parent = new SqlConnection();
            sqlconnection_parent.ConnectionString = System.Configuration.ConfigurationManager.AppSettings.GetValues("MSqlDSN")[0].ToString();

            // Same flow as MemberLoginCheck, but it calls the system-user procedure and declares
            // the parameters as NVarChar.
            SqlCommand command5 = new SqlCommand("dbo.PririVik_SysUserLogin", sqlconnection_parent);
            command5.CommandType = CommandType.StoredProcedure;

            //参数名 参数类型 参数长度
            command5.Parameters.Add("@HRUserName", SqlDbType.NVarChar, 50);
            command5.Parameters.Add("@HRPassWord", SqlDbType.NVarChar, 100);

            HRPassWord = HashCryptString(HRPassWord + "{PASSWORD_SALT}", "MD5");
            command5.Parameters["@HRUserName"].Value = HRUserName;
            command5.Parameters["@HRPassWord"].Value = HRPassWord;

            command5.Parameters["@HRUserName"].Direction = ParameterDirection.Input;
            command5.Parameters["@HRPassWord"].Direction = ParameterDirection.Input;

            command5.Parameters.Add("@Error", SqlDbType.NVarChar, 50);
            string Error = "1";
            command5.Parameters["@Error"].Value = Error;
            command5.Parameters["@Error"].Direction = ParameterDirection.Output;

            if (sqlconnection_parent.State == ConnectionState.Closed)
            {
                sqlconnection_parent.Open();
            }
            command5.ExecuteNonQuery();
            Error = command5.Parameters["@Error"].Value.ToString();

            if (sqlconnection_parent.State == ConnectionState.Open)
            {
                sqlconnection_parent.Close();
            }

            sqlconnection_parent.Dispose();

            return Error;
        }


    }
}
