/*
 * Sends HTML notification mail through the jmail SMTP component, taking server and login from the
 * first HR_MailInfor row and the site name, url and contact address from the first HR_BaseInfor
 * row. SendCompanyMail, SendRegisterMail and SendWareMail each check their own on/off column, look
 * up recipient and placeholder values, fill a FormatMailModel template and pass subject and body
 * to MailSend. MailSend rethrows failures, while the three senders discard any exception raised
 * inside their try blocks.
 */
namespace PelviLin.PririVik_Base
{
	using System;
	using System.Data;
	using jmail;

	/// <summary>
	/// SendMail 的摘要说明。
	/// </summary>
	public class SendMail
	{
		/// <summary>
		/// Shared object behind Instance, null until first read.
		/// </summary>
		private static SendMail instance=null;
		private SendMail()
		{
		}

		public void MailSend(string subject,string body,string sendMail,string toEmail)
		{
			try
			{
				SMTPMailClass oMsg=new SMTPMailClass();
				DataView dvMail=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_MailInfor","HR_MailInfor");
				DataView dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select name, url, Email From HR_BaseInfor","HR_BaseInfor");
				// When HR_MailInfor has no rows nothing is sent and no error is raised;
				// HR_BaseInfor must have a row, since its first row gives the sender display name.
				if(dvMail.Count>0)
				{
					string SERVER=dvMail[0]["Smtp"].ToString();           
					string fromName=dvMail[0]["UserName"].ToString();
					string pass=dvMail[0]["Password"].ToString();
					string domainName=dvMail[0]["domainName"].ToString();
					oMsg.Message.Subject=subject;
					// UserName and domainName are joined with no separator, so together they must
					// form the whole sender address.
					oMsg.Sender=dvMail[0]["UserName"].ToString()+domainName; 
					oMsg.SenderName=dv[0]["Name"].ToString();           
					oMsg.AddRecipient(toEmail);
					oMsg.Message.MailServerUserName=fromName;
					oMsg.Message.MailServerPassWord=pass; 
					oMsg.Message.MailDomain=domainName;
					oMsg.HTMLBody=body; //邮件内容           

					oMsg.Charset="gb2312";
					oMsg.ISOEncodeHeaders=false;
					oMsg.Priority=3;
					oMsg.ServerAddress=SERVER;
					oMsg.Execute();
					oMsg.Close();
					oMsg=null;
				}
				if(dvMail != null)
					dvMail.Dispose();
				if(dv != null)
					dv.Dispose();
			}
			catch(Exception excep)
			{
				// Rethrown as a plain Exception whose message is the original's full text and
				// stack trace, so the original exception type is lost.
				throw new Exception(excep.ToString());
			}
		}

		public void MailSend1(string subject,string body,string sendMail,string toEmail)
		{
		}

		/// <summary>
		/// Mails the company whose UserId equals companyId about a new on-site message, only when
		/// CustomerSend is 1; IsNull makes a NULL flag count as off.
		/// </summary>
		public void SendCompanyMail(int companyId)
		{
			try
			{
				DataView dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select IsNull(CustomerSend, 0) from HR_MailInfor","HR_MailInfor");
				if(dv1.Count>0)
				{
					if(dv1[0][0].ToString()=="1")
					{   
						dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select HR_CompanyInfor.CompanyName as CompanyName, HR_CompanyInfor.Email as Email from HR_CompanyInfor where HR_CompanyInfor.UserId="+companyId.ToString(),"HR_CompanyInfor");
						if(dv1.Count>0)
						{
							DataView dv =Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select name, url, Email From HR_BaseInfor","HR_BaseInfor");
							System.Text.StringBuilder headBuilder=new System.Text.StringBuilder();
							headBuilder.Append(dv[0]["Name"].ToString()+"系统站内留言通知！");
							string site="<a href='"+dv[0]["url"].ToString()+"' target='_blank'>"+dv[0]["name"].ToString()+"</a>";
							// Placeholders and values pair by position: the company name, the
							// current server time, and an anchor built from the site url and name.
							ModelInfor[] modelInfor=PelviLin.HRb2b_Base.FormatMailModel.Instance.InstanceModelInfor(new string[]{"[CompanyInfor]","[AddDate]","[SiteContent]"},new string[]{dv1[0]["CompanyName"].ToString(),DateTime.Now.ToString(),site});
							string bodyBuilder=PelviLin.HRb2b_Base.FormatMailModel.Instance.FillCompanyLanguageModel(modelInfor);
							MailSend(headBuilder.ToString(),bodyBuilder,dv[0]["Email"].ToString(),dv1[0]["Email"].ToString());
						}
					}
				}
				if(dv1 != null)
					dv1.Dispose();
			}
			catch
			{}
		}

