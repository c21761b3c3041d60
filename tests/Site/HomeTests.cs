/*
 * Drives the running site through Browser and checks the home page, the header's search and
 * sign-in link, the channel homes, an ad position and the front server's rewritten URLs. Each test
 * first inserts its own rows with SiteFixture.Query, using ids from a shared counter, then fetches
 * pages and asserts on exact HTML fragments. Any change to the site's quoting, spacing or
 * attribute order breaks these asserts. The class is in the "site" collection, so xUnit runs its
 * tests one at a time with the other site tests.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The home page, its header, the channel homes, the ads and the front server's friendly URLs, through the running site.
[Collection("site")]
public class HomeTests
{
	readonly SiteFixture site;
	/// <summary>
	/// Ids start after 90000: the first call to Id returns 90001, then 90002 and so on. The counter
	/// is static and Interlocked, so ids stay distinct across all tests of the class in one run.
	/// </summary>
	static int next = 90000;
	/// <summary>
	/// The content type for the login proxy calls, whose bodies are JSON arrays of arguments.
	/// </summary>
	const string Json = "application/json; charset=utf-8";

	public HomeTests(SiteFixture site) { this.site = site; }

	static int Id() => Interlocked.Increment(ref next);

	/// <summary>
	/// Inserts a listing owned by user 0 with the given style, which also serves as its type, plus
	/// a big category and a state. The listing is updated now, ends in 30 days and is titled "货品"
	/// plus its id, so a page can be searched for that exact text. Returns the id.
	/// </summary>
	int Ware(string style, int bigId, int state)
	{
		int id = Id();
		site.Query("insert into HR_WareInfor (WareId,UserId,BigId,State,WareStyle,WareType,WareTitle,UpdateDate,EndDate) values (@p0,0,@p1,@p2,@p3,@p3,@p4,getdate(),dateadd(day,30,getdate()))",
			id, bigId, state, style, "货品" + id);
		return id;
	}

	/// <summary>
	/// Inserts a company member (state 4, member type 1) and its company profile in the given big
	/// category, named "u" and "公司" plus the id. A test that logs in passes the stored password
	/// hash.
	/// </summary>
	int Company(int bigId, string password = "")
	{
		int id = Id();
		site.Query("insert into HR_CompanyUser (UserId,UserName,Password,State,MemberType,BeginDate) values (@p0,@p1,@p2,4,1,getdate())", id, "u" + id, password);
		site.Query("insert into HR_CompanyInfor (UserId,CompanyName,BigId) values (@p0,@p1,@p2)", id, "公司" + id, bigId);
		return id;
	}

	[Fact]
	public void HomePageShowsNewestAndRecommendedListingsCompaniesNewsExposAndLinksUnderItsSeoTitle()
	{
		// Seeds one of each thing the home page lists: a supply in state 4, a buy request in state
		// 3, a company, a news item and an expo. The expo id is reused for the friend link and the
		// SEO title, so each text is unique to this run.
		int sell = Ware("供应", 1, 4), buy = Ware("求购", 1, 3), company = Company(1), news = Id(), show = Id();
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle,BeginDate) values (@p0,1,3,@p1,getdate())", news, "新闻" + news);
		site.Query("insert into HR_ShowInfor (ShowId,State,ShowName,ShowAddress,BeginDate) values (@p0,3,@p1,'上海',getdate())", show, "展会" + show);
		site.Query("insert into HR_FriendUrl (FriendId,FriendName,FriendUrl,FriendType,FriendClass,IsChecked,IndexShow) values (@p0,@p1,'http://link.example.cn/',1,1,1,1)", show, "友链" + show);
		// Updates the existing SEO row for class 1 rather than inserting one. The title asserted
		// below therefore stays changed for the rest of the run.
		site.Query("update HR_SearchGood set TitleAddWord=@p0 where SeoClassId=1", "首页标题" + show);

		string html = new Browser(site).Get("/");
		Assert.Matches(@"<title>\s*首页标题" + show + @"\s*</title>", html);
		// The same supply is expected twice, once behind a rooted link and once behind a relative
		// one. The company is likewise expected with its attributes in two orders. Each assert
		// pins a different list on the page.
		Assert.Contains("/SellDetail/" + sell + ".aspx' target='_blank' >货品" + sell + "</a>", html);
		Assert.Contains("'SellDetail/" + sell + ".aspx' target='_blank' >货品" + sell + "</a>", html);
		Assert.Contains("/BuyDetail/" + buy + ".aspx' target='_blank' >货品" + buy + "</a>", html);
		Assert.Contains("<a href='u" + company + ".aspx'class='a02' target='_blank' >公司" + company + "</a>", html);
		Assert.Contains("<a href='u" + company + ".aspx' target='_blank' class='a02' >公司" + company + "</a>", html);
		Assert.Contains("<a href='/News/" + news + ".aspx'class='a02' target='_blank' >新闻" + news + "</a>", html);
		Assert.Contains("<a href='/ExpoView/" + show + ".aspx' target='_blank' >展会" + show + "</a>", html);
		Assert.Contains("<a href='http://link.example.cn/' target='_blank' >友链" + show + "</a>", html);
	}

	[Fact]
	public void HomeBuyAndNewsPagesShowTheRowsOfTheirPlacedControls()
	{
		int buy = Id(), job = Id(), person = Id(), news = Id();
		// With UpdateDate an hour ahead, this buy request is newer than any row stamped with
		// getdate() during the run. It also carries an image.
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareType,WareTitle,ImageName1,UpdateDate,EndDate) values (@p0,0,3,'求购','紧急求购',@p1,'u.png',dateadd(hour,1,getdate()),dateadd(day,30,getdate()))", buy, "急购" + buy);
		site.Query("insert into HR_JobInfor (JobID,UserId,State,JobTitle,BeginDate) values (@p0,0,3,'职位',getdate())", job);
		site.Query("insert into HR_PersonUser (PersonId,State,RealName,ForPost,CreateDate) values (@p0,3,'王五','会计',getdate())", person);
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,NewsKind,State,NewsTitle,NewsImageName,BeginDate) values (@p0,2,2,3,'图片新闻',@p1,getdate())", news, news + ".png");

		string home = new Browser(site).Get("/Index.aspx"), buyHome = new Browser(site).Get("/buy/Buy.aspx"), newsHome = new Browser(site).Get("/news/News.aspx");
		// Names such as MuchBuy1 open the client id of the control that rendered the link, and \S+
		// skips the rest of that id up to the href. This ties each row to the control that placed
		// it.
		Assert.Matches(@"MuchBuy1\S+ href=""BuyDetail/" + buy + @"\.aspx"">急购" + buy, home);
		Assert.Matches(@"AutoJob1\S+ href=""JobView/" + job + @"\.aspx""", home);
		Assert.Matches(@"AutoLookJob1\S+ href=""SeekJobView/" + person + @"\.aspx"" target=""_blank"">王五 会计", home);
		Assert.Matches(@"AutoImageNews21\S+ href=""News/" + news + @"\.aspx""", home);
		Assert.Contains("[求购]</span><a href='/BuyDetail/" + buy + ".aspx' target='_blank' >急购" + buy + "</a>", buyHome);
		Assert.Contains("<a href='/BuyDetail/" + buy + ".aspx' target='_blank'><image border=0 src='../UploadFiles/Ware/u.png'", buyHome);
		Assert.Contains("src='/UploadFiles/News/" + news + ".png' width=130 height=90>", newsHome);
		// The news home must render the NewsHeader control, checked by its save button's postback
		// name.
		Assert.Contains("NewsHeader1$SaveButton1", newsHome);
	}

	[Fact]
	public void HeaderSearchSendsEachChoiceWithTheKeyWordToItsListPage()
	{
		// Maps each header search choice to the list URL it must lead to with KeyWord=kw9; Sell
		// and Buy also carry their ClassId.
		var pages = new Dictionary<string, string>
		{
			["Sell"] = "/Sell/SellList.aspx?ClassId=1&KeyWord=kw9", ["Buy"] = "/Buy/BuyList.aspx?ClassId=2&KeyWord=kw9",
			["Company"] = "/Company/Company_List.aspx?KeyWord=kw9", ["News"] = "/News/NewsList.aspx?KeyWord=kw9",
			["Price"] = "/News/Price.aspx?KeyWord=kw9", ["Job"] = "/Job/Zp_List.aspx?KeyWord=kw9",
			["LookForJob"] = "/Job/Qz_List.aspx?KeyWord=kw9", ["Show"] = "/expo/Expo_List.aspx?KeyWord=kw9",
		};
		foreach (var p in pages)
		{
			// A fresh browser loads the home page first, so Post has that page's form. Post then
			// sends the drop-down, the text box and the image button's click coordinates, as a
			// browser does for an image button.
			var b = new Browser(site);
			b.Get("/Index.aspx");
			b.Post(new Dictionary<string, string> { ["Header1$DropDownList1"] = p.Key, ["Header1$TextBox1"] = "kw9", ["Header1$ImageButton1.x"] = "1", ["Header1$ImageButton1.y"] = "1" });
			Assert.EndsWith(p.Value, b.Url);
			// The regex takes the page name with its '?' from the expected URL, e.g.
			// "SellList.aspx?" from "/Sell/SellList.aspx?ClassId=1&KeyWord=kw9", and the landing
			// page's form action must start with it.
			Assert.Contains("action=\"" + Regex.Match(p.Value, @"[^/]+\?").Value, b.Html);
		}
		// A company search whose keyword equals a company's phone number must go straight to that
		// company's page u<id>.aspx.
		int company = Company(1);
		site.Query("update HR_CompanyInfor set Tel=@p0 where UserId=@p1", "tel" + company, company);
		var c = new Browser(site);
		c.Get("/Index.aspx");
		try { c.Post(new Dictionary<string, string> { ["Header1$DropDownList1"] = "Company", ["Header1$TextBox1"] = "tel" + company, ["Header1$ImageButton1.x"] = "1", ["Header1$ImageButton1.y"] = "1" }); }
		catch (System.Net.WebException) { } // only where the search leads is checked here
		Assert.EndsWith("/u" + company + ".aspx", c.Url);
	}

	[Fact]
	public void HeaderShowsTheSignedInMemberAndLeadsToTheCentreThatSignsHimOut()
	{
		// The stored password is FormsAuthentication's MD5 hash of the literal shown. The login
		// below sends only "pw", so it passes only if the site hashes the typed password the same
		// way.
		int member = Company(1, System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("pw{PASSWORD_SALT}", "MD5"));
		var b = new Browser(site);
		b.Get("/Index.aspx");
		// The page names an AJAX proxy whose path contains UserLoginM. Its quoted path is cut out
		// and "?method=" appended, so calls become <path>?method=MemberLogin.
		string proxy = Regex.Match(b.Html, @"'(/ajax/[^']*UserLoginM[^']*\.ashx)'").Groups[1].Value + "?method=";
		// While signed out, the header link leads to the sign-in page.
		b.Post(new Dictionary<string, string>(), "Header1$LinkButton1");
		Assert.EndsWith("/Member/signin.aspx", b.Url);
		Assert.Contains("action=\"UserLogin.aspx\"", b.Html);

		// Logs in through the proxy with [user name, password]; CheckLogin must then return the
		// member id as its value.
		b.Send(proxy + "MemberLogin", "[\"u" + member + "\",\"pw\"]", Json);
		b.Send(proxy + "CheckLogin", "[]", Json);
		Assert.Contains("\"value\":\"" + member + "\"", b.Html);
		b.Get("/Index.aspx");
		// Once signed in, the same header link answers with a script that moves the top window to
		// the member centre.
		b.Post(new Dictionary<string, string>(), "Header1$LinkButton1");
		Assert.Contains("top.location.href='/Member/Index.aspx'", b.Html);
		Assert.Contains("公司" + member, b.Get("/Member/Index.aspx"));
		// The centre's own LinkButton1 signs out, after which CheckLogin reports "False".
		b.Post(new Dictionary<string, string>(), "LinkButton1");
		b.Send(proxy + "CheckLogin", "[]", Json);
		Assert.Contains("\"value\":\"False\"", b.Html);
	}

	[Fact]
	public void ChannelHomesShowTheirCategoryTreeWithCountsAndNewestListings()
	{
		// Each tuple gives a channel home, the style its listings use, and the link its category
		// tree shows for big category 3.
		var channels = new[] { ("/sell/Sell.aspx", "供应", "../Sell/1/3.aspx"), ("/buy/Buy.aspx", "求购", "../Buy/2/3.aspx"), ("/Cooperation/Default.aspx", "合作", "../Sell/3/3.aspx"), ("/Service/Service.aspx", "服务", "../Sell/6/3.aspx") };
		foreach (var (path, style, link) in channels)
		{
			int ware = Ware(style, 3, 3);
			string html = new Browser(site).Get(path);
			// The expected count is read right after this listing is added. It counts rows of the
			// style in state 3 or 4, in big category 3, that have not ended, including rows from
			// other tests, so the page must agree with this query rather than with a fixed number.
			object count = site.Query("select count(*) from HR_WareInfor where State in (3,4) and BigId=3 and EndDate>=getdate() and WareStyle=@p0", style).Rows[0][0];
			Assert.Contains("href=\"" + link + "\" target=\"_blank\">(" + count + ")</a>", html);
			Assert.Contains("货品" + ware + "</a>", html);
		}
		// One company in big category 3 makes sure the company home's tree has something to count.
		Company(3);
		object companies = site.Query("select count(*) from HR_CompanyInfor where BigId=3").Rows[0][0];
		Assert.Contains("href=\"../CompanyList/3.aspx\" target=\"_blank\">(" + companies + ")</a>", new Browser(site).Get("/company/Company.aspx"));
	}

	[Fact]
	public void AnAdPositionShowsItsAd()
	{
		int ad = Id();
		site.Query("insert into HR_AdPosition (PositionID,AdClassID,Width,High,AdPosition) values (13,1,468,60,'首页横幅')");
		// The ad has image type 3 and an empty image URL, and the page renders it as a text link
		// showing ImageRemind.
		site.Query("insert into HR_AdManage (Id,PositionID,ImageType,ImageURL,LinkUrl,ImageRemind) values (@p0,13,3,'','http://ad.example.cn/',@p1)", ad, "广告" + ad);
		Assert.Contains("<a href='http://ad.example.cn/' target ='_blank' >广告" + ad + "</a>", new Browser(site).Get("/Index.aspx"));
	}

	[Fact]
	public void AFriendlyLinkOfEachKindReachesItsPageAndPostsBackToIt()
	{
		int news = Id(), show = Id(), job = Id(), foot = Id();
		// Inserts the rows that the detail URLs below must find.
		site.Query("insert into HR_NewsInfor (NewsId,NewsClassId,State,NewsTitle,Content,BeginDate) values (@p0,1,3,'链接新闻','正文',getdate())", news);
		site.Query("insert into HR_ShowInfor (ShowId,State,ShowName,BeginDate) values (@p0,3,'链接展会',getdate())", show);
		site.Query("insert into HR_JobInfor (JobID,UserId,State,JobTitle,UpdateDate) values (@p0,0,3,'链接职位',getdate())", job);
		site.Query("insert into HR_AboutUs (Id,Name,Content) values (@p0,'关于我们','介绍')", foot);
		// Maps each friendly URL to the real page it must reach, shown by that page's form action.
		// Query separators appear as &amp; because the action is HTML-encoded.
		var links = new Dictionary<string, string>
		{
			["/Sell/1/3.aspx"] = "SellList.aspx?ClassId=1&amp;BigId=3", ["/Buy/2/3/7.aspx"] = "BuyList.aspx?ClassId=2&amp;BigId=3&amp;MediumId=7",
			["/CompanyList/3.aspx"] = "Company_List.aspx?BigId=3", ["/CompanyList/City/2.aspx"] = "Company_List.aspx?CityId=2",
			["/NewsList/4.aspx"] = "NewsList.aspx?BigId=4", ["/News/" + news + ".html"] = "News_View.aspx?NewsId=" + news,
			["/ExpoView/" + show + ".aspx"] = "Expo_View.aspx?ShowId=" + show, ["/JobView/" + job + ".aspx"] = "Zp_View.aspx?JobId=" + job,
			["/Foot/Foot" + foot + ".aspx"] = "Foot.aspx?Id=" + foot, ["/Member/signin.html"] = "UserLogin.aspx",
			["/Error/CloseSite.aspx"] = "Error.aspx?ErrorId=3", ["/Sell/1/Sell/1/3/7.aspx"] = "SellList.aspx?ClassId=1&amp;BigId=3&amp;MediumId=7",
		};
		foreach (var l in links)
			Assert.Contains("action=\"" + l.Value + "\"", new Browser(site).Get(l.Key));

		// Posting back from a friendly URL resolves the relative action against the friendly path.
		// The browser therefore lands on /CompanyList/City/Company_List.aspx?CityId=2, and that
		// page must still render the same action.
		var b = new Browser(site);
		b.Get("/CompanyList/City/2.aspx");
		b.Post(new Dictionary<string, string>());
		Assert.EndsWith("/CompanyList/City/Company_List.aspx?CityId=2", b.Url);
		Assert.Contains("action=\"Company_List.aspx?CityId=2\"", b.Html);
	}
}
