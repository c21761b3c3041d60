/*
 * Drives a member's mini-site pages over HTTP against the shared running site and checks them
 * against rows the tests write straight into the database. Each test first registers a fresh
 * member through MemberTests.Register. It then inserts company, listing, news, job, image or honor
 * rows, with ids picked as the table's highest value plus one, and reads the pages with Browser.
 * Tests that change site-wide settings (mail server, closed flag) put them back in finally blocks,
 * because every class in the "site" collection shares one database.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using static Browser;

// The member's mini-site (template/bluesky) through the running site.
[Collection("site")]
public class MiniSiteTests
{
	readonly SiteFixture site;
	/// <summary>
	/// Static, so the counter is shared by every test instance in the run and two members made
	/// within the same tick still get different names.
	/// </summary>
	static int next;

	public MiniSiteTests(SiteFixture site) { this.site = site; }

	// A registered member: his user name and id.
	string Member(out int id)
	{
		// Example: counter value 3 and Ticks ending in 12345 give "ms312345"; the counter
		// separates calls within one run, and the tick suffix separates runs against a database
		// that is kept between runs.
		string name = "ms" + Interlocked.Increment(ref next) + DateTime.Now.Ticks % 100000;
		id = new MemberTests(site).Register(new Browser(site), name);
		return name;
	}

	/// <summary>
	/// The id is the column's maximum plus one, and coalesce makes it 1 on an empty table; for
	/// example, a highest WareId of 41 gives 42.
	/// </summary>
	int NextId(string column, string table) => Convert.ToInt32(site.Query("select coalesce(max(" + column + "),0)+1 from " + table).Rows[0][0]);

	// A supply listing (State 3 passed, 1 waiting), as the publishing pages store it.
	int Ware(int user, int state = 3, int myClass = 0, int age = 0)
	{
		int id = NextId("WareId", "HR_WareInfor");
		// UpdateDate is moved back by age minutes so that one listing can be made older than the
		// rest; WareStyle, title and WebSiteShow are the same for every row.
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,MyClassId,WebSiteShow,UpdateDate) values (@p0,@p1,@p2,'供应','货',@p3,0,@p4)", id, user, state, myClass, DateTime.Now.AddMinutes(-age));
		return id;
	}

	[Fact]
	public void HomeShowsTheIntroductionAndThePassedProducts()
	{
		string name = Member(out int id);
		Member(out int other);
		site.Query("update HR_CompanyInfor set ComanyIntro='<p>专业生产阀门</p>', WindowTitle='本店橱窗' where UserId=@p0", id);
		// One passed and one waiting listing of this member, and one passed listing of another
		// member; the home page is expected to filter on both State and UserId.
		int passed = Ware(id), waiting = Ware(id, 1), others = Ware(other);
		string html = new Browser(site).Get("/" + name + ".aspx");
		Assert.Contains("<p>专业生产阀门</p>", html);
		Assert.Contains("本店橱窗", html);
		Assert.Contains("/SellDetail/" + passed + ".aspx", html);
		Assert.DoesNotContain("/SellDetail/" + waiting + ".aspx", html);
		Assert.DoesNotContain("/SellDetail/" + others + ".aspx", html);
	}

	[Fact]
	public void PagesShowTheMembersRows()
	{
		string name = Member(out int id);
		site.Query("update HR_CompanyInfor set ComanyIntro='公司简介甲', Website='http://w.example.cn' where UserId=@p0", id);
		// Honor takes two consecutive ids, honor and honor+1, both used by the single insert
		// below.
		int news = NextId("NewsId", "HR_NewsInfor"), job = NextId("JobID", "HR_JobInfor"), honor = NextId("HonorId", "HR_CompanyHonors");
		site.Query("insert into HR_NewsInfor (NewsId,UserId,NewsTitle) values (@p0,@p1,'公司新闻甲')", news, id);
		site.Query("insert into HR_JobInfor (JobID,UserId,JobTitle,JobAddress) values (@p0,@p1,'销售经理','北京')", job, id);
		site.Query("insert into HR_CompanyImages (id,UserId,ImageName,ImageRemark) values (@p0,@p1,'f.jpg','厂房')", NextId("id", "HR_CompanyImages"), id);
		// One passed (State 3) and one waiting (State 1) honor; only the passed one may appear on
		// the honor page.
		site.Query("insert into HR_CompanyHonors (HonorId,UserId,State,HonorName) values (@p0,@p1,3,'质量认证'),(@p2,@p1,1,'待审荣誉')", honor, id, honor + 1);
		var b = new Browser(site);
		Assert.Contains("公司简介甲", b.Get("/template/bluesky/Company.aspx?CompanyId=" + name));
		Assert.Contains(">http://w.example.cn</a>", b.Get("/Contact/" + name + ".aspx"));
		Assert.Contains(name + "@example.cn", b.Html);
		Assert.Contains("href=\"/News/" + news + ".aspx\"", b.Get("/template/bluesky/News.aspx?CompanyId=" + name));
		Assert.Contains("href=\"/JobView/" + job + ".aspx\"", b.Get("/template/bluesky/Job.aspx?CompanyId=" + name));
		Assert.Contains("销售经理", b.Html);
		Assert.Contains("销售经理", b.Get("/template/bluesky/JobView/" + job + ".aspx"));
		Assert.Contains("src='/UploadFiles/CompanyImages/f.jpg'", b.Get("/template/bluesky/company_show.aspx?CompanyId=" + name));
		Assert.Contains("厂房", b.Html);
		Assert.Contains("质量认证", b.Get("/template/bluesky/honor.aspx?CompanyId=" + name));
		Assert.DoesNotContain("待审荣誉", b.Html);
	}

	[Fact]
	public void ProductsOfOwnCategoryArePagedByFifteen()
	{
		string name = Member(out int id);
		// The oldest listing, 99 minutes back, plus 15 newer ones in class 7 make 16 rows; with 15
		// per page the oldest is expected alone on page 2.
		int oldest = Ware(id, myClass: 7, age: 99);
		for (int i = 0; i < 15; i++) Ware(id, myClass: 7);
		// A class 8 listing of the same member must not count towards the 16.
		int otherClass = Ware(id, myClass: 8);
		var b = new Browser(site);
		string first = b.Get("/Product/" + name + "/7Page1.aspx");
		Assert.Contains("共<span id=\"lblRecordCount\">16</span>条", first);
		Assert.Contains("href=\"/Product/" + name + "/7Page2.aspx\"", first);
		Assert.DoesNotContain("/SellDetail/" + oldest + ".aspx", first);
		Assert.DoesNotContain("/SellDetail/" + otherClass + ".aspx", first);
		// Types page 2 into the pager box and clicks the image button, which posts name.x and
		// name.y; the site is expected to redirect to the 7Page2 address.
		b.Post(F("TextBox1", "2", "ImageButton1.x", "1", "ImageButton1.y", "1"));
		Assert.EndsWith("/Product/" + name + "/7Page2.aspx", b.Url);
		Assert.Contains("/SellDetail/" + oldest + ".aspx", b.Html);
	}

	[Fact]
	public void GuestbookStoresAMessageWithTheRightCaptchaAndMailsTheMember()
	{
		string name = Member(out int id);
		// Port 0 lets the system choose a free port; the listener is started before the site is
		// told about it, so the site's connection finds it open.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var received = new StringBuilder();
		var sink = new Thread(() => StubsTests.SmtpSink(listener, received)) { IsBackground = true };
		sink.Start();
		// Points every mail settings row at the local sink; CustomerSend=1 turns on mail to the
		// member when a guestbook message arrives.
		site.Query("update HR_MailInfor set Smtp=@p0, CustomerSend=1", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			var b = new Browser(site);
			// Loading the captcha page puts a code into the session; the loop then asks
			// CheckValidCode for 0, 1, 2 and so on until the answer contains "right", and fails
			// after 20 tries.
			b.Get("/Member/ValidCode.aspx");
			int v = 0;
			while (!b.Send("/ajax/PelviLin.PririVik_Base.SystemAjax.UserRegister,PelviLin.ashx?method=CheckValidCode", "[\"" + v + "\"]", "application/json; charset=utf-8").Contains("right")) Assert.True(++v < 20);
			b.Get("/Guestbook/" + name + ".aspx");
			// BaseTextBox9 is the captcha field; it is first posted with 99 as a wrong code and
			// later replaced by the code found above.
			var form = F("BaseTextBox1", "询价", "BaseTextBox2", "请报价", "BaseTextBox3", "访客公司", "BaseTextBox4", "010-1", "BaseTextBox5", "王五", "BaseTextBox7", "w@example.cn", "BaseTextBox9", "99", "SaveButton1", "提交留言");
			Assert.Contains("输入验证码不正确", b.Post(form));
			// A rejected captcha must leave no message row behind.
			Assert.Equal(0, site.Query("select * from HR_Message where UserId=@p0", id).Rows.Count);
			form["BaseTextBox9"] = v.ToString();
			Assert.Contains("留言成功", b.Post(form));
			var r = site.Query("select MessageType,MessageTitle,CompanyName from HR_Message where UserId=@p0", id).Rows[0];
			// A guestbook message is expected to be stored with MessageType 3.
			Assert.Equal(new[] { "3", "询价", "访客公司" }, Array.ConvertAll(r.ItemArray, Convert.ToString));
			// The sink thread ends once the client sends QUIT, so joining it waits for the whole
			// mail session, up to 30 seconds.
			Assert.True(sink.Join(30000), "no mail reached the SMTP server");
			Assert.Contains("RCPT TO:<" + name + "@example.cn>", received.ToString());
		}
		finally
		{
			// Turned off again so that later tests in the collection send no guestbook mail.
			site.Query("update HR_MailInfor set CustomerSend=0");
			listener.Stop();
		}
	}

	[Fact]
	public void ClosedSiteAndForeignHostAreRefused()
	{
		string name = Member(out int id);
		var req = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "/" + name + ".aspx");
		// A host name the site does not serve; with AllowAutoRedirect off, the redirect's Location
		// header can be read directly and should point to ErrorId=2.
		req.Host = "shop.example.org";
		req.AllowAutoRedirect = false;
		using (var res = (HttpWebResponse)req.GetResponse())
			Assert.EndsWith("/Error/Error.aspx?ErrorId=2", res.Headers["Location"]);
		// Closing the site affects every test sharing the database, so the finally block reopens
		// it even when the assertion fails.
		site.Query("update HR_BaseInfor set IsClose=1");
		try { var b = new Browser(site); b.Get("/" + name + ".aspx"); Assert.EndsWith("/Error.aspx?ErrorId=3", b.Url); }
		finally { site.Query("update HR_BaseInfor set IsClose=0"); }
	}
}
