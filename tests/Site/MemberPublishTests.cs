/*
 * Registers a fresh member for each test, drives the member centre's publishing and management
 * pages with Browser, and checks the rows, uploaded files and points balance each action leaves.
 * Upload pages are posted by Submit as multipart forms that carry every field of the current page
 * plus the overrides. Grid actions post back the __doPostBack target that Link finds in the row
 * showing a given text. Where a test changes the shared HR_OperateInfor row, a finally block
 * restores it so later tests see the usual settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;
using static Browser;

// The member's publishing pages, through the running site.
[Collection("site")]
public class MemberPublishTests
{
	readonly SiteFixture site;
	/// <summary>
	/// Counter for member names, combined with the clock's ticks below so names differ between
	/// runs.
	/// </summary>
	static int next;
	/// <summary>
	/// An empty file: Submit then sends the file part with an empty file name.
	/// </summary>
	static readonly byte[] NoFile = new byte[0];

	public MemberPublishTests(SiteFixture site) { this.site = site; }

	// A new member, registered and logged in on a new browser.
	internal Browser Member(out int id)
	{
		var b = new Browser(site);
		// The name is "p", then the next counter value, then the tick count mod 100000. For
		// example, counter 3 and ticks ending 42017 give "p342017".
		id = new MemberTests(site).Register(b, "p" + Interlocked.Increment(ref next) + DateTime.Now.Ticks % 100000);
		return b;
	}

	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	/// <summary>
	/// Joins every column of the first row with '|', so one assert compares a whole row, e.g.
	/// "水泵|2".
	/// </summary>
	string Row(string sql, params object[] args) => string.Join("|", site.Query(sql, args).Rows[0].ItemArray);

	// The postback target of the n-th link in the grid row that shows the text.
	static string Link(string html, string text, int n)
	{
		// The pattern cannot cross </tr> before the text, so the match starts at the row that
		// contains it. From that row it returns the n-th postback target, quoted as &#39; in the
		// encoded href. In these grids the second link deletes. Matches[n] throws if the row has
		// fewer links.
		string row = Regex.Match(html, @"<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + ".*?</tr>", RegexOptions.Singleline).Value;
		return Regex.Matches(row, @"__doPostBack\(&#39;([^&]*)&#39;")[n].Groups[1].Value;
	}

	/// <summary>
	/// Returns the text of the first alert('...') script, or an empty string if the page has none.
	/// </summary>
	static string Alert(string html) => Regex.Match(html, @"alert\('([^']*)'\)").Groups[1].Value;

	// Posts the current form as a browser posts an upload form (multipart), with the file field BaseUploadFile1.
	internal static void Submit(Browser b, Dictionary<string, string> fields, byte[] file)
	{
		// Starts from every field of the page the browser holds, so view state goes back with the
		// post, then applies the overrides.
		var form = Browser.Fields(b.Html);
		foreach (var kv in fields) form[kv.Key] = kv.Value;
		var body = new MemoryStream();
		Action<string> put = s => { var x = Encoding.UTF8.GetBytes(s); body.Write(x, 0, x.Length); };
		// Each field becomes a part delimited by the fixed boundary b12, matching the Content-Type
		// sent below.
		foreach (var kv in form) put("--b12\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
		// The file part is always sent. It is named a.png when there are bytes and has an empty
		// filename otherwise, which is how a browser sends an untouched file input.
		put("--b12\r\nContent-Disposition: form-data; name=\"BaseUploadFile1\"; filename=\"" + (file.Length > 0 ? "a.png" : "") + "\"\r\nContent-Type: image/png\r\n\r\n");
		body.Write(file, 0, file.Length);
		put("\r\n--b12--\r\n");
		// The form action is HTML-decoded (&amp; back to &) and resolved against the current URL,
		// so a relative action on a rewritten URL reaches the right page.
		string action = HttpUtility.HtmlDecode(Regex.Match(b.Html, @"<form[^>]*action=""([^""]*)""").Groups[1].Value);
		b.Send(new Uri(new Uri(b.Url), action).PathAndQuery, body.ToArray(), "multipart/form-data; boundary=b12");
	}

	/// <summary>
	/// Builds a 200×150 all-black PNG, so any red in the stored copy can only come from what the
	/// site draws on it.
	/// </summary>
	static byte[] Png()
	{
		using (var bmp = new Bitmap(200, 150))
		using (var s = new MemoryStream())
		{
			using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Black);
			bmp.Save(s, System.Drawing.Imaging.ImageFormat.Png);
			return s.ToArray();
		}
	}

	[Fact]
	public void ChoosesAListingTypeAfterTheProfileAndQuotaChecks()
	{
		var b = Member(out int id);
		b.Get("/Member/Ware_ClassSelect.aspx");
		// ImageButton3 chooses processing. With no company introduction, the member is sent to
		// fill one in, with the processing page as the return page.
		b.Post(F("ImageButton3.x", "1", "ImageButton3.y", "1"));
		Assert.Contains("location.href='Company_Intro.aspx?ReturnPage=Add_Processing.aspx'", b.Html);

		site.Query("update HR_CompanyInfor set ComanyIntro='简介' where UserId=@p0", id);
		b.Get("/Member/Ware_ClassSelect.aspx");
		b.Post(F("ImageButton3.x", "1", "ImageButton3.y", "1"));
		Assert.EndsWith("/Member/Add_Processing.aspx", b.Url);

		// Adds ten listings by this member, matching the limit of 10 in the message, so the next
		// choice is refused and points to Apply_Trust. Ids id*100+i keep the rows apart per
		// member.
		for (int i = 0; i < 10; i++) site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle) values (@p0,@p1,3,'供应','配额')", id * 100 + i, id);
		b.Get("/Member/Ware_ClassSelect.aspx");
		b.Post(F("ImageButton1.x", "1", "ImageButton1.y", "1"));
		Assert.Contains("权限为10条", b.Html);
		Assert.Contains("location.href='/Member/Apply_Trust.aspx'", b.Html);
	}

	[Fact]
	public void PublishesAProductWithAWatermarkedThumbnailedImageAndEditsIt()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_Product.aspx");
		Assert.Contains("onclick=\"javascript:return SaveCheck();\"", b.Html);
		Assert.Matches(@"function CheckRight\(\)\{if \(JHshTrim\(document\.forms\[0\]\.BaseTextBox1\.value\) == """"\)", b.Html);
		// The group "t" set to BaseRadioButton2 makes a buy request. BaseTextBox9 and BaseTextBox8
		// become MediumId 6 and SmallId 8.
		Submit(b, F("BaseTextBox1", "电子元件", "t", "BaseRadioButton2", "BaseListBox1", "1", "BaseTextBox9", "6", "BaseTextBox8", "8", "BaseTextBox15", "100吨", "FCKeditor1", "<p>大量求购</p>", "SaveButton1", "发布"), Png());
		Assert.Contains("location.href='/Member/Manage_WarePassed.aspx'", b.Html);
		var r = site.Query("select WareId,WareType,WareStyle,BigId,MediumId,SmallId,BuyNum,ShortContent,ImageWatermark,ImageName1,State from HR_WareInfor where UserId=@p0", id).Rows[0];
		// Compares columns 1 to 8 and 10 as text, skipping WareId and ImageName1. ShortContent is
		// the editor text without its tags, and ImageWatermark is 1.
		Assert.Equal(new[] { "求购", "求购", "1", "6", "8", "100吨", "大量求购", "1", "3" }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10 }, i => r[i].ToString()));
		// One publication leaves 52 points and three leave 56 in the next test, which fits 2
		// points per listing on top of 50.
		Assert.Equal("52", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));
		// The stored file name is opened in both upload folders, the full image and the thumbnail.
		using (var image = new Bitmap(Path.Combine(site.Site, "UploadFiles/Ware", r[9].ToString())))
		using (var thumb = Image.FromFile(Path.Combine(site.Site, "UploadFiles/WareCut", r[9].ToString())))
		{
			bool marked = false;
			// Stops at the first pixel with red above zero; on a black source only the watermark
			// can supply one.
			for (int x = 0; x < image.Width && !marked; x++)
				for (int y = 0; y < image.Height && !marked; y++) marked = image.GetPixel(x, y).R > 0;
			Assert.True(marked);
			// The thumbnail keeps the 4:3 shape at 100×75.
			Assert.Equal(new Size(100, 75), thumb.Size);
		}

		b.Get("/Member/Add_Product.aspx?WareId=" + r[0]);
		Assert.Contains("value=\"电子元件\"", b.Html);
		// The edit posts only a new title and no file, and the row must keep its old image name.
		Submit(b, F("BaseTextBox1", "电子元件改", "SaveButton1", "发布"), NoFile);
		Assert.Equal("修改成功", Alert(b.Html));
		Assert.Equal("电子元件改|" + r[9], Row("select WareTitle,ImageName1 from HR_WareInfor where WareId=@p0", r[0]));
	}

	[Fact]
	public void PublishesProcessingAgencyAndCooperationListings()
	{
		var b = Member(out int id);
		foreach (var page in new[] { "Add_Processing", "Add_Proxy", "Add_Cooperation" })
		{
			b.Get("/Member/" + page + ".aspx");
			// Posts the same fields on each page: categories 2 and 7 and amount 500. Only the
			// agency row is checked for the amount, in ProxyBaseMoney.
			Submit(b, F("BaseTextBox1", page, "BaseListBox1", "2", "BaseListBox2", "7", "BaseTextBox16", "500", "FCKeditor1", "内容", "SaveButton1", "发布"), NoFile);
			Assert.Contains("location.href='/Member/Manage_WarePassed.aspx'", b.Html);
		}
		// Ordering by WareId puts the rows in the order they were published.
		var t = site.Query("select WareStyle,WareType,BigId,MediumId,ProxyBaseMoney from HR_WareInfor where UserId=@p0 order by WareId", id);
		Assert.Equal("加工|提供加工|2|7", string.Join("|", t.Rows[0][0], t.Rows[0][1], t.Rows[0][2], t.Rows[0][3]));
		Assert.Equal("代理|诚招代理加盟|2|7|500", string.Join("|", t.Rows[1][0], t.Rows[1][1], t.Rows[1][2], t.Rows[1][3], Convert.ToInt32(t.Rows[1][4])));
		Assert.Equal("合作|合作|2|7", string.Join("|", t.Rows[2][0], t.Rows[2][1], t.Rows[2][2], t.Rows[2][3]));
		Assert.Equal("56", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));
	}

	[Fact]
	public void PublishesAServiceListingThatOnlyItsOwnerEditsFromTheList()
	{
		var b = Member(out int id);
		site.Query("update HR_CompanyInfor set ComanyIntro='简介' where UserId=@p0", id);
		b.Get("/Member/Ware_ClassSelect.aspx");
		// With the introduction set, ImageButton5 opens the service editor.
		b.Post(F("ImageButton5.x", "1", "ImageButton5.y", "1"));
		Assert.EndsWith("/Member/Add_Service.aspx", b.Url);
		Assert.Matches(@"function CheckRight\(\)\{if \(JHshTrim\(document\.forms\[0\]\.BaseTextBox1\.value\) == """"\)", b.Html);
		Submit(b, F("BaseTextBox1", "上门安装", "t", "BaseRadioButton2", "BaseListBox1", "2", "BaseListBox2", "7", "BaseTextBox7", "5台", "FCKeditor1", "<p>求安装</p>", "SaveButton1", "发布"), Png());
		Assert.Contains("location.href='/Member/Manage_WarePassed.aspx'", b.Html);
		var r = site.Query("select WareId,WareStyle,WareType,BigId,MediumId,BuyNum,ImageWatermark,State,ImageName1 from HR_WareInfor where UserId=@p0", id).Rows[0];
		Assert.Equal("服务|寻求服务|2|7|5台|1|3", string.Join("|", r[1], r[2], r[3], r[4], r[5], r[6], r[7]));
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/WareCut", r[8].ToString())));
		Assert.Equal("52", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));
		Assert.Contains("上门安装", b.Get("/Service/Service.aspx"));

		// The edit link is taken from the member's list rather than built from the id.
		string edit = Regex.Match(b.Get("/Member/Manage_WarePassed.aspx"), @"Add_Service\.aspx\?WareId=\d+").Value;
		b.Get("/Member/" + edit);
		Assert.Contains("value=\"上门安装\"", b.Html);
		Submit(b, F("BaseTextBox1", "上门维修", "SaveButton1", "发布"), NoFile);
		Assert.Equal("修改成功", Alert(b.Html));
		Assert.Equal("上门维修|寻求服务|" + r[8], Row("select WareTitle,WareType,ImageName1 from HR_WareInfor where WareId=@p0", r[0]));
		// Another member opening the same edit URL is sent back to their own list.
		var other = Member(out _);
		other.Get("/Member/" + edit);
		Assert.EndsWith("/Member/Manage_WarePassed.aspx", other.Url);
	}

	[Fact]
	public void ListsOwnListingsByStateAndRefreshesExtendsExpiresAndDeletesThem()
	{
		var b = Member(out int id);
		int w = id * 100;
		// The 2020 UpdateDate lets the refresh show up as a change to this year.
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,EndDate,UpdateDate) values (@p0,@p1,3,'供应','已发布货',dateadd(day,5,getdate()),'2020-01-01')", w, id);
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,EndDate) values (@p0,@p1,1,'代理','待审货',dateadd(day,5,getdate()))", w + 1, id);
		b.Get("/Member/Manage_WarePassed.aspx");
		Assert.Contains("审核中(1)", b.Html);
		Assert.DoesNotContain("待审货", b.Html);
		Assert.Contains("Add_Proxy.aspx?WareId=" + (w + 1), b.Get("/Member/Manage_WarePassed.aspx?State=1"));

		b.Get("/Member/Manage_WarePassed.aspx");
		// The first link in the published row refreshes it.
		b.Post(F(), Link(b.Html, "已发布货", 0));
		Assert.Equal(DateTime.Now.Year, Convert.ToDateTime(site.Query("select UpdateDate from HR_WareInfor where WareId=@p0", w).Rows[0][0]).Year);
		// The row checkbox's generated name is reused for the batch buttons below.
		string check = Regex.Match(b.Html, @"name=""([^""]*CheckBox1)""").Groups[1].Value;
		b.Post(F(check, "on", "MyButton2", "刷新并延期"));
		// Refresh and extend sets EndDate to today plus 365 days, with no time part.
		Assert.Equal(DateTime.Today.AddDays(365), Convert.ToDateTime(site.Query("select EndDate from HR_WareInfor where WareId=@p0", w).Rows[0][0]));
		b.Post(F(check, "on", "MyButton3", "设为过期"));
		Assert.True(Convert.ToDateTime(site.Query("select EndDate from HR_WareInfor where WareId=@p0", w).Rows[0][0]) < DateTime.Now);
		// The expired listing shows under State=0, where the second link in its row deletes it.
		b.Get("/Member/Manage_WarePassed.aspx?State=0");
		Assert.Contains("过期信息(1)", b.Html);
		b.Post(F(), Link(b.Html, "已发布货", 1));
		Assert.Empty(site.Query("select * from HR_WareInfor where WareId=@p0", w).Rows);

		// Adds a supply dated 2001 and a buy request with the same key word, then 20 more buy
		// requests (i from 4 to 23). Together they push the filtered results past one page.
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,WareKey,EndDate,UpdateDate) values (@p0,@p1,3,'供应','供电机','电机',dateadd(day,5,getdate()),'2001-1-1'),(@p2,@p1,3,'求购','求电机','电机',dateadd(day,5,getdate()),getdate())", w + 2, id, w + 3);
		for (int i = 4; i < 24; i++)
			site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,WareKey,EndDate,UpdateDate) values (@p0,@p1,3,'求购','求电机','电机',dateadd(day,5,getdate()),getdate())", w + i, id);
		b.Get("/Member/Manage_WarePassed.aspx");
		b.Post(F("BaseDropDownList1", "求购", "BaseTextBox2", "电机", "Button1", "查询"));
		Assert.Contains("求电机", b.Html);
		Assert.DoesNotContain("供电机", b.Html);
		// Follows the pager link whose target ends in "next". The type filter must still hold
		// after paging and after the next postback.
		b.Post(F(), Regex.Match(b.Html, @"__doPostBack\(&#39;([^&]*next)").Groups[1].Value);
		Assert.Contains("求电机", b.Html);
		Assert.DoesNotContain("供电机", b.Html);
		b.Post(F(), Link(b.Html, "求电机", 0));
		Assert.DoesNotContain("供电机", b.Html);
	}

	[Fact]
	public void KeepsOwnProductCategories()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_WareMyClass.aspx");
		b.Post(F("BaseTextBox1", "电机", "SaveButton1", "添加"));
		b.Post(F("BaseTextBox1", "水泵", "SaveButton1", "添加"));
		// The newest class, with the highest MyClassId, is "水泵" with sort 2, so sort numbers
		// follow the order of adding.
		Assert.Equal("水泵|2", Row("select MyClassName,ClassSort from HR_WareMyClass where UserId=@p0 order by MyClassId desc", id));
		// The second row text box belongs to "水泵". Its drop-down has the same name with
		// BaseDropDownList1 in place of TextBox1.
		string box = Regex.Matches(b.Html, @"name=""([^""]*\$TextBox1)""")[1].Groups[1].Value;
		// Link finds the row by the text box's value attribute, because the class name appears
		// only inside an input there.
		b.Post(F(box, "大水泵", box.Replace("TextBox1", "BaseDropDownList1"), "1"), Link(b.Html, "value=\"水泵\"", 0));
		Assert.Equal("1", Cell("select ClassSort from HR_WareMyClass where UserId=@p0 and MyClassName='大水泵'", id));
		Assert.Contains(">大水泵</option>", b.Get("/Member/Add_Product.aspx"));
		b.Get("/Member/Add_WareMyClass.aspx");
		// The second link in the "电机" row deletes that class, leaving one.
		b.Post(F(), Link(b.Html, "value=\"电机\"", 1));
		Assert.Equal("1", Cell("select count(*) from HR_WareMyClass where UserId=@p0", id));
	}

	[Fact]
	public void BidsForACategoryAboveItsBasePriceAndAttachesAListing()
	{
		var b = Member(out int id);
		// Class id 600000+id is distinct per member. The price row has base 100, step 10 and
		// current price 150.
		int cls = 600000 + id;
		site.Query("insert into HR_KeyPrice (Id,ClassId,KeyWord,BasePrice,AddPrice,Price) values (@p0,@p0,'竞价词',100,10,150)", cls);
		b.Get("/Member/Add_ShowBidding.aspx");
		b.Post(F("BaseTextBox4", cls.ToString(), "BaseTextBox1", "竞价词", "SaveButton2", "查看底价"));
		Assert.Contains("100元", b.Html);
		// A bid of 20 is stored as ShowPrice 120 (100 + 20), AddPrice 20 and state 1.
		b.Post(F("BaseTextBox2", "20", "SaveButton1", "提交竞价"));
		Assert.Contains("location.href='/Member/Manage_ShowBidding.aspx'", b.Html);
		var r = site.Query("select Id,ShowPrice,AddPrice,State,KeyWord from HR_ShowBidding where UserId=@p0", id).Rows[0];
		Assert.Equal("120|20|1|竞价词", string.Join("|", r[1], r[2], r[3], r[4]));
		b.Get("/Member/Add_ShowBidding.aspx");
		// A second bid on the same class and word is refused, whatever the amount.
		b.Post(F("BaseTextBox4", cls.ToString(), "BaseTextBox1", "竞价词", "BaseTextBox3", "300", "SaveButton1", "提交竞价"));
		Assert.Equal("不能在同期内为该类别重复竞价！", Alert(b.Html));

		// A listing whose MediumId equals the bid class can be attached to the bid.
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,MediumId) values (@p0,@p1,3,'供应','竞价货',@p2)", id * 100, id, cls);
		b.Get("/Member/Manage_ShowBidding.aspx?Id=" + r[0]);
		// The first link in the listing's row writes its WareId into the bid. Posting the same
		// link again removes the bid row.
		b.Post(F(), Link(b.Html, "竞价货", 0));
		Assert.Equal((id * 100).ToString(), Cell("select WareId from HR_ShowBidding where Id=@p0", r[0]));
		Assert.Contains("更换产品", b.Html);
		b.Post(F(), Link(b.Html, "竞价货", 0));
		Assert.Empty(site.Query("select * from HR_ShowBidding where Id=@p0", r[0]).Rows);
	}

	[Fact]
	public void PublishesAndManagesCompanyNewsAndTheBroadcast()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_News.aspx");
		// BaseDropDownList1 5 sets NewsClassId 5; company news is stored with NewsType 2 and state
		// 3.
		Submit(b, F("NewsTitle", "公司新闻", "BaseDropDownList1", "5", "FCKeditor1", "<p>新闻内容</p>", "SaveButton1", "发布"), Png());
		Assert.Contains("location.href='/Member/Manage_News.aspx'", b.Html);
		var r = site.Query("select NewsId,NewsType,State,NewsClassId,NewsImageName from HR_NewsInfor where UserId=@p0", id).Rows[0];
		Assert.Equal("2|3|5", string.Join("|", r[1], r[2], r[3]));
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/News", r[4].ToString())));
		Assert.Equal("52", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));
		b.Get("/Member/Add_News.aspx?NewsId=" + r[0]);
		Submit(b, F("NewsTitle", "公司新闻改", "SaveButton1", "发布"), NoFile);
		// After an edit, the news falls back to state 1.
		Assert.Equal("公司新闻改|1", Row("select NewsTitle,State from HR_NewsInfor where NewsId=@p0", r[0]));

		b.Get("/Member/add_broadcast.aspx");
		// The first save of the broadcast adds it and the second updates it. It is one row with
		// NewsType 4 and a fixed title.
		b.Post(F("BaseTextBox1", "本周休息", "SaveButton1", "保存"));
		Assert.Equal("添加成功", Alert(b.Html));
		b.Post(F("BaseTextBox1", "正常营业", "SaveButton1", "保存"));
		Assert.Equal("修改成功", Alert(b.Html));
		Assert.Equal("会员网站公告|正常营业", Row("select NewsTitle,Content from HR_NewsInfor where UserId=@p0 and NewsType=4", id));

		b.Get("/Member/Manage_News.aspx?State=1");
		// The edited news, now in state 1, is listed under State=1 and deleted by its checkbox
		// with MyButton3.
		b.Post(F(Regex.Match(b.Html, @"name=""([^""]*CheckBox1)""").Groups[1].Value, "on", "MyButton3", "删除"));
		Assert.Empty(site.Query("select * from HR_NewsInfor where NewsId=@p0", r[0]).Rows);
	}

	[Fact]
	public void PostsAndManagesJobVacancies()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_Job.aspx");
		// BaseListBox1 and BaseListBox2 set the job classes 1 and 6, and BaseTextBox2 sets the
		// number of posts, 3.
		b.Post(F("BaseTextBox1", "销售经理", "BaseListBox1", "1", "BaseListBox2", "6", "BaseTextBox2", "3", "BaseTextBox3", "北京", "BaseTextBox4", "负责销售", "SaveButton1", "发布"));
		Assert.Contains("location.href='/Member/Manage_Job.aspx'", b.Html);
		var r = site.Query("select JobID,JobBigID,JobSmallID,JobNum,JobAddress,JobContent,State,EndDate from HR_JobInfor where UserId=@p0", id).Rows[0];
		Assert.Equal("1|6|3|北京|负责销售|3", string.Join("|", r[1], r[2], r[3], r[4], r[5], r[6]));
		// EndDate is exactly 30 days from today.
		Assert.Equal(DateTime.Today.AddDays(30), Convert.ToDateTime(r[7]));
		Assert.Equal("52", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));
		Assert.Contains("负责销售", b.Get("/job/Zp_View.aspx?JobId=" + r[0]));

		b.Get("/Member/Add_Job.aspx?JobID=" + r[0]);
		// Re-posts the content along with the new number; only JobNum is checked.
		b.Post(F("BaseTextBox2", "5", "BaseTextBox4", "负责销售", "SaveButton1", "发布"));
		Assert.Equal("5", Cell("select JobNum from HR_JobInfor where JobID=@p0", r[0]));
		b.Get("/Member/Manage_Job.aspx");
		// The second link in the job's row deletes it.
		b.Post(F(), Link(b.Html, "销售经理", 1));
		Assert.Empty(site.Query("select * from HR_JobInfor where JobID=@p0", r[0]).Rows);
	}

	[Fact]
	public void AddsHonoursTheCertificateAndAlbumImages()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_Honors.aspx");
		Submit(b, F("BaseTextBox1", "质量奖", "SaveButton1", "保存"), Png());
		Assert.Contains("location.href='/Member/Manage_Honors.aspx'", b.Html);
		var r = site.Query("select HonorId,State,HonorImageName from HR_CompanyHonors where UserId=@p0", id).Rows[0];
		Assert.Equal("3", r[1].ToString());
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/Company", r[2].ToString())));
		b.Get("/Member/Manage_Honors.aspx");
		b.Post(F(), Link(b.Html, "质量奖", 0));
		Assert.Empty(site.Query("select * from HR_CompanyHonors where HonorId=@p0", r[0]).Rows);
		// ProductJob=0 makes a new honour wait in state 1. The finally block restores 1 before the
		// asserts run.
		site.Query("update HR_OperateInfor set ProductJob=0");
		try { b.Get("/Member/Add_Honors.aspx"); Submit(b, F("BaseTextBox1", "待审奖", "SaveButton1", "保存"), Png()); }
		finally { site.Query("update HR_OperateInfor set ProductJob=1"); }
		Assert.Contains("alert('已经提交成功，正在等待审核！')", b.Html);
		Assert.Equal("1", site.Query("select State from HR_CompanyHonors where UserId=@p0", id).Rows[0][0].ToString());

		b.Get("/Member/Add_CompanyProof.aspx");
		Submit(b, F("SaveButton1", "提交"), Png());
		Assert.Equal("添加成功", Alert(b.Html));
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/CompanyImages", Cell("select ImageName from HR_CompanyProof where UserId=@p0", id))));
		Assert.Equal("60", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", id));

		b.Get("/Member/Add_CompanyImages.aspx");
		Submit(b, F("BaseTextBox1", "厂房", "EzBaseButton1", "上传"), Png());
		Assert.Equal("厂房", Cell("select ImageRemark from HR_CompanyImages where UserId=@p0", id));
		// The album's delete link is the first postback target that starts with DataList1.
		b.Post(F(), Regex.Match(b.Html, @"__doPostBack\(&#39;(DataList1[^&]*)&#39;").Groups[1].Value);
		Assert.Empty(site.Query("select * from HR_CompanyImages where UserId=@p0", id).Rows);
	}

	[Fact]
	public void KeepsTheMiniSiteFriendLinks()
	{
		var b = Member(out int id);
		b.Get("/Member/Add_FriendUrl.aspx");
		b.Post(F("BaseTextBox3", "朋友站", "BaseTextBox4", "http://friend.example", "SaveButton1", "添加"));
		// The member's friend link is saved with FriendClass 2 and IsChecked 0.
		Assert.Equal("朋友站|2|0", Row("select FriendName,FriendClass,IsChecked from HR_FriendUrl where UserId=@p0", id));
		string box = Regex.Match(b.Html, @"name=""([^""]*\$TextBox1)""").Groups[1].Value;
		// The first link in the row saves the row text box's new name; the second deletes the
		// link.
		b.Post(F(box, "好友站"), Link(b.Html, "friend.example", 0));
		Assert.Equal("好友站", Cell("select FriendName from HR_FriendUrl where UserId=@p0", id));
		b.Post(F(), Link(b.Html, "friend.example", 1));
		Assert.Empty(site.Query("select * from HR_FriendUrl where UserId=@p0", id).Rows);
	}

	[Fact]
	public void ListsOwnQuestionsAnswersAndFavouritesAndDeletesWhatIsAllowed()
	{
		var b = Member(out int id);
		int a = id * 10;
		// Question a has 5 points and no answers. Question a+1 has this member's answer and
		// another user's, and it is in the member's favourites.
		site.Query("insert into HR_AskInfor (AskId,UserId,AskTitle,Add_Cents,State,IsResolved,EndDate) values (@p0,@p1,'无人回答',5,3,0,dateadd(day,15,getdate()))", a, id);
		site.Query("insert into HR_AskInfor (AskId,UserId,AskTitle,Add_Cents,State,IsResolved,EndDate) values (@p0,@p1,'已有回答',0,3,0,dateadd(day,15,getdate()))", a + 1, id);
		site.Query("insert into HR_AnswerInfor (AnswerId,AskId,UserId,State,Content,IsOK) values (@p0,@p1,@p2,3,'答案','未采纳'),(@p3,@p1,0,3,'别人的','未采纳')", a, a + 1, id, a + 1);
		site.Query("insert into HR_AskCollection (Id,UserId,AskId) values (@p0,@p1,@p2)", a, id, a + 1);

		b.Get("/Member/Manage_MyQuestion.aspx");
		Assert.Contains("全部提问(2)", b.Html);
		Assert.Contains("5分", b.Html);
		b.Post(F(), Link(b.Html, "已有回答", 0));
		// A question that has answers cannot be deleted, while the unanswered one can.
		Assert.Equal("该问题已经有回答，不允许删除，请联系系统管理员！", Alert(b.Html));
		b.Post(F(), Link(b.Html, "无人回答", 0));
		Assert.Equal("1", Cell("select count(*) from HR_AskInfor where UserId=@p0", id));

		b.Get("/Member/Manage_MyAnswer.aspx");
		// Deleting from the answers list removes only this member's answer to a+1.
		b.Post(F(), Link(b.Html, "已有回答", 0));
		Assert.Equal("别人的", Cell("select Content from HR_AnswerInfor where AskId=@p0", a + 1));
		Assert.Single(site.Query("select * from HR_AnswerInfor where AskId=@p0", a + 1).Rows);

		b.Get("/Member/Manage_AskCollection.aspx");
		Assert.Contains("/zhidao/Ask_Detail/" + (a + 1) + ".aspx", b.Html);
		// Deleting from the favourites removes the collection row but not the question.
		b.Post(F(), Link(b.Html, "已有回答", 0));
		Assert.Empty(site.Query("select * from HR_AskCollection where Id=@p0", a).Rows);
	}
}
