/*
 * Tests installation, the admin login and rights checks, and the system_setting pages by driving
 * the running site with a Browser and reading the database through SiteFixture.Query. The public
 * static Admin and LogIn helpers are also used by the content tests. Admin first sends the install
 * Ajax call for admin/admin888, then logs in through the login form. Page loads a settings page
 * and posts the given fields with SaveButton1 pressed. Tests that change shared one-row settings
 * restore them in finally blocks so later tests see the seed values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using Xunit;
using static Browser;

// Install, the admin login and shell, and the admin/system_setting pages, through the running site.
[Collection("site")]
public class AdminSystemTests
{
	readonly SiteFixture site;
	const string Json = "application/json; charset=utf-8";
	/// <summary>
	/// Base URL of the login Ajax handler; the method name is appended.
	/// </summary>
	const string LoginM = "/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=";

	public AdminSystemTests(SiteFixture site) { this.site = site; }

	// Installs the administrator (Install01's Ajax call: every right; the seed's site name and address) and logs him in.
	public static Browser Admin(SiteFixture site)
	{
		// Arguments go as a JSON array in parameter order: site name, site address, user,
		// password.
		new Browser(site).Send(LoginM + "Install", "[\"电子商务平台\",\"/\",\"admin\",\"admin888\"]", Json);
		return LogIn(site, "admin", "admin888");
	}

	// Logs an administrator in on admin/Login.aspx; on success the browser shows admin/Index.aspx.
	public static Browser LogIn(SiteFixture site, string user, string password)
	{
		var b = new Browser(site);
		b.Get("/admin/Login.aspx");
		// An image button fires only when its click coordinates are posted, as name.x and name.y.
		b.Post(F("BaseTextBox1", user, "BaseTextBox2", password, "MyImageButton1.x", "1", "MyImageButton1.y", "1"));
		return b;
	}

	/// <summary>
	/// Six hex characters from a new Guid make the name unique across runs, e.g. "c" followed by
	/// six characters.
	/// </summary>
	static string Name(string p) => p + Guid.NewGuid().ToString("N").Substring(0, 6);

	// The grid row that shows the text, and the postback targets of its command links in order.
	static string Row(string html, string text) => Regex.Match(html, @"<tr[^>]*>(?:(?!</tr>).)*?" + Regex.Escape(text) + ".*?</tr>", RegexOptions.Singleline).Value;

	/// <summary>
	/// The link quotes come HTML-encoded as &amp;#39;, so the pattern captures the target between
	/// them.
	/// </summary>
	static string Target(string row, int i) => Regex.Matches(row, @"__doPostBack\(&#39;([^&]*)&#39;")[i].Groups[1].Value;

	/// <summary>
	/// Captures the row's first name attribute up to and including its last '$'. Appending a
	/// control name such as TextBox1 then addresses that row's own control.
	/// </summary>
	static string Prefix(string row) => Regex.Match(row, @"name=""([^""]*\$)").Groups[1].Value;

	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	/// <summary>
	/// Loads the page fresh, so the posted form starts from that page's fields; the given pairs
	/// override them and SaveButton1 is always pressed.
	/// </summary>
	string Page(Browser b, string page, params string[] kv)
	{
		b.Get("/admin/system_setting/" + page);
		var f = F(kv);
		f["SaveButton1"] = "保存";
		return b.Post(f);
	}

	[Fact]
	public void InstallWritesTheConnectionAndFoldersThenMakesAnAdminWithEveryRight()
	{
		var b = new Browser(site);
		// Makes sure an admin exists first. The install form posted by a browser with no admin
		// login must then redirect to ErrorId=1.
		Admin(site);
		b.Get("/Install/Install.aspx");
		b.Post(F("TextBox1", "127.0.0.1," + site.SqlPort, "TextBox2", "HRb2b", "TextBox3", "sa", "TextBox4", "sa", "ImageButton1.x", "1", "ImageButton1.y", "1"));
		Assert.Contains("ErrorId=1", b.Url);
		b = Admin(site);
		b.Get("/Install/Install.aspx");
		// A raw request with AllowAutoRedirect off, so the redirect's Location header can be read.
		// It reuses the admin browser's cookies.
		var req = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "/Install/Install.aspx");
		req.CookieContainer = b.cookies;
		req.Method = "POST"; req.ContentType = "application/x-www-form-urlencoded"; req.AllowAutoRedirect = false;
		// Posts only the view state and the install fields, the server address carrying the
		// fixture's SQL port.
		byte[] body = Encoding.UTF8.GetBytes("__VIEWSTATE=" + Uri.EscapeDataString(Regex.Match(b.Html, @"name=""__VIEWSTATE""[^>]*value=""([^""]*)""").Groups[1].Value)
			+ "&TextBox1=127.0.0.1%2C" + site.SqlPort + "&TextBox2=HRb2b&TextBox3=sa&TextBox4=sa&ImageButton1.x=1&ImageButton1.y=1");
		using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
		using (var res = (HttpWebResponse)req.GetResponse()) Assert.EndsWith("Install01.aspx", res.Headers["Location"]);
		System.Threading.Thread.Sleep(3000); // the site restarts as its Web.config changes
		string config = File.ReadAllText(Path.Combine(site.Site, "Web.config"));
		// The saved Web.config must hold the posted connection string and paths under the site
		// folder.
		Assert.Contains("value=\"server=127.0.0.1," + site.SqlPort + ";uid=sa;pwd=sa;database=HRb2b\"", config);
		Assert.Contains("value=\"" + site.Site + "/App_Data\\\"", config);
		Assert.Contains("key=\"PhysicalAttachPath\" value=\"" + site.Site + "/\"", config);

		string user = Name("i");
		string page = "";
		// Up to five tries while the restarted site comes back; a WebException just means another
		// try.
		for (int i = 0; i < 5 && page == ""; i++) try { page = new Browser(site).Get("/Install/Install01.aspx"); } catch (WebException) { }
		Assert.Contains("Install: function(sitname, siturl, username, password, callback)", page);
		try
		{
			// A second install with a new user must give that user one right per HR_AdminRightList
			// row and rename the site. The finally block puts the seed name back.
			Admin(site).Send(LoginM + "Install", "[\"安装站\",\"/\",\"" + user + "\",\"pw\"]", Json);
			Assert.Equal(Cell("select count(*) from HR_AdminRightList"), Cell("select count(*) from HR_SysAddRight r, HR_SysUser u where r.UserId=u.UserId and u.UserName=@p0", user));
			Assert.Equal("安装站", Cell("select Name from HR_BaseInfor where Id=1"));
		}
		finally { site.Query("update HR_BaseInfor set Name='电子商务平台' where Id=1"); }
	}

	[Fact]
	public void RightsAreGrantedPageByPageAndAPageWithoutItGoesToTheErrorPageThenTheAdminLogsOut()
	{
		string clerk = Name("c");
		var boss = Admin(site);
		// Adds the clerk, who starts with every right.
		Page(boss, "Admin_Manage.aspx", "BaseTextBox1", clerk, "BaseTextBox2", "pw1");
		int id = int.Parse(Cell("select UserId from HR_SysUser where UserName=@p0", clerk));
		Assert.Equal(Cell("select count(*) from HR_AdminRightList"), Cell("select count(*) from HR_SysAddRight where UserId=@p0", id));
		boss.Get("/admin/system_setting/Admin_Right.aspx?UserId=" + id);
		var revoke = F("SaveButton1", "保存权限");
		// The checkbox for each listed right is found through its label text and posted with an
		// empty value. After saving, the clerk has no right on base_setting.aspx.
		foreach (string right in new[] { "网站基本设置", "管理员管理", "管理员权限", "会员权限设置", "支付记录", "会员友情链接", "数据恢复" })
			revoke[Regex.Match(boss.Html, @"name=""([^""]*CheckBox1)""[^>]*>\s*<label[^>]*>" + right + "<").Groups[1].Value] = "";
		boss.Post(revoke);
		Assert.Equal("0", Cell("select count(*) from HR_SysAddRight where UserId=@p0 and FileName='base_setting.aspx'", id));

		var b = LogIn(site, clerk, "pw1");
		// The clerk's menu shows only the pages he still has rights to.
		Assert.Contains("积分设置", b.Html);
		Assert.DoesNotContain("网站基本设置", b.Html);
		b.Get("/admin/system_setting/base_setting.aspx");
		Assert.Contains("ErrorId=1", b.Url);
		foreach (string page in new[] { "system_setting/Admin_Right.aspx?UserId=" + id, "system_setting/Manage_Pay.aspx", "other_setting/FriendUrl_ComManage.aspx", "system_tool/DataRestore.aspx" })
			Assert.Contains("ErrorId=1", b.Get("/admin/" + page) + b.Url);
		// a postback made from a page he may use, sent to pages he may not: refused too
		foreach (string page in new[] { "Admin_Manage.aspx", "BackRight_Setting.aspx" })
		{
			b.Get("/admin/system_setting/Cents_Setting.aspx");
			// Rewrites the form's action so the next Post goes to the other page with this page's
			// view state.
			b.Html = b.Html.Replace("action=\"Cents_Setting.aspx\"", "action=\"" + page + "\"");
			b.Post(F("BaseTextBox1", clerk + "x", "BaseTextBox2", "pw1", "SaveButton1", "保存"));
			Assert.Contains("ErrorId=1", b.Url);
		}
		// Neither refused postback created an admin.
		Assert.Empty(site.Query("select * from HR_SysUser where UserName=@p0", clerk + "x").Rows);
		Assert.Contains("登录", b.Get("/admin/system_setting/Cents_Setting.aspx"));
		b.Get("/admin/Index.aspx");
		// LinkButton1 on the index logs out; the reply sends the top frame to Login.aspx, and
		// Index then redirects there.
		b.Post(F(), "LinkButton1");
		Assert.Contains("top.location.href='Login.aspx'", b.Html);
		b.Get("/admin/Index.aspx");
		Assert.EndsWith("/admin/Login.aspx", b.Url);
	}

	[Fact]
	public void WelcomePanelCountsTheMembers()
	{
		string html = Admin(site).Get("/admin/_default.aspx");
		// The welcome labels must equal the member counts in HR_CompanyUser.
		Assert.Contains("<span id=\"Label4\">" + Cell("select count(*) from HR_CompanyUser") + "</span>", html);
		Assert.Contains("<span id=\"Label5\">" + Cell("select count(*) from HR_CompanyUser where MemberType=2") + "</span>", html);
	}

	[Fact]
	public void AreaTreeAddsRenamesSortsAndDeletes()
	{
		string a = Name("甲"), c = Name("乙");
		var b = Admin(site);
		// Both areas go under parent 2.
		Page(b, "Add_Area.aspx?ParentId=2", "BaseTextBox1", a);
		Page(b, "Add_Area.aspx?ParentId=2", "BaseTextBox1", c);
		Assert.Equal("2", Cell("select ParentID from HR_AreaInfor where Name=@p0", a));
		string row = Row(b.Html, c), sort = Cell("select ClassSort from HR_AreaInfor where Name=@p0", a);
		// The row's first link saves c renamed with a's sort value; c takes that value and a's
		// changes.
		b.Post(F(Prefix(row) + "TextBox1", c + "新", Prefix(row) + "BaseDropDownList1", sort), Target(row, 0));
		Assert.Equal(sort, Cell("select ClassSort from HR_AreaInfor where Name=@p0", c + "新"));
		Assert.NotEqual(sort, Cell("select ClassSort from HR_AreaInfor where Name=@p0", a));
		// The second link of a's row deletes it.
		b.Post(F(), Target(Row(b.Html, a), 1));
		Assert.Empty(site.Query("select * from HR_AreaInfor where Name=@p0", a).Rows);
		// Each return button moves one level up. Two presses reach ParentId=0, and a third stays
		// at 0.
		b.Post(F("SaveButton2", "返回上级"));
		b.Post(F("SaveButton2", "返回上级"));
		Assert.EndsWith("Add_Area.aspx?ParentId=0", b.Url);
		b.Post(F("SaveButton2", "返回上级"));
		Assert.EndsWith("Add_Area.aspx?ParentId=0", b.Url);
	}

	[Fact]
	public void CategoryTreeAddsAChildHidesItAndDeletesIt()
	{
		string n = Name("类");
		var b = Admin(site);
		Page(b, "Add_WareClass.aspx?ParentId=1", "BaseTextBox1", n);
		Assert.Equal("1", Cell("select ParentID from HR_WareClass where Name=@p0", n));
		string row = Row(b.Html, n);
		// The row's second link saves the dropdown's IsShow value of 0; the third link deletes the
		// class.
		b.Post(F(Prefix(row) + "BaseDropDownList2", "0"), Target(row, 1));
		Assert.Equal("0", Cell("select IsShow from HR_WareClass where Name=@p0", n));
		b.Post(F(), Target(Row(b.Html, n), 2));
		Assert.Empty(site.Query("select * from HR_WareClass where Name=@p0", n).Rows);
	}

	[Fact]
	public void FooterPagesAreAddedWithTheirContentAndEdited()
	{
		string n = Name("页");
		var b = Admin(site);
		// An empty name is refused with an alert.
		Page(b, "Manage_Footer.aspx", "BaseTextBox1", "", "FCKeditor1", "<p>x</p>");
		Assert.Contains("alert('输入名称！')", b.Html);
		Page(b, "Manage_Footer.aspx", "BaseTextBox1", n, "FCKeditor1", "<p>关于</p>");
		string id = Cell("select Id from HR_AboutUs where Name=@p0", n);
		Assert.Equal("<p>关于</p>", Cell("select Content from HR_AboutUs where Id=@p0", int.Parse(id)));
		// Editing by Id posts only the content; the name stays from the page.
		Page(b, "Manage_Footer.aspx?Id=" + id, "FCKeditor1", "<p>新</p>");
		Assert.Equal("<p>新</p>", Cell("select Content from HR_AboutUs where Id=@p0", int.Parse(id)));
	}

	[Fact]
	public void BidBasePricesAreSetAndCurrentBidsApprovedOrExpired()
	{
		var b = Admin(site);
		// Next(99) returns 0 to 98, so the class id falls between 900 and 998.
		int cls = 900 + new Random().Next(99);
		Page(b, "Add_KeyWord.aspx", "BaseTextBox5", cls.ToString(), "BaseTextBox1", "关键", "BaseTextBox2", "100", "BaseTextBox3", "10", "BaseTextBox4", "500");
		Assert.Equal("100", Cell("select BasePrice from HR_KeyPrice where ClassId=@p0", cls));
		// A second bid price for the same class is refused.
		Page(b, "Add_KeyWord.aspx", "BaseTextBox5", cls.ToString(), "BaseTextBox1", "关键", "BaseTextBox2", "1");
		Assert.Contains("不能为该类别重复添加竞价", b.Html);
		Assert.Contains(">关键<", b.Get("/admin/system_setting/Manage_KeyWord.aspx"));

		// One past the largest existing Id, or 1 for an empty table.
		int id = int.Parse(Cell("select isnull(max(Id),0)+1 from HR_ShowBidding"));
		site.Query("insert into HR_ShowBidding (Id, UserId, WareId, ClassId, ShowPrice, AddPrice, State, IsTop, KeyWord) values (@p0, 0, 0, @p1, 150, 0, 1, 0, 'k')", id, cls);
		b.Get("/admin/system_setting/Manage_KeyWordCompany.aspx");
		// The row is matched by the id as cell text. Its first link opens the edit form, where
		// radios 9 and 1 are saved as State 2 and IsTop 5.
		b.Post(F(), Target(Row(b.Html, ">" + id + "<"), 0));
		b.Post(F("State", "BaseRadioButton9", "IsTop", "BaseRadioButton1", "SaveButton1", "保存"));
		Assert.Equal("2|5", Cell("select cast(State as varchar) + '|' + cast(IsTop as varchar) from HR_ShowBidding where Id=@p0", id));
		// Ticking the row's checkbox and pressing MyButton2 expires the bid: State becomes 3, and
		// it moves to the old bids list.
		b.Post(F(Prefix(Row(b.Html, ">" + id + "<")) + "CheckBox1", "on"), "MyButton2");
		Assert.Equal("3", Cell("select State from HR_ShowBidding where Id=@p0", id));
		Assert.Contains(">" + id + "<", b.Get("/admin/system_setting/Manage_OldKeyWordCompany.aspx"));
	}

	[Fact]
	public void AdminsAreAddedResetAndDeletedAndChangeTheirOwnPassword()
	{
		string n = Name("a");
		var b = Admin(site);
		// An empty password is refused with an alert.
		Page(b, "Admin_Manage.aspx", "BaseTextBox1", n, "BaseTextBox2", "");
		Assert.Contains("alert('输入密码！')", b.Html);
		Page(b, "Admin_Manage.aspx", "BaseTextBox1", n, "BaseTextBox2", "pw1");
		// The admin row's second link resets the password and prints the new one.
		b.Post(F(), Target(Row(b.Html, ">" + n + "<"), 1));
		string pw = Regex.Match(b.Html, "密码已重置为(\\w+)").Groups[1].Value;
		Assert.NotEqual("123456", pw);
		// The stored password is the MD5 hash, as FormsAuthentication computes it, of the new
		// password followed by the salt text.
		Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile(pw + "{PASSWORD_SALT}", "MD5"), Cell("select Password from HR_SysUser where UserName=@p0", n));

		var a = LogIn(site, n, pw);
		a.Get("/admin/system_setting/Admin_PassWord.aspx");
		// The new admin changes his own password over Ajax. A wrong old password is refused, and
		// after the change the new password logs in to Index.
		Assert.Contains("旧密码不正确", a.Send(LoginM + "UpdateSysPassword", "[\"bad\",\"new123\"]", Json));
		a.Send(LoginM + "UpdateSysPassword", "[\"" + pw + "\",\"new123\"]", Json);
		Assert.EndsWith("/admin/Index.aspx", LogIn(site, n, "new123").Url);

		b.Get("/admin/system_setting/Admin_Manage.aspx");
		// The row's third link deletes the admin.
		b.Post(F(), Target(Row(b.Html, ">" + n + "<"), 2));
		Assert.Empty(site.Query("select * from HR_SysUser where UserName=@p0", n).Rows);
	}

	/// <summary>
	/// Each case gives the page, the field to post, the value, and the query reading that value
	/// back.
	/// </summary>
	[Theory]
	[InlineData("BackRight_Setting.aspx", "BaseTextBox2", "7,70", "select Ware from HR_BackRight")]
	[InlineData("Cents_Setting.aspx", "BaseTextBox1", "3", "select Login from HR_AddCents")]
	[InlineData("Upload_Setting.aspx", "BaseTextBox2", "400000", "select ImageSize from HR_UploadInfor")]
	[InlineData("x_beforeRight.aspx", "BaseDropDownList5", "1", "select CompanyRight from HR_BeforeRight")]
	public void OneRowSettingsAreSaved(string page, string field, string value, string sql)
	{
		string old = Cell(sql);
		var b = Admin(site);
		// The page shows the stored value in a value attribute before the change. The finally
		// block writes the old value back.
		Assert.Contains("value=\"" + old + "\"", b.Get("/admin/system_setting/" + page));
		try
		{
			Page(b, page, field, value);
			Assert.Contains("提交成功", b.Html);
			Assert.Equal(value, Cell(sql));
		}
		finally { Page(b, page, field, old); }
	}

	[Fact]
	public void OperatingSwitchesAreSavedAndTheOthersKept()
	{
		// Joins the whole settings row, so any column changed by the save shows in the comparison.
		Func<string> row = () => string.Join("|", site.Query("select * from HR_OperateInfor").Rows[0].ItemArray);
		string before = row(), hidden = Cell("select hiddenUser from HR_OperateInfor");
		var b = Admin(site);
		// Radio 20 stores Quotation 0. Posting radio 19 and the saved hidden users must give back
		// the exact original row.
		Page(b, "Run_Setting.aspx", "Quotation", "BaseRadioButton20", "BaseTextBox2", "admin|root");
		Assert.Equal("0|admin|root", Cell("select cast(Quotation as varchar) + '|' + hiddenUser from HR_OperateInfor"));
		Page(b, "Run_Setting.aspx", "Quotation", "BaseRadioButton19", "BaseTextBox2", hidden);
		Assert.Equal(before, row());
	}

	[Fact]
	public void SeoIsSavedPerChannel()
	{
		var b = Admin(site);
		// The Ajax call returns channel 5's SEO fields as a string array under "value". seo[3] is
		// posted back so BaseTextBox1 stays unchanged.
		string[] seo = Json2(b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.BillManageM,PelviLin.ashx?method=GetSeoContent", "[5]", Json));
		Page(b, "Search_Setting.aspx", "BaseDropDownList1", "5", "BaseTextBox1", seo[3], "MuliteTextBox1", "加工T", "MuliteTextBox2", "加工K", "MuliteTextBox3", "加工D");
		Assert.Contains("修改成功", b.Html);
		Assert.Equal("加工K", Cell("select MetaKeywords from HR_SearchGood where SeoClassId=5"));
		// Posting no channel is refused with a message.
		Page(b, "Search_Setting.aspx", "BaseDropDownList1", "", "BaseTextBox1", seo[3]);
		Assert.Contains("请选择频道", b.Html);
	}

	/// <summary>
	/// Expects a JSON object with a "value" array of strings; throws if the key is missing.
	/// </summary>
	static string[] Json2(string json) => new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, string[]>>(json)["value"];

	[Fact]
	public void ClosingRegistrationRefusesTheRegisterPage()
	{
		var b = Admin(site);
		try
		{
			// Radio 2 closes registration, saved as IsClose 1 with the agreement text. The finally
			// block reopens it with the seed agreement.
			Page(b, "Reg_Ctrl.aspx", "IsClose", "BaseRadioButton2", "MuliteTextBox1", "协议");
			Assert.Equal("1|协议", Cell("select cast(IsClose as varchar) + '|' + cast(RegContent as nvarchar(100)) from HR_RegControl"));
			Assert.Contains("ErrorId=4", new Browser(site).Get("/Member/reg.aspx") + new Browser(site).Url);
		}
		finally { Page(b, "Reg_Ctrl.aspx", "IsClose", "BaseRadioButton1", "MuliteTextBox1", "会员注册协议"); }
	}

	[Fact]
	public void ClosingTheSiteShowsVisitorsTheClosedPage()
	{
		// The footer and agreement are read first so every save posts them back unchanged.
		string footer = Cell("select PageFooter from HR_BaseInfor"), agreement = Cell("select AdContent from HR_BaseInfor");
		var b = Admin(site);
		var v = new Browser(site);
		try
		{
			// Radio 1 closes the site; a visitor then lands on ErrorId=3, which shows the closing
			// message.
			Page(b, "base_setting.aspx", "IsClose", "BaseRadioButton1", "MuliteTextBox5", "维护中", "MuliteTextBox1", footer, "MuliteTextBox2", agreement);
			v.Get("/sell/Sell.aspx");
			Assert.Contains("ErrorId=3", v.Url);
			Assert.Contains("维护中", v.Html);
		}
		finally { Page(b, "base_setting.aspx", "IsClose", "BaseRadioButton2", "MuliteTextBox5", "网站维护中，请稍后访问", "MuliteTextBox1", footer, "MuliteTextBox2", agreement); }
		// After the finally block reopens the site, the visitor reaches the page again.
		v.Get("/sell/Sell.aspx");
		Assert.EndsWith("/sell/Sell.aspx", v.Url);
	}

	[Fact]
	public void WatermarkIsSetWithItsImage()
	{
		var b = Admin(site);
		b.Get("/admin/system_setting/image_water_setting.aspx");
		// The view state is read once and reused by all three posts.
		string vs = Regex.Match(b.Html, @"name=""__VIEWSTATE""[^>]*value=""([^""]*)""").Groups[1].Value;
		// Builds the multipart body by hand so each post can set the file's content type and
		// bytes.
		Func<string, string, string> post = (type, gif) =>
		{
			var body = new StringBuilder();
			foreach (var kv in F("__VIEWSTATE", vs, "ImageWaterType", "BaseRadioButton4", "BaseTextBox2", "水印", "BaseDropDownList1", "宋体", "BaseDropDownList2", "12", "BaseDropDownList3", "White", "BaseDropDownList4", "0.5", "BaseDropDownList5", "1", "SaveButton1", "保存"))
				body.Append("--x\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
			body.Append("--x\r\nContent-Disposition: form-data; name=\"BaseUploadFile1\"; filename=\"w.gif\"\r\nContent-Type: " + type + "\r\n\r\n" + gif + "\r\n--x--\r\n");
			return b.Send("/admin/system_setting/image_water_setting.aspx", body.ToString(), "multipart/form-data; boundary=x");
		};
		try
		{
			const string Gif = "GIF89a\x01\0\x01\0\0\0\0,\0\0\0\0\x01\0\x01\0\0\x02\x02\x44\x01\0;";
			// A non-image content type is refused, and so is a body holding only the header text.
			// The full image is saved as type 1, position 1.
			Assert.Contains("格式不正确", post("text/plain", Gif));
			Assert.Contains("不是有效的图片", post("image/gif", "GIF89a"));
			post("image/gif", Gif);
			var row = site.Query("select ImageWaterType, ImageWaterUrl, ImageWaterPosition from HR_BaseInfor").Rows[0];
			Assert.Equal("1|1", row[0] + "|" + row[2]);
			// The image is written under Images, and the page shows it from there.
			Assert.StartsWith("GIF89a", File.ReadAllText(Path.Combine(site.Site, "Images", row[1].ToString())));
			Assert.Contains("src=\"/Images/" + row[1] + "\"", b.Html);
		}
		finally { site.Query("update HR_BaseInfor set ImageWaterType=0, ImageWaterPosition=3"); }
	}

	[Fact]
	public void PaymentPlatformsAreKeptAndPaymentOrdersListed()
	{
		string n = Name("pay");
		var b = Admin(site);
		// Adds a platform, then opens it with its row's first link.
		Page(b, "Manage_OnlinePay.aspx", "BaseTextBox1", n, "BaseTextBox3", "m1", "BaseTextBox4", "k1");
		b.Post(F(), Target(Row(b.Html, n), 0));
		// Only the merchant id is posted, so the stored key stays k1; the second link then deletes
		// the platform.
		b.Post(F("BaseTextBox3", "m2", "SaveButton1", "保存"));
		Assert.Equal("m2|k1", Cell("select Bargainor_id + '|' + PayKey from HR_OnlinePayPlat where PlatName=@p0", n));
		b.Post(F(), Target(Row(b.Html, n), 1));
		Assert.Empty(site.Query("select * from HR_OnlinePayPlat where PlatName=@p0", n).Rows);

		// Random user id from 90000 to 99998.
		int user = 90000 + new Random().Next(9999);
		// Inserts the company and its order in one batch with the same id. The finally block
		// deletes both.
		site.Query("insert into HR_CompanyInfor (UserId, CompanyName) values (@p0, @p1); insert into HR_PayOrderInfor (Id, UserId, OrderId, OrderMoney, ProductName, PayType) values (@p0, @p0, @p2, 100, 'VIP', '网银')", user, n + "co", n + "no");
		try
		{
			Assert.Contains(n + "no", b.Get("/admin/system_setting/Manage_Pay.aspx"));
			// The search matches by company name: this company finds the order, and an unknown
			// name does not.
			Assert.Contains(n + "no", b.Post(F("TextBox1", n, "SaveButton3", "搜索")));
			Assert.DoesNotContain(n + "no", b.Post(F("TextBox1", "无此公司", "SaveButton3", "搜索")));
		}
		finally { site.Query("delete from HR_CompanyInfor where UserId=@p0; delete from HR_PayOrderInfor where Id=@p0", user); }
	}
}
