/*
 * Drives the admin member, listing, content and tool pages of the running site with a scripted
 * Browser, then checks the outcome by querying the site's database through the shared SiteFixture.
 * Each test gets a logged-in admin from AdminSystemTests.Admin, loads a page and posts fields
 * built with Browser.F. It then reads rows back with Cell or Count. Grid actions work by locating
 * a row's HTML with Row, then either replaying one of its __doPostBack targets with Target or
 * ticking its checkbox with Tick. Keys and names come from one shared counter, so rows inserted by
 * different tests don't collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static Browser;

// The admin's member, listing, content and tool pages, through the running site.
[Collection("site")]
public class AdminContentTests
{
	/// <summary>
	/// Shared by every test in the "site" collection; supplies Query, the site folder and the
	/// fixture passed to new Browser instances.
	/// </summary>
	readonly SiteFixture site;
	/// <summary>
	/// Every call to Id increments this first, so the first Id is 600001. The same numbers serve as
	/// primary keys for direct inserts and as name suffixes.
	/// </summary>
	static int next = 600000;
	const string A = "/admin/";

	public AdminContentTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// Interlocked makes each returned value unique even if tests of the class run on parallel
	/// threads.
	/// </summary>
	static int Id() => Interlocked.Increment(ref next);

	/// <summary>
	/// For example, Name("ma") might give "ma600002", a unique text the test later searches for in
	/// grids and tables.
	/// </summary>
	static string Name(string p) => p + Id();

	/// <summary>
	/// Returns the first column of the first row as text. A query with no rows throws here, so a
	/// missing row fails the test at this call.
	/// </summary>
	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	/// <summary>
	/// Only the value is a parameter; the table and column are pasted into the SQL, so they must be
	/// fixed names from the test.
	/// </summary>
	int Count(string table, string where, object arg) => int.Parse(Cell("select count(*) from " + table + " where " + where + "=@p0", arg));

	/// <summary>
	/// The tempered token (?:(?!&lt;/tr&gt;).)*? stops the match from spanning an earlier row, so
	/// the result is the single row containing the text. With no such row the result is empty, and
	/// a later Target call then throws.
	/// </summary>
	static string Row(string html, string text) => Regex.Match(html, @"<tr[^>]*>(?:(?!</tr>).)*?" + Regex.Escape(text) + ".*?</tr>", RegexOptions.Singleline).Value;

	/// <summary>
	/// Command links render as __doPostBack('target',…) with the quotes HTML-encoded as &amp;#39;.
	/// Index i picks the i-th link of the row in document order, so 0, 1 and 2 are the row's first,
	/// second and third commands.
	/// </summary>
	static string Target(string row, int i) => Regex.Matches(row, @"__doPostBack\(&#39;([^&]*)&#39;")[i].Groups[1].Value;

	// Ticks the grid row that shows the text and presses a button under the grid.
	static void Tick(Browser b, string text, string button) => b.Post(F(Regex.Match(Row(b.Html, text), @"name=""([^""]*CheckBox1)""").Groups[1].Value, "on", button, "x"));

	// Posts the current form as multipart/form-data, as a browser does for a form with a file field (a 1x1 GIF).
	static void Upload(Browser b, Dictionary<string, string> fields, string file = "")
	{
		// Starts from every field of the page now shown, including view state and hidden fields,
		// then lets the given fields override them.
		var form = Browser.Fields(b.Html);
		foreach (var kv in fields) form[kv.Key] = kv.Value;
		var s = new StringBuilder();
		// Each field becomes one part between --b15 delimiters. Values are written unescaped, so
		// no value may contain the boundary text.
		foreach (var kv in form) s.Append("--b15\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
		// With the default empty file name, the file part is still sent but carries no bytes. Edit
		// pages get a post with no new image that way.
		s.Append("--b15\r\nContent-Disposition: form-data; name=\"BaseUploadFile1\"; filename=\"" + file + "\"\r\nContent-Type: image/gif\r\n\r\n" + (file == "" ? "" : "GIF89a\x01\0\x01\0\0\0\0,\0\0\0\0\x01\0\x01\0\0\x02\x02\x44\x01\0;") + "\r\n--b15--\r\n");
		// Posts to the page's own path and query, where the form's action points.
		b.Send(new Uri(b.Url).PathAndQuery, s.ToString(), "multipart/form-data; boundary=b15");
	}

	/// <summary>
	/// Registers a new member from a fresh anonymous browser and returns its UserId.
	/// </summary>
	int Member(string name) => new MemberTests(site).Register(new Browser(site), name);

	[Fact]
	public void MembersAreListedSearchedApprovedEditedAndGetANewPassword()
	{
		string n = Name("ma");
		int id = Member(n);
		// State 1, type 0 and an end date ten days away put the member in the MemberType=0 and
		// Day=30 lists but not the Old=1 list.
		site.Query("update HR_CompanyUser set State=1, MemberType=0, EndDate=dateadd(day,10,getdate()) where UserId=@p0", id);
		var b = AdminSystemTests.Admin(site);
		Assert.Contains(n + "公司", b.Get(A + "member_manage/Member_Manage.aspx?MemberType=0"));
		Assert.Contains(n + "公司", b.Get(A + "member_manage/Member_Manage.aspx?Day=30"));
		Assert.DoesNotContain(n + "公司", b.Get(A + "member_manage/Member_Manage.aspx?Old=1"));
		b.Get(A + "member_manage/Member_Manage.aspx?State=1");
		// Searching by the unique name narrows the grid so Tick finds this member's row; MyButton1
		// then moves its State to 3.
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n + "公司", "MyButton1");
		Assert.Equal("3", Cell("select State from HR_CompanyUser where UserId=@p0", id));

		b.Get(A + "member_manage/Member_Manage.aspx");
		// The row's first command link opens the member's edit form.
		b.Post(F(), Target(Row(b.Html, n + "公司"), 0));
		// Radio groups post the group name with the chosen button's id, giving MemberType 2 and
		// State 4 here.
		b.Post(F("MemberType", "BaseRadioButton2", "State", "BaseRadioButton8", "BaseTextBox2", "2030-01-02", "SaveButton1", "保存"));
		var r = site.Query("select MemberType, State, EndDate from HR_CompanyUser where UserId=@p0", id).Rows[0];
		Assert.Equal("2 4 2030-01-02", r[0] + " " + r[1] + " " + ((DateTime)r[2]).ToString("yyyy-MM-dd"));
		Assert.Contains(n + "公司", b.Get(A + "member_manage/Member_Manage.aspx?MemberType=2"));

		b.Post(F(), Target(Row(b.Html, n + "公司"), 0));
		b.Post(F("SaveButton2", "重置"));
		// The reset page prints the new password. The anonymous Ajax login below takes its
		// arguments as a JSON array, and the test expects an empty "value" in the reply for a
		// successful login.
		string pw = Regex.Match(b.Html, "密码已重置为(\\w+)").Groups[1].Value;
		Assert.NotEqual("123456", pw);
		Assert.Contains("\"value\":\"\"", new Browser(site).Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=MemberLogin", "[\"" + n + "\",\"" + pw + "\"]", "application/json; charset=utf-8"));
	}

	[Fact]
	public void CompanyProfileIsEditedAndADeletedMemberTakesItsRowsWithIt()
	{
		string n = Name("md");
		int id = Member(n), w = Id();
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "member_manage/Modify_CompanyIntro.aspx?UserId=" + id);
		// Saves the profile under a new name, so the grid later shows the member under n + "新名".
		b.Post(F("BaseTextBox1", n + "新名", "BaseListBox1", "2", "BaseTextBox6", "电机", "FCKeditor1", "<p>简介</p>", "SaveButton1", "保存"));
		Assert.Contains("修改成功", b.Html);
		// The stored SaleProduct gets a full-width comma appended to the posted text.
		Assert.Equal(n + "新名 2 电机， <p>简介</p>", string.Join(" ", site.Query("select CompanyName, BigId, SaleProduct, ComanyIntro from HR_CompanyInfor where UserId=@p0", id).Rows[0].ItemArray));

		// Rows owned by the member in four other tables, linked by UserId or, for HR_Message, by
		// ForUserId. The delete below must remove them all.
		site.Query("insert into HR_WareInfor (WareId, UserId, WareTitle) values (@p0, @p1, 'w')", w, id);
		site.Query("insert into HR_NewsInfor (NewsId, UserId, NewsTitle) values (@p0, @p1, 'n')", w, id);
		site.Query("insert into HR_CompanyHonors (HonorId, UserId) values (@p0, @p1)", w, id);
		site.Query("insert into HR_Message (MessageID, UserId, ForUserId) values (@p0, 0, @p1)", w, id);
		b.Get(A + "member_manage/Member_Manage.aspx");
		Tick(b, n + "新名", "MyButton2");
		foreach (string t in new[] { "HR_CompanyUser", "HR_CompanyInfor", "HR_WareInfor", "HR_NewsInfor", "HR_CompanyHonors" })
			Assert.Equal(0, Count(t, "UserId", id));
		Assert.Equal(0, Count("HR_Message", "ForUserId", id));
	}

	[Fact]
	public void HonoursAndCertificatesAreApprovedAndDeleted()
	{
		string n = Name("hp");
		int id = Member(n), h = Id();
		// A pending honour (State 1) and a pending proof with an empty image name for the same
		// member.
		site.Query("insert into HR_CompanyHonors (HonorId, UserId, State, HonorName) values (@p0, @p1, 1, @p2)", h, id, n);
		site.Query("insert into HR_CompanyProof (UserId, State, ImageName) values (@p0, 1, '')", id);
		var b = AdminSystemTests.Admin(site);
		// Both pages share one layout: a search box, a grid with checkboxes, and MyButton1 to
		// approve.
		foreach (string p in new[] { "Honor_Manange", "Proof_Manage" })
		{
			b.Get(A + "member_manage/" + p + ".aspx");
			b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
			Tick(b, n + "公司", "MyButton1");
		}
		Assert.Equal("3", Cell("select State from HR_CompanyHonors where HonorId=@p0", h));
		Assert.Equal("3", Cell("select State from HR_CompanyProof where UserId=@p0", id));
		// The loop leaves b on Proof_Manage, so this delete removes only the proof row.
		Tick(b, n + "公司", "MyButton2");
		Assert.Equal(0, Count("HR_CompanyProof", "UserId", id));
	}

	[Fact]
	public void ListingsOfEachKindAreEdited()
	{
		int user = Member(Name("wl")), w = Id();
		// The smallest child class of class 1, used as the listing's MediumId.
		string medium = Cell("select min(WareClassId) from HR_WareClass where ParentID=1");
		site.Query("insert into HR_WareInfor (WareId, UserId, BigId, MediumId, SmallId, State, WareStyle, WareType, WareTitle) values (@p0, @p1, 1, @p2, 0, 1, '供应', '供应', '旧')", w, user, medium);
		var b = AdminSystemTests.Admin(site);
		// All five pages edit the same row. Each save overwrites title, content and class, and the
		// assert after each save checks that page's own values.
		foreach (string p in new[] { "Product", "Processing", "Proxy", "Cooperation", "Service" })
		{
			b.Get(A + "Ware_manage/Modify_" + p + ".aspx?WareId=" + w);
			// No file name is given, so an empty file part is posted.
			Upload(b, F("BaseTextBox1", p, "BaseListBox1", "1", "BaseListBox2", medium, "BaseTextBox9", medium, "FCKeditor1", "<p>" + p + "</p>", "SaveButton1", "修改"));
			Assert.Contains("修改成功", b.Html);
			Assert.Equal(p + " <p>" + p + "</p> " + medium, string.Join(" ", site.Query("select WareTitle, Content, MediumId from HR_WareInfor where WareId=@p0", w).Rows[0].ItemArray));
		}
		// The last page saved, Modify_Service, leaves its own style value in WareStyle.
		Assert.Equal("服务", Cell("select WareStyle from HR_WareInfor where WareId=@p0", w));
		// Requests the page for a WareId with no row; the test relies on this call returning.
		b.Get(A + "Ware_manage/Modify_Service.aspx?WareId=" + Id());
	}

	[Fact]
	public void AdClassesPositionsAndAdsAreKept()
	{
		string n = Name("ad");
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "other_setting/Add_AdClass.aspx");
		b.Post(F("BaseTextBox1", n, "SaveButton1", "添加"));
		string cls = Cell("select Id from HR_AdClass where Name=@p0", n);
		b.Get(A + "other_setting/Add_AdPosition.aspx");
		b.Post(F("BaseDropDownList1", cls, "BaseTextBox1", n, "BaseTextBox2", "468", "BaseTextBox3", "60", "SaveButton1", "保存"));
		// The position is found by the name, class and width 468 just posted.
		string pos = Cell("select PositionID from HR_AdPosition where AdPosition=@p0 and AdClassID=@p1 and Width=468", n, cls);

		b.Get(A + "other_setting/Add_Ad.aspx");
		// The first ad carries an image and the date run limit. The second has no file, a
		// different image type, and a hit limit of 5.
		Upload(b, F("BaseDropDownList1", cls, "BaseDropDownList2", pos, "BaseTextBox1", "http://ad.cn", "RunLimit", "BaseRadioButton9", "txt1", "2030-1-1", "SaveButton1", "提交"), "ad.gif");
		Upload(b, F("BaseDropDownList1", cls, "BaseDropDownList2", pos, "ImageType", "BaseRadioButton3", "BaseTextBox2", n, "RunLimit", "BaseRadioButton10", "BaseTextBox3", "5", "txt1", "", "SaveButton1", "提交"));
		// Ordered by Id, so ads[0] is the first ad posted and ads[1] the second.
		var ads = site.Query("select Id, ImageType, RunLimit, EndDate, ImageURL, MaxHitNum from HR_AdManage where PositionID=@p0 order by Id", pos).Rows;
		Assert.Equal("1 2 2030-01-01", ads[0][1] + " " + ads[0][2] + " " + ((DateTime)ads[0][3]).ToString("yyyy-MM-dd"));
		// ImageURL is a site-relative path, appended to the site folder to find the saved file.
		Assert.True(File.Exists(site.Site + ads[0][4]));
		Assert.Equal("3 3 5", ads[1][1] + " " + ads[1][2] + " " + ads[1][5]);
		Assert.Contains("http://ad.cn", b.Get(A + "other_setting/Add_Ad.aspx?Id=" + ads[0][0]));

		b.Get(A + "other_setting/Ad_Manage.aspx");
		// The row is matched by the second ad's adjacent id and name cells; its first link deletes
		// it, leaving one ad at the position.
		b.Post(F(), Target(Row(b.Html, "<td>" + ads[1][0] + "</td><td>" + n + "</td>"), 0));
		Assert.Equal(1, Count("HR_AdManage", "PositionID", pos));
		b.Get(A + "other_setting/Add_AdClass.aspx");
		// On the class page the row is found through a textbox whose value is the class name. Its
		// second link deletes the class, and with it every position and ad under it.
		b.Post(F(), Target(Row(b.Html, "value=\"" + n + "\""), 1));
		Assert.Equal(0, Count("HR_AdPosition", "AdClassID", cls) + Count("HR_AdManage", "AdClassID", cls));
	}

	[Fact]
	public void BrandShowcaseAndSiteAndMemberFriendLinksAreKept()
	{
		string n = Name("bf");
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "other_setting/Add_BrandShow.aspx");
		Upload(b, F("BaseTextBox1", n, "BaseTextBox2", "http://b.cn", "SaveButton1", "提交"), "b.gif");
		Assert.Equal("http://b.cn", Cell("select CompanyUrl from HR_BrandShow where CompanyName=@p0", n));
		b.Get(A + "other_setting/Manage_BrandShow.aspx");
		// The brand row's first link deletes it.
		b.Post(F(), Target(Row(b.Html, n), 0));
		Assert.Equal(0, Count("HR_BrandShow", "CompanyName", n));

		b.Get(A + "other_setting/Add_FriendUrl.aspx");
		// Added with the IsChecked radio that leaves it unchecked, so it shows in the IsChecked=0
		// list. Approving sets IsChecked to 1, and a site link has FriendClass 1.
		b.Post(F("BaseTextBox1", n, "BaseTextBox2", "http://f.cn", "IsChecked", "BaseRadioButton4", "SaveButton1", "提交"));
		b.Get(A + "other_setting/FriendUrl_Manage.aspx?IsChecked=0");
		Tick(b, n, "MyButton1");
		Assert.Equal("1 1", string.Join(" ", site.Query("select IsChecked, FriendClass from HR_FriendUrl where FriendName=@p0", n).Rows[0].ItemArray));

		// A member's link (FriendClass 2, unchecked), owned by a member registered under the same
		// base name.
		site.Query("insert into HR_FriendUrl (FriendId, UserId, FriendName, FriendUrl, FriendClass, IsChecked) values (@p0, @p1, @p2, 'http://m.cn', 2, 0)", Id(), Member(n), n + "m");
		b.Get(A + "other_setting/FriendUrl_ComManage.aspx");
		b.Post(F("TextBox1", n + "m", "SaveButton3", "搜索"));
		Tick(b, n + "m", "MyButton1");
		Assert.Equal("1", Cell("select IsChecked from HR_FriendUrl where FriendName=@p0", n + "m"));
		Tick(b, n + "m", "MyButton2");
		Assert.Equal(0, Count("HR_FriendUrl", "FriendName", n + "m"));
	}

	[Fact]
	public void HelpClassesArticlesAndTemplatesAreKept()
	{
		string n = Name("ht");
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "other_setting/Add_HelpClass.aspx");
		b.Post(F("BaseTextBox1", n, "SaveButton1", "添加"));
		string cls = Cell("select Id from HR_HelpClass where Name=@p0", n);
		b.Get(A + "other_setting/Add_Help.aspx");
		b.Post(F("BaseDropDownList1", cls, "BaseTextBox1", n, "FCKeditor1", "<p>帮助</p>", "SaveButton1", "提交"));
		// The article is looked up by name and class to get its id.
		string id = Cell("select Id from HR_HelpInfor where Name=@p0 and HelpClassId=@p1", n, cls);
		b.Get(A + "other_setting/Add_Help.aspx?Id=" + id);
		// The edit page holds the saved content HTML-encoded inside the editor field.
		Assert.Contains("&lt;p&gt;帮助&lt;/p&gt;", b.Html);
		// Only the content is posted; name and class come from the form already on the page.
		b.Post(F("FCKeditor1", "<p>新帮助</p>", "SaveButton1", "提交"));
		Assert.Equal("<p>新帮助</p>", Cell("select Content from HR_HelpInfor where Id=@p0", id));
		b.Get(A + "other_setting/Help_Manage.aspx");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n, "MyButton2");
		Assert.Equal(0, Count("HR_HelpInfor", "Id", id));

		b.Get(A + "other_setting/Add_Template.aspx");
		// UserRight radio 2 is stored as 2, and the image goes under UploadFiles/template/Images.
		Upload(b, F("BaseTextBox1", n, "BaseTextBox2", "t.css", "UserRight", "BaseRadioButton2", "SaveButton1", "提交"), "t.gif");
		var t = site.Query("select UserRight, TemplateImage from HR_Template where TemplateName=@p0", n).Rows[0];
		Assert.Equal("2", t[0].ToString());
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/template/Images", t[1].ToString())));
		b.Get(A + "other_setting/Template_Manage.aspx");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n, "MyButton2");
		Assert.Equal(0, Count("HR_Template", "TemplateName", n));
	}

	[Fact]
	public void CommentsJobsSeekersQuestionsAnswersAndMessagesAreReviewedAndDeleted()
	{
		string n = Name("rv");
		int i = Id();
		// One row per kind, all under the same id i, with n as the text the grids show. State 1 is
		// pending.
		site.Query("insert into HR_Comment (Id, ObjectId, ObjectName, SayType, Username, SayContent) values (@p0, 1, @p1, 1, 'u', @p1)", i, n);
		site.Query("insert into HR_JobInfor (JobID, UserId, State, JobTitle) values (@p0, 0, 1, @p1)", i, n);
		site.Query("insert into HR_PersonUser (PersonId, State, RealName, ForPost) values (@p0, 1, @p1, @p1)", i, n);
		site.Query("insert into HR_AskInfor (AskId, UserId, State, AskTitle) values (@p0, 0, 1, @p1)", i, n);
		site.Query("insert into HR_AnswerInfor (AnswerId, AskId, UserId, State, Content, ShortContent) values (@p0, @p0, 0, 1, @p1, @p1)", i, n);
		site.Query("insert into HR_Message (MessageID, UserId, ForUserId, MessageType, MessageTitle, MessageContent) values (@p0, 0, 0, 3, @p1, @p1)", i, n);
		site.Query("insert into HR_Message (MessageID, UserId, ForUserId, MessageType) values (@p0, @p0, @p0, 3)", Id()); // from and to a member since deleted
		var b = AdminSystemTests.Admin(site);
		// pages and tables are parallel arrays. Each tables entry ends with its key column, so
		// appending "=@p0" completes the where clause.
		var pages = new[] { "Job_Magage", "LookJob_Manage", "Manage_Answer", "Manage_Ask", "Comment_Manage", "Message_Manage" };
		var tables = new[] { "HR_JobInfor where JobID", "HR_PersonUser where PersonId", "HR_AnswerInfor where AnswerId", "HR_AskInfor where AskId", "HR_Comment where Id", "HR_Message where MessageID" };
		// Only the first four pages approve; each moves its row's State to 3.
		for (int k = 0; k < 4; k++)
		{
			b.Get(A + "other_setting/" + pages[k] + ".aspx");
			Tick(b, n, "MyButton1");
			Assert.Equal("3", Cell("select State from " + tables[k] + "=@p0", i));
		}
		Assert.Contains(n, b.Get(A + "other_setting/Comment_Manage.aspx"));
		// A search that matches nothing comes first, so the second search must bring the row back
		// as its own cell.
		b.Post(F("TextBox1", "zz", "SaveButton3", "搜索"));
		Assert.Contains("<td>" + n + "</td>", b.Post(F("TextBox1", n, "SaveButton3", "搜索")));
		// The approved seeker appears in the State=3 list and stays after a search by name.
		Assert.Contains(n, b.Get(A + "other_setting/LookJob_Manage.aspx?State=3"));
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Assert.Contains(n, b.Html);
		// Every one of the six pages deletes its row with MyButton2.
		for (int k = 0; k < pages.Length; k++)
		{
			b.Get(A + "other_setting/" + pages[k] + ".aspx");
			Tick(b, n, "MyButton2");
			Assert.Equal("0", Cell("select count(*) from " + tables[k] + "=@p0", i));
		}
	}

	[Fact]
	public void NewsClassTreeAndNewsAreKeptApprovedAndDeleted()
	{
		string n = Name("nw");
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "news_manage/Add_NewsClass.aspx?ParentId=1");
		b.Post(F("BaseTextBox1", n, "SaveButton1", "添加"));
		string cls = Cell("select Id from HR_NewsClass where Name=@p0 and ParentID=1", n);
		b.Get(A + "news_manage/Add_News.aspx?ParentId=1");
		// Add_News shows the class tree, where each class link's id attribute is the class Id.
		Assert.Contains("<a href=\"#\" id=\"" + cls + "\">" + n + "</a>", b.Html);
		// BaseTextBox2 carries the class id as picked from the tree. State radio 2 is stored as 1,
		// and NewsType 1 comes from the page.
		Upload(b, F("BaseTextBox2", cls, "BaseTextBox6", n, "BaseTextBox1", n, "FCKeditor1", "<p>正文</p>", "State", "BaseRadioButton2", "SaveButton1", "提交"), "n.gif");
		var r = site.Query("select NewsId, NewsClassId, NewsType, State, Content, NewsImageName from HR_NewsInfor where NewsTitle=@p0", n).Rows[0];
		Assert.Equal(cls + " 1 1 <p>正文</p>", r[1] + " " + r[2] + " " + r[3] + " " + r[4]);
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/News", r[5].ToString())));

		b.Get(A + "news_manage/Add_News.aspx?NewsType=1&ParentId=1&NewsId=" + r[0]);
		// A save with no file keeps the stored image name.
		Upload(b, F("BaseTextBox1", n + "改", "SaveButton1", "提交"));
		Assert.Equal(r[5].ToString(), Cell("select NewsImageName from HR_NewsInfor where NewsTitle=@p0", n + "改"));
		b.Get(A + "news_manage/News_Manage.aspx?State=1");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n + "改", "MyButton1");
		Assert.Equal("3", Cell("select State from HR_NewsInfor where NewsId=@p0", r[0]));
		b.Get(A + "news_manage/News_Manage.aspx");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n + "改", "MyButton2");
		Assert.Equal(0, Count("HR_NewsInfor", "NewsId", r[0]));

		b.Get(A + "news_manage/Add_NewsClass.aspx?ParentId=1");
		// The class row's third command link deletes it.
		b.Post(F(), Target(Row(b.Html, n), 2));
		Assert.Equal(0, Count("HR_NewsClass", "Id", cls));
	}

	[Fact]
	public void NewsMenuListsTheNewsOfEachType()
	{
		string n = Name("nt");
		// An approved news item of type 2, marked top.
		site.Query("insert into HR_NewsInfor (NewsId,NewsType,State,IsTop,NewsTitle) values (@p0,2,3,1,@p1)", Id(), n);
		var b = AdminSystemTests.Admin(site);
		// Admin leaves the browser on the admin index, whose HTML holds the menu.
		string menu = b.Html;
		// Returns the href of the menu anchor whose text is the given name, HTML-decoded because
		// query strings in hrefs are encoded as &amp;.
		Func<string, string> link = name => System.Web.HttpUtility.HtmlDecode(Regex.Match(menu, "href=\"([^\"]*)\"[^>]*>" + name + "<").Groups[1].Value);
		// A type 2 item shows under one menu entry and not under the other.
		Assert.Contains(n, b.Get(A + link("企业新闻")));
		Assert.DoesNotContain(n, b.Get(A + link("行业资讯")));
	}

	[Fact]
	public void ExposAreAddedEditedApprovedAndDeleted()
	{
		string n = Name("ex");
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "news_manage/Add_Show.aspx");
		b.Post(F("BaseTextBox1", n, "BeginDate", "2031-05-01", "BaseTextBox3", "2031-05-05", "BaseTextBox6", "主办方", "BaseTextBox12", "e@x.cn", "State", "BaseRadioButton2", "FCKeditor1", "<p>展</p>", "SaveButton1", "提交"));
		string id = Cell("select ShowId from HR_ShowInfor where ShowName=@p0", n);
		b.Get(A + "news_manage/Add_Show.aspx?ShowId=" + id);
		// Only Undertaker is posted; the other fields keep the values already on the edit page.
		b.Post(F("BaseTextBox7", "承办方", "SaveButton1", "提交"));
		var r = site.Query("select State, Organizer, Undertaker, Email, ShowRemark, BeginDate, EndDate from HR_ShowInfor where ShowId=@p0", id).Rows[0];
		// State radio 2 is stored as 1.
		Assert.Equal("1 主办方 承办方 e@x.cn <p>展</p> 2031-05-01 2031-05-05", string.Join(" ", r[0], r[1], r[2], r[3], r[4], ((DateTime)r[5]).ToString("yyyy-MM-dd"), ((DateTime)r[6]).ToString("yyyy-MM-dd")));
		b.Get(A + "news_manage/Show_Manage.aspx?State=1");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n, "MyButton1");
		Assert.Equal("3", Cell("select State from HR_ShowInfor where ShowId=@p0", id));
		// After approval the expo no longer appears in the State=2 list.
		Assert.DoesNotContain(n, b.Get(A + "news_manage/Show_Manage.aspx?State=2"));
		// The public expo page shows the new undertaker to an anonymous visitor.
		Assert.Contains("承办方", new Browser(site).Get("/expo/Expo_View.aspx?ShowId=" + id));
		b.Get(A + "news_manage/Show_Manage.aspx");
		b.Post(F("TextBox1", n, "SaveButton3", "搜索"));
		Tick(b, n, "MyButton2");
		Assert.Equal(0, Count("HR_ShowInfor", "ShowId", id));
	}

	[Fact]
	public void DatabaseIsBackedUpListedDownloadedAndDeleted()
	{
		var b = AdminSystemTests.Admin(site);
		b.Get(A + "system_tool/DataBackup.aspx");
		// Backs up into the site's App_Data folder; the newest HR_DataBackup row names the file.
		b.Post(F("TextBox1", "/App_Data/", "Button1", "备份数据库"));
		Assert.Contains("数据库备份成功", b.Html);
		string file = Cell("select BackFileName from HR_DataBackup where Id=(select max(Id) from HR_DataBackup)");
		// The backup file's text begins with the SQLite header string.
		Assert.StartsWith("SQLite format 3", File.ReadAllText(Path.Combine(site.Site, "App_Data", file)));
		// A browser with no admin login doesn't see the backup list; a fresh admin login does.
		Assert.DoesNotContain(file, new Browser(site).Get(A + "system_tool/DataRestore.aspx"));
		Assert.Contains(file, AdminSystemTests.Admin(site).Get(A + "system_tool/DataRestore.aspx"));
		// The row's first link returns the backup file itself as the response body.
		b.Post(F(), Target(Row(b.Html, file), 0));
		Assert.StartsWith("SQLite format 3", b.Html);
		b.Get(A + "system_tool/DataBackup.aspx");
		// On DataBackup the row's second link deletes both the record and the file.
		b.Post(F(), Target(Row(b.Html, file), 1));
		Assert.Equal(0, Count("HR_DataBackup", "BackFileName", file));
		Assert.False(File.Exists(Path.Combine(site.Site, "App_Data", file)));
	}

	[Fact]
	public void RestoringABackupUndoesTheChangesMadeSinceIt()
	{
		var b = AdminSystemTests.Admin(site);
		// Saves the current er value so it can be changed after the backup and compared after the
		// restore.
		string er = Cell("select er from HR_BaseInfor");
		b.Get(A + "system_tool/DataBackup.aspx");
		b.Post(F("TextBox1", "/App_Data/", "Button1", "备份数据库"));
		string file = Cell("select BackFileName from HR_DataBackup where Id=(select max(Id) from HR_DataBackup)");
		b.Get(A + "system_setting/base_setting.aspx");
		b.Post(F("BaseTextBox6", er + "-1", "SaveButton1", "保存"));
		Assert.Equal(er + "-1", Cell("select er from HR_BaseInfor"));
		b.Get(A + "system_tool/DataRestore.aspx");
		// Restoring the backup taken before the change should bring back the old er value.
		b.Post(F(), Target(Row(b.Html, file), 0));
		// The restore page answers with an alert that contains the restore database statement.
		Assert.Contains("alert('restore database HRb2b from disk=\\'", b.Html);
		System.Data.SqlClient.SqlConnection.ClearAllPools(); // the restore closed every other connection to the database
		Assert.Equal(er, Cell("select er from HR_BaseInfor"));
	}

	[Fact]
	public void LoginRecordIsListedAndDeletedAndTheStatisticsCount()
	{
		var b = AdminSystemTests.Admin(site);
		// Counts the admin's login records, which include those made by Admin calls.
		int logins = Count("HR_SysLogin_record", "user_Name", "admin");
		b.Get(A + "system_tool/Login_Record.aspx");
		// Deletes one admin login row, so the count falls by exactly one.
		Tick(b, "<td>admin</td>", "MyButton2");
		Assert.Equal(logins - 1, Count("HR_SysLogin_record", "user_Name", "admin"));
		b.Get(A + "system_tool/Site_Count.aspx");
		// The statistics labels must equal counts taken straight from the tables.
		Assert.Contains("<span id=\"Label2\">" + Count("HR_CompanyUser", "MemberType", 2) + "</span>", b.Html);
		Assert.Contains("<span id=\"Label3\">" + Count("HR_WareInfor", "WareStyle", "供应") + "</span>", b.Html);
	}
}