		/// <summary>
		/// Mails login details to a new registrant when RegisterSend is 1; companyName fills
		/// [MailBody], and userName and password go into the body as given.
		/// </summary>
		public void SendRegisterMail(string toEmail,string companyName,string userName,string password)
		{
			try
			{
				DataView dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select IsNull(RegisterSend, 0) from HR_MailInfor","HR_MailInfor");
				if(dv1.Count>0)
				{
					if(dv1[0][0].ToString()=="1")
					{
						dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select name, url, Email From HR_BaseInfor","HR_BaseInfor");
						if(dv1.Count>0)
						{
							System.Text.StringBuilder headBuilder=new System.Text.StringBuilder();
							headBuilder.Append(dv1[0]["Name"].ToString()+"系统注册通知！");
							string site="<a href='"+dv1[0]["url"].ToString()+"' target='_blank'>"+dv1[0]["Name"].ToString()+"</a>";
							ModelInfor[] modelInfor=PelviLin.HRb2b_Base.FormatMailModel.Instance.InstanceModelInfor(new string[]{"[MailBody]","[UserName]","[Password]","[SiteContent]"},new string[]{companyName,userName,password,site});
							string bodyBuilder=PelviLin.HRb2b_Base.FormatMailModel.Instance.FillRegisterModel(modelInfor);
							MailSend(headBuilder.ToString(),bodyBuilder,dv1[0]["Email"].ToString(),toEmail);
						}
					}
				}
				if(dv1 != null)
					dv1.Dispose();
			}
			catch
			{}
		}

		public void SendWareMail(int wareId)
		{
			// This query sits outside the try block, so its errors reach the caller.
			DataView dv2=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * From HR_OperateInfor","HR_OperateInfor");
			string houzhui="";
			// Suffix for the detail page: .html when CreateHtml is 1, .aspx otherwise, and empty
			// when HR_OperateInfor has no rows.
			if(dv2.Count>0)
			{
				if(dv2[0]["CreateHtml"].ToString()=="1")
				{
					houzhui =".html";
				}
				else
				{
					houzhui =".aspx";
				}
			}
			try
			{
				DataView dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select IsNull(WareSend, 0) from HR_MailInfor","HR_MailInfor");
				if(dv1.Count>0)
				{
					if(dv1[0][0].ToString()=="1")
					{
						// Joins the listing to its owner by userId, giving the owner's name and
						// Email plus the listing title as subject.
						dv1=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select HR_CompanyInfor.CompanyName as CompanyName, HR_CompanyInfor.Email as Email,HR_WareInfor.WareTitle as subject from HR_WareInfor,HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.userId and HR_WareInfor.WareId="+wareId.ToString(),"HR_WareInfor");
						if(dv1.Count>0)
						{
							DataView dv =Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select name, url, Email From HR_BaseInfor","HR_BaseInfor");
							System.Text.StringBuilder headBuilder=new System.Text.StringBuilder();
							headBuilder.Append(dv[0]["Name"].ToString()+"系统商机留言通知！");
							// For wareId 15 with CreateHtml 1, the site url is followed directly
							// by SellDetail/15.html, and the link text is the listing title.
							string url="<a href='"+dv[0]["url"].ToString()+"SellDetail/"+wareId.ToString()+houzhui+"' target=_blank>"+dv1[0]["Subject"].ToString()+"</a>";
							string site="<a href='"+dv[0]["url"].ToString()+"' target='_blank'>"+dv[0]["name"].ToString()+"</a>";
							ModelInfor[] modelInfor=PelviLin.HRb2b_Base.FormatMailModel.Instance.InstanceModelInfor(new string[]{"[CompanyInfor]","[WareInfor]","[AddDate]","[SiteContent]"},new string[]{dv1[0]["CompanyName"].ToString(),url,DateTime.Now.ToString(),site});
							string bodyBuilder=PelviLin.HRb2b_Base.FormatMailModel.Instance.FillWareLanguageModel(modelInfor);
							MailSend(headBuilder.ToString(),bodyBuilder,dv[0]["Email"].ToString(),dv1[0]["Email"].ToString());
						}
					}
				}
				if(dv1 != null)
					dv1.Dispose();
			}
			catch
			{}
		}
		/// <summary>
		/// Creates the object on first read and returns that same object afterwards; the private
		/// constructor leaves this as the only way to get one.
		/// </summary>
		public static SendMail Instance
		{
			get{
				if(instance==null)
				{
					instance=new SendMail();
				}
				return instance;
			}
		}
	}
}
