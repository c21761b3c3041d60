// Stand-in written for this project for the jmail mail component (jmail.SMTPMailClass); not the original.
// Execute sends the message through System.Net.Mail to the SMTP server at ServerAddress ("host" or "host:port"),
// logging in with Message.MailServerUserName/MailServerPassWord when a user name is set; a failure is thrown.
namespace jmail
{
	using System;
	using System.Collections;
	using System.Net;
	using System.Net.Mail;
	using System.Text;

	public class Message
	{
		public string Subject = "";
		public string MailServerUserName = "";
		public string MailServerPassWord = "";
		// The HELO domain; System.Net.Mail names the machine itself, so it is kept only.
		public string MailDomain = "";
	}

	public class SMTPMailClass
	{
		private Message message = new Message();
		private ArrayList recipients = new ArrayList();

		public string Sender = "";
		public string SenderName = "";
		public string HTMLBody = "";
		public string Charset = "utf-8";
		public string ServerAddress = "";
		// Headers are encoded by System.Net.Mail in Charset whatever this says; it is kept only.
		public bool ISOEncodeHeaders = true;
		public int Priority = 3;

		public Message Message
		{
			get { return message; }
		}

		public void AddRecipient(string address)
		{
			recipients.Add(address);
		}

		public bool Execute()
		{
			Encoding encoding = Encoding.GetEncoding(Charset);
			using (MailMessage mail = new MailMessage())
			{
				mail.From = new MailAddress(Sender, SenderName, encoding);
				foreach (string address in recipients)
				{
					mail.To.Add(address);
				}
				mail.Subject = message.Subject;
				mail.SubjectEncoding = encoding;
				mail.Body = HTMLBody;
				mail.BodyEncoding = encoding;
				mail.IsBodyHtml = true;
				mail.Priority = Priority < 3 ? MailPriority.High : (Priority > 3 ? MailPriority.Low : MailPriority.Normal);

				string[] server = ServerAddress.Split(':');
				SmtpClient client = new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25);
				if (message.MailServerUserName != "")
				{
					client.Credentials = new NetworkCredential(message.MailServerUserName, message.MailServerPassWord);
				}
				client.Send(mail);
			}
			return true;
		}

		public void Close()
		{
			recipients.Clear();
		}
	}
}
