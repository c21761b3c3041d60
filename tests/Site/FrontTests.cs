/*
 * End-to-end tests drive the running site over HTTP through Browser, seeding and checking rows
 * directly in its database through SiteFixture.Query. Id hands out descending keys from one static
 * counter, so each test builds its own members, wares and news and finds them again by unique
 * titles. Member and Ware add the seed rows, Login signs a Browser in through the Ajax login call,
 * Target picks postback targets out of pager links, and Captcha solves the arithmetic check by
 * trial. Tests that change site-wide settings restore them in finally blocks, and the enquiry test
 * runs a one-connection SMTP sink on a background thread to capture the mail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The public lists, detail pages, enquiries and small front pages, through the running site.
[Collection("site")]
public class FrontTests
{
	readonly SiteFixture site;
	/// <summary>
	/// Static, so every instance xUnit creates for a test draws from the same sequence; the first
	/// key handed out is 899999.
	/// </summary>
	static int next = 900000;

	public FrontTests(SiteFixture site) { this.site = site; }

	// Counts down, so the site's own keys (the largest plus one) never meet a later row of these tests.
	static int Id() => Interlocked.Decrement(ref next);

	// A member with an approved company; the password is "pw".
	int Member(string name, int memberType, int province = 2)
	{
		// The company user gets State 3 and an end date far ahead; the company row below carries
		// the area as ProvinceID and BigId 1.
		int id = Id();
		site.Query("insert into HR_CompanyUser (UserId,UserName,Password,State,MemberType,BeginDate,EndDate) values (@p0,@p1,@p2,3,@p3,getdate(),'2099-1-1')",
			id, name, System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("pw{PASSWORD_SALT}", "MD5"), memberType);
		site.Query("insert into HR_CompanyInfor (UserId,CompanyName,RealName,Email,Tel,ProvinceID,BigId) values (@p0,@p1,'联系人',@p2,'86-10-1234',@p3,1)",
			id, name + "公司", name + "@example.cn", province);
		return id;
	}

	/// <summary>
	/// date is pasted into the SQL as text, so the default is the expression getdate() and a fixed
	/// date must come quoted, as in "'2001-1-1'".
	/// </summary>
	int Ware(int user, string style, string title, int bigId = 1, string date = "getdate()")
	{
		int id = Id();
		// Rows get State 3 and an end date far ahead, with zero medium and small categories.
		site.Query("insert into HR_WareInfor (WareId,UserId,BigId,MediumId,SmallId,State,WareStyle,WareTitle,ShortContent,Price,Units,UpdateDate,EndDate) values (@p0,@p1,@p2,0,0,3,@p3,@p4,'简介','5','件'," + date + ",'2099-1-1')",
			id, user, bigId, style, title);
		return id;
	}

	void Login(Browser b, string name)
	{
		// The Ajax method takes a JSON array of user name and password; the session cookie stays
		// in the Browser for later requests.
		b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=MemberLogin", "[\"" + name + "\",\"pw\"]", "application/json; charset=utf-8");
		// An empty value in the reply marks success; any text there is a refusal.
		Assert.Contains("\"value\":\"\"", b.Html);
	}

	/// <summary>
	/// The opening quote may be literal or written as &amp;#39;; the first target ending in suffix
	/// is returned, or an empty string when none matches.
	/// </summary>
	static string Target(string html, string suffix) => Regex.Match(html, @"__doPostBack\((?:'|&#39;)([^'&]*" + suffix + ")").Groups[1].Value;

	// Follows a redirect to a page of another area, whose own view may still fail.
	static void Follow(Action go) { try { go(); } catch (WebException) { } }

	// Answers the arithmetic captcha by trying each possible result after a wrong one is refused.
	static void Captcha(Browser b, string field, Dictionary<string, string> form, Func<bool> saved)
	{
		// 99 lies outside the 0 to 18 the loop tries, so this post must be refused and must store
		// nothing.
		form[field] = "99";
		b.Post(form);
		Assert.Contains("输入验证码不正确", b.Html);
		Assert.False(saved());
		// Each pass re-posts the whole form and rechecks the database, stopping at the first value
		// that stores a row; if none from 0 to 18 does, the assertion below fails.
		for (int v = 0; v <= 18 && !saved(); v++) { form[field] = v.ToString(); b.Post(form); }
		Assert.True(saved());
	}

	[Fact]
	public void SupplyListFiltersByCategoryKeyWordAreaAndDateAndPages()
	{
		// Two sellers, one in area 2 and one in area 3, so the area filter has something to drop.
		int bj = Member("sell" + Id(), 1, 2), sh = Member("sell" + Id(), 1, 3);
		int cls = Id();
		site.Query("insert into HR_WareClass (WareClassId,ParentID,Name,ClassSort) values (@p0,0,'测试类',9)", cls);
		// Ten current wares, the Shanghai one and one dated 2001 make 12 rows in the new class.
		for (int i = 0; i < 10; i++) Ware(bj, "供应", "北京货" + i, cls);
		int shanghai = Ware(sh, "供应", "上海特产", cls);
		Ware(bj, "供应", "陈年旧货", cls, "'2001-1-1'");
		var b = new Browser(site);
		b.Get("/sell/SellList.aspx?ClassId=1&BigId=" + cls);
		Assert.Contains("测试类", b.Html);
		// Counting one checkbox per listed ware: 12 rows give a first page of 10 and a second of
		// 2, so the old row is listed by default.
		Assert.Equal(10, Regex.Matches(b.Html, "name=\"[^\"]*CheckBox1\"").Count);
		b.Post(new Dictionary<string, string>(), Target(b.Html, "next"));
		Assert.Equal(2, Regex.Matches(b.Html, "name=\"[^\"]*CheckBox1\"").Count);
		b.Post(new Dictionary<string, string> { ["BaseTextBox1"] = "特产", ["SaveButton1"] = "搜索" });
		Assert.Contains("上海特产", b.Html);
		Assert.DoesNotContain("北京货", b.Html);
		// Clearing the keyword box keeps it from narrowing the list; area 2 then leaves only the
		// first seller's wares.
		b.Post(new Dictionary<string, string> { ["BaseTextBox1"] = "", ["BaseDropDownList1"] = "2" }, "BaseDropDownList1");
		Assert.Contains("北京货", b.Html);
		Assert.DoesNotContain("上海特产", b.Html);
		// With the keyword alone matching the 2001 row, date filter 7 hides it and value 0 below
		// shows it again.
		b.Post(new Dictionary<string, string> { ["BaseTextBox1"] = "陈年", ["BaseDropDownList3"] = "7" }, "BaseDropDownList3");
		Assert.DoesNotContain("陈年旧货", b.Html);
		b.Post(new Dictionary<string, string> { ["BaseDropDownList3"] = "0" }, "BaseDropDownList3");
		Assert.Contains("陈年旧货", b.Html);
		b.Get("/sell/SellList.aspx?ClassId=1&KeyWord=" + Uri.EscapeDataString("上海特产"));
		// The keyword list shows only the Shanghai ware, so the first checkbox belongs to it.
		string box = Regex.Match(b.Html, "name=\"([^\"]*CheckBox1)\"").Groups[1].Value;
		// Image buttons post their click point as .x and .y fields; ticking the ware and clicking
		// leads to the compare page with its key.
		Follow(() => b.Post(new Dictionary<string, string> { [box] = "on", ["ImageButton3.x"] = "1", ["ImageButton3.y"] = "1" }));
		Assert.Contains("Compare.aspx?WareIdS=" + shanghai, b.Url);
	}

	[Theory]
	[InlineData("/sell/SellList.aspx?ClassId=1&BigId=", "供应")]
	[InlineData("/buy/BuyList.aspx?ClassId=2&BigId=", "求购")]
	[InlineData("/company/Company_List.aspx?BigId=", null)]
	public void ListPagesThroughItsFilteredRows(string url, string style)
	{
		int cls = Id();
		site.Query("insert into HR_WareClass (WareClassId,ParentID,Name,ClassSort) values (@p0,0,'分页类',9)", cls);
		for (int i = 0; i < 12; i++)
		{
			// Rows 0 to 10 share the prefix "pg" plus the class key; row 11 is named "other" and
			// dated 2001, so the keyword excludes it.
			string name = (i < 11 ? "pg" : "other") + cls + "n" + i;
			int u = Member(name, 1);
			// The company row is moved into the new class so the company list, which has no wares,
			// filters on it too.
			site.Query("update HR_CompanyInfor set BigId=@p0 where UserId=@p1", cls, u);
			if (i == 11) site.Query("update HR_CompanyUser set BeginDate='2001-1-1' where UserId=@p0", u);
			if (style != null) Ware(u, style, name, cls, i < 11 ? "getdate()" : "'2001-1-1'");
		}
		var b = new Browser(site);
		b.Get(url + cls);
		b.Post(Browser.F("BaseTextBox1", "pg" + cls, "SaveButton1", "搜索"));
		// Eleven matching rows run past the first page; the second page must still be limited to
		// the searched keyword.
		b.Post(Browser.F(), Target(b.Html, "next"));
		Assert.Contains("pg" + cls + "n", b.Html);
		Assert.DoesNotContain("other" + cls, b.Html);
	}

	[Theory]
	[InlineData("/buy/BuyList.aspx?ClassId=2&KeyWord=", "insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,UpdateDate,EndDate) values ({1},{2},3,'求购','{0}',getdate(),'2099-1-1')")]
	[InlineData("/news/NewsList.aspx?KeyWord=", "insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle) values ({1},1,3,'{0}')")]
	[InlineData("/news/Price.aspx?KeyWord=", "insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle) values ({1},6,3,'{0}')")]
	[InlineData("/news/TechNews.aspx?KeyWord=", "insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle) values ({1},4,3,'{0}')")]
	[InlineData("/job/Zp_List.aspx?KeyWord=", "insert into HR_JobInfor (JobID,UserId,State,JobTitle) values ({1},1,3,'{0}')")]
	[InlineData("/job/Qz_List.aspx?KeyWord=", "insert into HR_PersonUser (PersonId,State,ForPost) values ({1},3,'{0}')")]
	[InlineData("/expo/Expo_List.aspx?KeyWord=", "insert into HR_ShowInfor (ShowId,State,ShowName) values ({1},3,'{0}')")]
	public void ListFindsByKeyWord(string url, string insert)
	{
		int id = Id(), user = Member("list" + id, 1);
		// Templates take {0} as the title, {1} as the key and {2} as the member; the second row
		// below gets a fresh key and another title.
		site.Query(string.Format(insert, "找得到" + id, id, user));
		site.Query(string.Format(insert, "别的" + id, Id(), user));
		string html = new Browser(site).Get(url + Uri.EscapeDataString("找得到" + id));
		Assert.Contains("找得到" + id, html);
		Assert.DoesNotContain("别的" + id, html);
	}

	[Fact]
	public void NewsHeaderSearchListsTheMatchesAndTheListTakesNoConditionFromTheAddress()
	{
		int id = Id();
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle,BeginDate) values (@p0,1,3,@p1,getdate())", id, "头条" + id);
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle,BeginDate) values (@p0,1,3,@p1,getdate())", Id(), "别的" + id);
		var b = new Browser(site);
		b.Get("/news/News.aspx");
		// The header search box posts from the news home page and redirects to the list with a
		// Filter parameter.
		b.Post(Browser.F("txt1", "头条" + id, "NewsHeader1$SaveButton1", "搜索"));
		Assert.Contains("/NewsList.aspx?Filter=", b.Url);
		Assert.Contains("头条" + id, b.Html);
		Assert.DoesNotContain("别的" + id, b.Html);
		// A Filter that would match no row, given the positive keys, still leaves the other row
		// listed, so the list builds no condition from the address.
		Assert.Contains("别的" + id, new Browser(site).Get("/news/NewsList.aspx?Filter=" + Uri.EscapeDataString(" and NewsId<0")));
	}

	[Fact]
	public void CompanyListFiltersByKeyWordAndArea()
	{
		string name = "co" + Id();
		// The first member is in area 4; the second, whose name only extends the first, is in area
		// 2, so the keyword matches both.
		Member(name, 2, 4);
		Member(name + "x", 1, 2);
		var b = new Browser(site);
		b.Get("/company/Company_List.aspx?BigId=0");
		b.Post(new Dictionary<string, string> { ["BaseTextBox1"] = name, ["SaveButton1"] = "搜索" });
		Assert.Contains(name + "公司", b.Html);
		Assert.Contains(name + "x公司", b.Html);
		b.Post(new Dictionary<string, string> { ["BaseDropDownList1"] = "4" }, "BaseDropDownList1");
		Assert.Contains(name + "公司", b.Html);
		Assert.DoesNotContain(name + "x公司", b.Html);
	}

	[Fact]
	public void CompareShowsTheChosenListingsAndGatesTheEnquiry()
	{
		string name = "cmp" + Id();
		int u = Member(name, 1), a = Ware(u, "供应", "对比甲"), c = Ware(u, "供应", "对比乙");
		var b = new Browser(site);
		b.Get("/sell/Compare.aspx?WareIdS=" + a + "," + c);
		Assert.Contains("对比甲", b.Html);
		Assert.Contains("对比乙", b.Html);
		const string ask = "DataList1$ctl00$LinkButton1";
		// SellMessge 1 sends a guest's enquiry click to the login page; 2 sends a signed-in
		// ordinary member (MemberType 1) to Apply_Trust.
		site.Query("update HR_OperateInfor set SellMessge=1");
		try
		{
			Follow(() => b.Post(new Dictionary<string, string>(), ask));
			Assert.Contains("UserLogin", b.Url);
			site.Query("update HR_OperateInfor set SellMessge=2");
			Login(b, name);
			b.Get("/sell/Compare.aspx?WareIdS=" + a);
			Follow(() => b.Post(new Dictionary<string, string>(), ask));
			Assert.Contains("/Member/Apply_Trust.aspx", b.Url);
		}
		finally { site.Query("update HR_OperateInfor set SellMessge=0"); }
	}

	[Fact]
	public void NewsIsReadPageByPageCountedAndCommentedByAMember()
	{
		string name = "reader" + Id();
		Member(name, 1);
		int news = Id();
		// [page] splits the content into three pages; HitNum starts at 0 so each view is counted
		// from there.
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,CanSay,HitNum,NewsTitle,Content) values (@p0,1,3,1,0,'分页新闻','第一段[page]第二段[page]第三段')", news);
		var b = new Browser(site);
		b.Get("/News/" + news + ".aspx");
		Assert.Contains("第一段", b.Html);
		// The next-page link is resolved against the current address and followed twice, reaching
		// page three.
		for (int i = 0; i < 2; i++) b.Get(new Uri(new Uri(b.Url), Regex.Match(b.Html, "id=\"lnkNext\" href=\"([^\"]*)\"").Groups[1].Value).PathAndQuery);
		Assert.Contains("第三段", b.Html);
		Assert.DoesNotContain("第二段", b.Html);
		Assert.Contains("id=\"lblPageCount\">3<", b.Html);
		// Three page views raise HitNum from 0 to 3.
		Assert.Equal(3, Convert.ToInt32(site.Query("select HitNum from HR_NewsInfor where NewsId=@p0", news).Rows[0][0]));
		// Commenting takes the member's name and password in the form itself; the wrong password
		// is refused before anything is stored.
		var form = new Dictionary<string, string> { ["BaseTextBox1"] = name, ["BaseTextBox2"] = "wrong", ["MuliteTextBox1"] = "好文章", ["SaveButton1"] = "发表评论" };
		b.Post(form);
		Assert.Contains("输入密码不正确", b.Html);
		form["BaseTextBox2"] = "pw";
		b.Post(form);
		var row = site.Query("select Username,SayContent,SayType from HR_Comment where ObjectId=@p0", news).Rows;
		Assert.Single(row);
		Assert.Equal(name, row[0][0]);
		Assert.Equal("好文章", row[0][1]);

		// Page 9 is past the last of three, and the third page is shown instead.
		b.Get("/News/9/" + news + ".aspx");
		Assert.Contains("第三段", b.Html);
		// Asking to go to page 9 redirects to the address of page 3, the last.
		b.Post(new Dictionary<string, string> { ["TextBox1"] = "9", ["Go_TO.x"] = "1", ["Go_TO.y"] = "1" });
		Assert.Contains("/News/3/" + news + ".aspx", b.Url);
		int longer = Id();
		// Twenty copies of the piece plus the final one make 21 pages, so the two-digit page
		// number must still find the last one.
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,CanSay,HitNum,NewsTitle,Content) values (@p0,1,3,1,0,'长新闻',@p1)", longer, new StringBuilder().Insert(0, "段[page]", 20) + "末段");
		Assert.Contains("末段", b.Get("/News/21/" + longer + ".aspx"));
		// A key with no news row redirects to the error page with ErrorId 5.
		b.Get("/News/" + Id() + ".aspx");
		Assert.Contains("ErrorId=5", b.Url);
	}

	[Fact]
	public void JobAndExpoAreReadWithTheirViewRights()
	{
		string name = "expo" + Id();
		int user = Member(name, 1);
		int job = Id(), open = Id(), members = Id(), vip = Id();
		site.Query("insert into HR_JobInfor (JobID,UserId,State,JobTitle,JobNum) values (@p0,@p1,3,'焊工','5')", job, user);
		// ShowRight 1, 2 and 3 mark open, member-only and higher-right shows; @p3 is the fourth
		// argument, the organizer text.
		site.Query("insert into HR_ShowInfor (ShowId,State,ShowRight,ShowName,Organizer) values (@p0,3,1,'公开展',@p3),(@p1,3,2,'会员展',''),(@p2,3,3,'贵宾展','')", open, members, vip, "主办方" + open);
		var b = new Browser(site);
		b.Get("/job/Zp_View.aspx?JobId=" + job);
		Assert.Contains("焊工", b.Html);
		Assert.Contains(name + "公司", b.Html);
		b.Get("/expo/Expo_View.aspx?ShowId=" + open);
		Assert.Contains("主办方" + open, b.Html);
		Assert.DoesNotContain("top.location.href", b.Html);
		b.Get("/expo/Expo_View.aspx?ShowId=" + members);
		// A guest gets a script that sends the top window to the login page, and none of the
		// show's content.
		Assert.Contains("top.location.href='/Member/UserLogin", b.Html);
		Assert.DoesNotContain("会员展", b.Html);
		Login(b, name);
		b.Get("/expo/Expo_View.aspx?ShowId=" + members);
		Assert.DoesNotContain("top.location.href", b.Html);
		// A MemberType 1 member opening the ShowRight 3 show is redirected to Apply_Trust.
		Follow(() => b.Get("/expo/Expo_View.aspx?ShowId=" + vip));
		Assert.Contains("/Member/Apply_Trust.aspx", b.Url);
	}

	[Fact]
	public void JobSeekerRegistersWithTheCaptcha()
	{
		string post = "求职" + Id();
		var b = new Browser(site);
		// Fetching the captcha image first puts a code into the session before the form is posted.
		b.Get("/Member/ValidCode.aspx");
		b.Get("/job/LookJob.aspx");
		// PersonalJob is set to 0 for the test and set back to 1 in the finally block.
		site.Query("update HR_OperateInfor set PersonalJob=0");
		try
		{
			Captcha(b, "TextBox1", new Dictionary<string, string> { ["BaseTextBox1"] = "seeker", ["BaseTextBox2"] = "王五", ["BaseTextBox7"] = post, ["BaseTextBox10"] = "w@example.cn", ["SaveButton1"] = "提交" },
				() => site.Query("select * from HR_PersonUser where ForPost=@p0", post).Rows.Count > 0);
		}
		finally { site.Query("update HR_OperateInfor set PersonalJob=1"); }
		Assert.Contains("alert('已经提交成功，正在等待审核！')", b.Html);
		// The new seeker row is stored with State 1 beside the confirmation alert checked above.
		Assert.Equal("王五|1", site.Query("select RealName + '|' + cast(State as varchar) from HR_PersonUser where ForPost=@p0", post).Rows[0][0]);
	}

	[Fact]
	public void EnquiryIsStoredAndMailedToTheSeller()
	{
		string name = "seller" + Id();
		int seller = Member(name, 2);
		int ware = Ware(seller, "供应", "询价货");
		// Port 0 lets the system choose a free port, read back below from LocalEndpoint.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var mail = new StringBuilder();
		// A background thread cannot keep the test process alive if no mail ever arrives.
		var sink = new Thread(() => Smtp(listener, mail)) { IsBackground = true };
		sink.Start();
		// Points the site's mail settings at the sink and turns on mail for ware enquiries;
		// WareSend is set back to 0 in finally.
		site.Query("update HR_MailInfor set Smtp=@p0, UserName='mailer', Password='secret', domainName='@example.com', WareSend=1", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			var b = new Browser(site);
			Member("buyer" + name, 1);
			Login(b, "buyer" + name);
			b.Get("/Member/ValidCode.aspx");
			b.Get("/message/Enquiry.aspx?WareId=" + ware);
			Assert.Contains("询价货", b.Html);
			Captcha(b, "BaseTextBox4", new Dictionary<string, string> { ["BaseTextBox1"] = "询价" + ware, ["BaseCheckBox1"] = "on", ["MuliteTextBox1"] = "请报价", ["SaveButton1"] = "发送" },
				() => site.Query("select * from HR_Message where ObjectId=@p0", ware).Rows.Count > 0);
			// UserId holds the seller as recipient and ForUserName the sender's user name;
			// MessageType 1 and AskPrice 1 come from the enquiry form and its ticked box.
			var row = site.Query("select UserId,MessageType,AskPrice,MessageTitle,CompanyName,ForUserName from HR_Message where ObjectId=@p0", ware).Rows[0];
			Assert.Equal("buyer" + name, row[5]);
			Assert.Equal(seller.ToString(), row[0].ToString());
			Assert.Equal("1", row[1].ToString());
			Assert.Equal("1", row[2].ToString());
			Assert.Equal(name + "公司", row[4]);
			// The sink thread ends on QUIT or a closed connection; 30 seconds bounds the wait.
			Assert.True(sink.Join(30000), "no mail reached the SMTP server");
			// The recipient is the seller's company e-mail as seeded by Member.
			Assert.Contains("RCPT TO:<" + name + "@example.cn>", mail.ToString());
		}
		finally
		{
			site.Query("update HR_MailInfor set WareSend=0");
			listener.Stop();
		}
	}

	/// <summary>
	/// Accepts one connection and speaks just enough SMTP to take one message: a 220 greeting, 354
	/// after DATA, 250 for the lone dot that ends the body and for any other command, and 221 on
	/// QUIT. Every line read, body included, is appended to received, which the test reads only
	/// after joining the thread. Any exception, such as the listener being stopped while waiting in
	/// AcceptTcpClient, ends the sink silently.
	/// </summary>
	static void Smtp(TcpListener listener, StringBuilder received)
	{
		try
		{
			using (var client = listener.AcceptTcpClient())
			{
				var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
				var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				writer.WriteLine("220 sink");
				bool data = false;
				for (string line; (line = reader.ReadLine()) != null; )
				{
					received.AppendLine(line);
					// Inside DATA only the lone "." is acted on; body lines are recorded and not
					// treated as commands.
					if (data) { if (line == ".") { data = false; writer.WriteLine("250 ok"); } continue; }
					string verb = line.Split(' ')[0].ToUpperInvariant();
					if (verb == "DATA") { data = true; writer.WriteLine("354 go on"); }
					else if (verb == "QUIT") { writer.WriteLine("221 bye"); return; }
					else writer.WriteLine("250 ok");
				}
			}
		}
		catch (Exception) { }
	}

	[Fact]
	public void QuotationIsStoredForTheBuyerAndRequiresLogin()
	{
		string buyer = "buyer" + Id(), quoter = "quoter" + Id();
		int owner = Member(buyer, 1), me = Member(quoter, 1);
		int ware = Ware(owner, "求购", "求购钢材");
		var b = new Browser(site);
		// A guest asking for the quotation form gets the login page at the same address.
		b.Get("/message/Quotation.aspx?WareId=" + ware);
		Assert.Contains("<title>会员登录</title>", b.Html);
		Login(b, quoter);
		b.Get("/message/Quotation.aspx?WareId=" + ware);
		Assert.Contains("求购钢材", b.Html);
		// BaseTextBox5 carries only the last part of the telephone number.
		b.Post(new Dictionary<string, string> { ["BaseTextBox1"] = "报价" + ware, ["MuliteTextBox1"] = "每吨三千", ["BaseTextBox5"] = "5678", ["SaveButton1"] = "发送" });
		var row = site.Query("select UserID,ForUserId,MessageType,ForUserName,MessageContent from HR_Message where ObjectId=@p0", ware).Rows[0];
		// UserID holds the owner of the wanted ware as recipient, ForUserId the quoter, and
		// MessageType 2 marks a quotation.
		Assert.Equal(owner.ToString(), row[0].ToString());
		Assert.Equal(me.ToString(), row[1].ToString());
		Assert.Equal("2", row[2].ToString());
		Assert.Equal("每吨三千", row[4]);
		// Only the last part of the seeded 86-10-1234 is replaced by the posted 5678.
		Assert.Equal("86-10-5678", site.Query("select Tel from HR_CompanyInfor where UserId=@p0", me).Rows[0][0]);
	}

	[Fact]
	public void HelpCentreByCategoryAndFooterPage()
	{
		int a = Id(), c = Id(), page = Id();
		site.Query("insert into HR_HelpClass (Id,Name,ClassSort) values (@p0,'注册帮助',1),(@p1,'付款帮助',2)", a, c);
		// Each help row reuses its class key as its own Id.
		site.Query("insert into HR_HelpInfor (Id,HelpClassId,Name,Content) values (@p0,@p0,'如何注册','注册说明'),(@p1,@p1,'如何付款','付款说明')", a, c);
		site.Query("insert into HR_AboutUs (Id,Name,Content,ClassSort) values (@p0,'关于我们',@p1,1)", page, "本站介绍" + page);
		var b = new Browser(site);
		// Both class names show on the page, but only the chosen class's help text does.
		b.Get("/help/Help.aspx?ClassId=" + a);
		Assert.Contains("付款帮助", b.Html);
		Assert.Contains("注册说明", b.Html);
		Assert.DoesNotContain("付款说明", b.Html);
		b.Get("/Foot/Foot.aspx?Id=" + page);
		Assert.Contains("本站介绍" + page, b.Html);
	}

	[Fact]
	public void FriendLinkApplicationIsStoredUnchecked()
	{
		string name = "友站" + Id();
		var b = new Browser(site);
		b.Get("/Foot/Link.aspx");
		// TextBox3 is the friend site's address; nothing else is filled in.
		b.Post(new Dictionary<string, string> { ["TextBox1"] = name, ["TextBox3"] = "http://friend.example.cn/", ["SaveButton1"] = "提交申请" });
		Assert.Contains("提交成功,等待审核", b.Html);
		var row = site.Query("select FriendUrl,FriendType,IsChecked from HR_FriendUrl where FriendName=@p0", name).Rows[0];
		Assert.Equal("http://friend.example.cn/", row[0]);
		// The application is stored with FriendType 1 and IsChecked 0.
		Assert.Equal("1", row[1].ToString());
		Assert.Equal("0", row[2].ToString());
	}

	[Fact]
	public void AdClickCountsAndGoesToItsLink()
	{
		int pos = Id(), ad = Id();
		site.Query("insert into HR_AdPosition (PositionID,AdClassID,Width,High) values (@p0,1,100,50)", pos);
		// The link is an absolute address of the site's own page, so the Browser can follow the
		// redirect.
		site.Query("insert into HR_AdManage (Id,PositionID,ImageType,LinkUrl,HitNum) values (@p0,@p1,1,@p2,0)", ad, pos, site.BaseUrl + "/Foot/Link.aspx");
		var b = new Browser(site);
		b.Get("/AdNavigate.aspx?Id=" + ad);
		Assert.EndsWith("/Foot/Link.aspx", b.Url);
		// One visit raises HitNum from 0 to 1.
		Assert.Equal(1, Convert.ToInt32(site.Query("select HitNum from HR_AdManage where Id=@p0", ad).Rows[0][0]));
	}

	[Fact]
	public void ErrorPageNamesEachError()
	{
		var b = new Browser(site);
		// Array positions are ErrorId values; empty entries, at 0 and 3, are skipped, and 0 is
		// never requested since the loop starts at 1.
		var messages = new[] { "", "您没有操作权限", "的合法用户", "", "网站暂时关闭会员注册", "网站地址错误", "请加入会员或登录后再访问", "请加入诚信商会员或登录后再访问" };
		for (int i = 1; i < messages.Length; i++)
			if (messages[i] != "") Assert.Contains(messages[i], b.Get("/error/Error.aspx?ErrorId=" + i));
	}
}
