/*
 * Exercises the Ajax, rich-text editor and mail parts through the running site. A page registers
 * JavaScript proxies whose Ajax_Call names the handler path. Call finds that path in the page just
 * loaded, posts the JSON arguments there and reads back a value/error answer. Register builds on
 * Call, and SmtpSink is a one-session SMTP server on a background thread that the mail tests here
 * and in MiniSiteTests point HR_MailInfor at.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

// The stand-ins in stubs/ at work in the running site: Ajax proxies and handler,
// FCKeditor postback, jmail through PririVik_Base.SendMail.
[Collection("site")]
public class StubsTests
{
	readonly SiteFixture site;

	public StubsTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// The field names match the JSON keys of the handler's answer; JavaScriptSerializer fills
	/// public fields by name.
	/// </summary>
	class Answer { public object value; public string error; }

	const string Handler = "/ajax/", JsonType = "application/json; charset=utf-8";

	static string Json(params object[] args) => new JavaScriptSerializer().Serialize(args);

	// Calls Type.Method through the proxy that the page (b.Html) registered; returns the handler's answer.
	static Answer Call(Browser b, string type, string method, params object[] args)
	{
		// Captures the quoted first argument of an Ajax_Call whose type ends in "." plus type,
		// such as the path ending ".UserRegister,PelviLin.ashx"; type goes into the pattern
		// unescaped, so it must be a plain name.
		var m = Regex.Match(b.Html, @"Ajax_Call\('([^']*\." + type + @",[^']*)', '" + method + "'");
		Assert.True(m.Success, type + "." + method + " is not on " + b.Url);
		return new JavaScriptSerializer().Deserialize<Answer>(b.Send(m.Groups[1].Value + "?method=" + method, Json(args), JsonType));
	}

	// Registers a member through the registration page's Ajax call (mail goes out when HR_MailInfor says so).
	static Answer Register(Browser b, string user, string company)
	{
		b.Get("/Member/reg.aspx");
		// 23 positional fields, all "1", of which indexes 1 (name), 4 (mail), 9 (company), 19
		// (user) and 20 (password) are overwritten.
		var infor = Enumerable.Repeat("1", 23).ToArray();
		infor[1] = "张三"; infor[4] = user + "@example.com"; infor[9] = company; infor[19] = user; infor[20] = "pw123456";
		// The cast makes the array one argument instead of the whole params list, so the JSON sent
		// is an array holding one array.
		return Call(b, "UserRegister", "SaveCompanyInfor", (object)infor);
	}

	/// <summary>
	/// Returns the full name attribute that ends in the control id, since server controls get
	/// prefixed names inside containers; returns an empty string when there is no match.
	/// </summary>
	static string NameOf(string html, string id) => Regex.Match(html, @"name=""([^""]*\b" + id + @")""").Groups[1].Value;

	[Fact]
	public void AjaxProxyOnPageCallsMethodThroughHandler()
	{
		var b = new Browser(site);
		b.Get("/Member/reg.aspx");
		Assert.Contains("var ShowInforManage =", b.Html);
		// The expected names are read from the database in row order, and the answer must match
		// them in that same order.
		var expected = site.Query("select * from HR_WareClass where ParentID=0").Rows.Cast<System.Data.DataRow>().Select(r => r["Name"].ToString()).ToArray();
		Assert.NotEmpty(expected);
		var answer = Call(b, "ShowInforManage", "GetClassNames", "0");
		Assert.Null(answer.error);
		Assert.Equal(expected, ((System.Collections.IEnumerable)answer.value).Cast<object>().Select(o => o.ToString()).ToArray());
	}

	[Fact]
	public void FCKeditorValuePostedBackIntoSave()
	{
		var b = new Browser(site);
		Assert.Null(Register(b, "fckco", "编辑器公司").error);
		b.Send(Handler + "PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=MemberLogin", Json("fckco", "pw123456"), JsonType);
		b.Get("/Member/Company_Intro.aspx");
		// Markup and a bare ampersand must be stored exactly as posted.
		string content = "<p>公司<b>介绍</b> & 说明</p>";
		b.Post(new System.Collections.Generic.Dictionary<string, string>
		{
			[NameOf(b.Html, "FCKeditor1")] = content,
			[NameOf(b.Html, "SaveButton1")] = "保存",
		});
		Assert.Equal(content, site.Query("select ComanyIntro from HR_CompanyInfor where CompanyName=@p0", "编辑器公司").Rows[0][0]);
	}

	[Fact]
	public void RegisterMailReachesSmtpServer()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var received = new StringBuilder();
		var sink = new Thread(() => SmtpSink(listener, received)) { IsBackground = true };
		sink.Start();
		site.Query("update HR_MailInfor set Smtp=@p0, UserName='mailer', Password='secret', domainName='@example.com', RegisterSend=1",
			"127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			Assert.Null(Register(new Browser(site), "mailco", "邮件测试公司").error);
			// The sink thread ends on QUIT, so a successful join means one full SMTP session took
			// place.
			Assert.True(sink.Join(30000), "no mail reached the SMTP server");
			Assert.Contains("MAIL FROM:<mailer@example.com>", received.ToString());
			Assert.Contains("RCPT TO:<mailco@example.com>", received.ToString());
		}
		finally
		{
			// Turned off again so that later registrations in the collection send no mail.
			site.Query("update HR_MailInfor set RegisterSend=0");
			listener.Stop();
		}
	}

	// Answers one SMTP session and keeps what the client sent; ends quietly when the listener stops.
	internal static void SmtpSink(TcpListener listener, StringBuilder received)
	{
		try
		{
			using (var client = listener.AcceptTcpClient())
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				writer.WriteLine("220 sink");
				bool data = false;
				// Every line is recorded, message body included; while in DATA, a lone "." ends
				// the message with 250. Otherwise DATA answers 354, QUIT answers 221 and ends the
				// session, and any other command gets 250.
				for (string line; (line = reader.ReadLine()) != null; )
				{
					received.AppendLine(line);
					if (data)
					{
						if (line == ".") { data = false; writer.WriteLine("250 ok"); }
						continue;
					}
					string verb = line.Split(' ')[0].ToUpperInvariant();
					if (verb == "DATA") { data = true; writer.WriteLine("354 go on"); }
					else if (verb == "QUIT") { writer.WriteLine("221 bye"); return; }
					else writer.WriteLine("250 ok");
				}
			}
		}
		catch (Exception) { }
	}
}
