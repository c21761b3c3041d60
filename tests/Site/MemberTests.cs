/*
 * Tests drive the member area of the running site: each registers fresh company members through
 * the registration Ajax call, keeps the session cookie in its Browser, and works the account pages
 * by GET and form POST, checking results in the database through SiteFixture.Query. Name builds
 * user names from a static counter and the clock, and Register returns the new member's key
 * through Id. Row and Check find the checkbox of the table row holding a given text so list
 * actions can target one record. Tests that change site-wide settings restore them in finally
 * blocks, and hand-chosen keys are offset by next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Security;
using Xunit;
using static Browser;

// Member registration, login and the member's account pages, through the running site.
[Collection("site")]
public class MemberTests
{
	readonly SiteFixture site;
	/// <summary>
	/// Raised by each Name call; several tests add it to fixed bases to make keys, so those keys
	/// depend on how many names were made before.
	/// </summary>
	static int next;
	const string Json = "application/json; charset=utf-8";
	/// <summary>
	/// Prefix of the registration Ajax handler; the method name is appended.
	/// </summary>
	const string Reg = "/ajax/PelviLin.PririVik_Base.SystemAjax.UserRegister,PelviLin.ashx?method=";

	public MemberTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// For example the third call at a tick count ending in 12345 gives "m312345"; the counter
	/// keeps names apart within a run and the five clock digits across runs.
	/// </summary>
	static string Name() => "m" + Interlocked.Increment(ref next) + DateTime.Now.Ticks % 100000;

	/// <summary>
	/// Returns the reply body, which the tests search for the handler's answer.
	/// </summary>
	static string Ajax(Browser b, string method, string args) => b.Send(Reg + method, args, Json);

	// Registers a company member through the registration page's Ajax call; the seed's CommonMemberConfirm=1 logs him in.
	internal int Register(Browser b, string name, string password = "pw123456")
	{
		// The record is one JSON array of 23 strings in the order the registration script sends
		// them; the user name is the 20th and the password the 21st.
		Ajax(b, "SaveCompanyInfor", "[[\"\",\"李四\",\"先生\",\"销售部\",\"" + name + "@example.cn\",\"010-1-2\",\"010-3-4\",\"139\",\"1\",\"" + name + "公司\",\"1\",\"2\",\"0\",\"0\",\"路1号\",\"1\",\"生产型\",\"供\",\"购\",\"" + name + "\",\"" + password + "\",\"问\",\"答\"]]");
		// A value of "1" marks a stored registration.
		Assert.Contains("\"value\":\"1\"", b.Html);
		return Id(name);
	}

	/// <summary>
	/// Rows[0] throws when no user has that name.
	/// </summary>
	int Id(string name) => Convert.ToInt32(site.Query("select UserId from HR_CompanyUser where UserName=@p0", name).Rows[0][0]);

	/// <summary>
	/// First column of the first row as text; a database null becomes an empty string.
	/// </summary>
	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	/// <summary>
	/// The lookahead keeps the match from crossing a &lt;/tr&gt;, so it starts at the row that
	/// holds text and ends at that row's closing tag; Singleline lets it span lines. Returns an
	/// empty string when absent.
	/// </summary>
	static string Row(string html, string text) => Regex.Match(html, @"<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + ".*?</tr>", RegexOptions.Singleline).Value;

	/// <summary>
	/// Name of the first CheckBox1 field in the row, or empty when the row has none.
	/// </summary>
	static string Check(string row) => Regex.Match(row, @"name=""([^""]*CheckBox1)""").Groups[1].Value;

	[Fact]
	public void RegistersAfterTheScriptsChecksAndIsRefusedATakenNameOrWhenClosed()
	{
		string name = Name();
		var b = new Browser(site);
		b.Get("/Member/reg.aspx");
		// The registration page carries the Ajax proxy script with the SaveCompanyInfor method.
		Assert.Contains("SaveCompanyInfor: function(Infor, callback)", b.Html);
		// Loading the captcha image puts a code in the session before it is checked.
		b.Get("/Member/ValidCode.aspx");
		Assert.Contains("right", Ajax(b, "CheckIsCompanyUser", "[\"" + name + "\"]"));
		Assert.Contains("验证码错误", Ajax(b, "CheckValidCode", "[\"99\"]"));
		int v = 0;
		while (!Ajax(b, "CheckValidCode", "[\"" + v + "\"]").Contains("right")) Assert.True(++v < 20);
		int id = Register(b, name);
		Assert.Equal(name + "公司", Cell("select CompanyName from HR_CompanyInfor where UserId=@p0", id));
		// A fresh session with no captcha sees the name as taken.
		Assert.Contains("用户名重复", Ajax(new Browser(site), "CheckIsCompanyUser", "[\"" + name + "\"]"));

		site.Query("update HR_RegControl set IsClose=1");
		// With IsClose=1 the registration page redirects to ErrorId 4; the finally block sets it
		// back to 0.
		try { b = new Browser(site); b.Get("/Member/reg.aspx"); Assert.EndsWith("/Error.aspx?ErrorId=4", b.Url); }
		finally { site.Query("update HR_RegControl set IsClose=0"); }
	}

	[Fact]
	public void LogsInToTheIndexOrTheWaitingPageAndLogsOut()
	{
		string name = Name();
		Register(new Browser(site), name);
		var b = new Browser(site);
		b.Get("/Member/UserLogin.aspx");
		// A wrong password leaves the Browser on the login page with no session, so Main.aspx
		// answers with a script back to login.
		b.Post(F("BaseTextBox1", name, "BaseTextBox2", "wrong", "MyImageButton1.x", "3", "MyImageButton1.y", "3"));
		Assert.EndsWith("/Member/UserLogin.aspx", b.Url);
		Assert.Contains("top.location.href='/Member/UserLogin.aspx'", b.Get("/Member/Main.aspx"));

		b.Get("/Member/UserLogin.aspx");
		b.Post(F("BaseTextBox1", name, "BaseTextBox2", "pw123456", "MyImageButton1.x", "3", "MyImageButton1.y", "3"));
		Assert.EndsWith("/Member/Index.aspx", b.Url);
		Assert.Contains(name + "公司(" + name + ")", b.Html);
		// LinkButton1 on the index page logs out.
		b.Post(F(), "LinkButton1");
		Assert.Contains("top.location.href='/Member/UserLogin.aspx'", b.Get("/Member/Main.aspx"));

		int news = 880000 + next;
		// NewsRight 2 makes the news member-only; the guest request below may fail, hence the
		// swallowed WebException.
		site.Query("insert into HR_NewsInfor (NewsId,UserId,NewsType,State,NewsRight,NewsTitle,Content) values (@p0,0,1,3,2,'会员新闻','内容')", news);
		try { b.Get("/news/News_View.aspx?NewsId=" + news); } catch (WebException) { }
		b.Get("/Member/UserLogin.aspx");
		try { b.Post(F("BaseTextBox1", name, "BaseTextBox2", "pw123456", "MyImageButton1.x", "3", "MyImageButton1.y", "3")); } catch (WebException) { }
		// Logging in after being turned away lands on the news page first asked for.
		Assert.Contains("/News/" + news + ".aspx", b.Url);
	}

	[Fact]
	public void EditsProfileContactAreaAndPassword()
	{
		string name = Name();
		var b = new Browser(site);
		int id = Register(b, name);
		b.Get("/Member/Company_Intro.aspx");
		b.Post(F("BaseTextBox1", name + "新名", "BaseListBox1", "2", "BaseTextBox19", "7", "BaseTextBox6", "电机", "BaseTextBox7", "水泵", "FCKeditor1", "<p>介绍</p>", "SaveButton1", "保存"));
		Assert.Contains("资料更新成功", b.Html);
		var r = site.Query("select CompanyName,BigId,MediumId,SaleProduct,ShortComanyIntro from HR_CompanyInfor where UserId=@p0", id).Rows[0];
		// List item 2 becomes BigId and field 19 MediumId; the two product fields are stored
		// joined with a full-width comma after each, and the editor HTML is stored as plain text
		// in the short intro.
		Assert.Equal(new[] { name + "新名", "2", "7", "电机，水泵，", "介绍" }, Array.ConvertAll(r.ItemArray, Convert.ToString));

		b.Get("/Member/Company_Contact.aspx");
		b.Post(F("BaseTextBox1", "王五", "BaseTextBox5", "021", "BaseTextBox6", "5555", "BaseTextBox7", "8", "BaseTextBox14", "4", "BaseTextBox15", "5", "BaseTextBox16", "6", "SaveButton1", "保存"));
		Assert.Contains("修改成功", b.Html);
		r = site.Query("select RealName,Tel,ProvinceID,CityID,TownID from HR_CompanyInfor where UserId=@p0", id).Rows[0];
		// The three telephone parts are joined with hyphens; fields 14 to 16 become province, city
		// and town.
		Assert.Equal(new[] { "王五", "021-5555-8", "4", "5", "6" }, Array.ConvertAll(r.ItemArray, Convert.ToString));

		const string Pw = "/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=";
		Assert.Contains("UpdateCompanyPassword", b.Get("/Member/Company_PassWord.aspx"));
		// The password change runs through the login Ajax handler with old and new passwords;
		// success answers with an empty value.
		Assert.Contains("旧密码不正确", b.Send(Pw + "UpdateCompanyPassword", "[\"bad\",\"newpw123\"]", Json));
		Assert.Contains("\"value\":\"\"", b.Send(Pw + "UpdateCompanyPassword", "[\"pw123456\",\"newpw123\"]", Json));
		// A fresh session logging in with the new password proves it was stored.
		Assert.Contains("\"value\":\"\"", new Browser(site).Send(Pw + "MemberLogin", "[\"" + name + "\",\"newpw123\"]", Json));
	}

	// Posts the form of the current page as multipart/form-data with one file.
	static void Upload(Browser b, string button, string file, string type)
	{
		// The body is built as text with a fixed boundary that must not occur in any field.
		string bound = "----m11", body = "";
		// Copies each hidden input, view state included, with its HTML-decoded value; the pattern
		// expects attributes in the order type, name, id, value.
		foreach (Match m in Regex.Matches(b.Html, @"<input type=""hidden"" name=""([^""]*)"" id=""[^""]*"" value=""([^""]*)"""))
			body += "--" + bound + "\r\nContent-Disposition: form-data; name=\"" + m.Groups[1].Value + "\"\r\n\r\n" + System.Web.HttpUtility.HtmlDecode(m.Groups[2].Value) + "\r\n";
		body += "--" + bound + "\r\nContent-Disposition: form-data; name=\"" + button + "\"\r\n\r\n上传\r\n";
		// The file part carries a small fixed body under the given file name and Content-Type,
		// then the closing boundary.
		body += "--" + bound + "\r\nContent-Disposition: form-data; name=\"BaseUploadFile1\"; filename=\"" + file + "\"\r\nContent-Type: " + type + "\r\n\r\nGIF89a\x01\0\x01\0\0\0\0,\0\0\0\0\x01\0\x01\0\0\x02\x02\x44\x01\0;\r\n--" + bound + "--\r\n";
		// Posts back to the current page's path and query, as the page's form would.
		b.Send(new Uri(b.Url).PathAndQuery, body, "multipart/form-data; boundary=" + bound);
	}

	[Fact]
	public void UploadsAndDeletesTheLogoAndBannerAndFillsTheShopWindow()
	{
		var b = new Browser(site);
		int id = Register(b, Name());
		b.Get("/Member/Company_Logo.aspx");
		// The .exe name with an octet-stream type is refused by the format check.
		Upload(b, "SaveButton2", "a.exe", "application/octet-stream");
		Assert.Contains("图片格式不正确", b.Html);
		Upload(b, "SaveButton2", "logo.gif", "image/gif");
		string logo = Cell("select LogoImageName from HR_CompanyInfor where UserId=@p0", id);
		Assert.True(File.Exists(Path.Combine(site.Site, "UploadFiles/Company", logo)));
		Assert.Contains(logo, b.Html);
		// LinkButton1 deletes the logo: the column is emptied and the file removed from disk.
		b.Post(F(), "LinkButton1");
		Assert.Equal("", Cell("select LogoImageName from HR_CompanyInfor where UserId=@p0", id));
		Assert.False(File.Exists(Path.Combine(site.Site, "UploadFiles/Company", logo)));

		b.Get("/Member/Company_Banner.aspx");
		Upload(b, "EzBaseButton2", "banner.gif", "image/gif");
		Assert.NotEqual("", Cell("select SignImageName from HR_CompanyInfor where UserId=@p0", id));

		int ware = 890000 + next;
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,WebSiteShow) values (@p0,@p1,3,'供应','橱窗货',0)", ware, id);
		b.Get("/Member/Company_Window.aspx");
		// The first DataList button recommends the ware into the shop window.
		b.Post(F(Regex.Match(b.Html, @"name=""(DataList1[^""]*Button1)""").Groups[1].Value, "推荐到橱窗"));
		Assert.Equal("1", Cell("select WebSiteShow from HR_WareInfor where WareId=@p0", ware));
		b.Post(F("BaseTextBox1", "我的橱窗", "SaveButton1", "保存"));
		Assert.Equal("我的橱窗", Cell("select WindowTitle from HR_CompanyInfor where UserId=@p0", id));
		// Sixteen more wares with keys ware*20+1 to ware*20+16 join the first.
		for (int i = 1; i <= 16; i++)
			site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle,WebSiteShow) values (@p0,@p1,3,'供应','橱窗货',0)", ware * 20 + i, id);
		Assert.Equal(16, Regex.Matches(b.Get("/Member/Company_Window.aspx"), @"name=""DataList1[^""]*Button1""").Count);
	}

	[Fact]
	public void ChoosesATemplateVipOnesOnlyForVip()
	{
		string name = Name();
		var b = new Browser(site);
		int id = Register(b, name);
		// Keys derive from the member key; UserRight 1 is open to all and 2 needs a higher member
		// type.
		site.Query("insert into HR_Template (TemplateId,TemplateName,SelectCss,UserRight) values (@p0,@p1,'blue',1)", id * 10 + 1, "普通模板" + id);
		site.Query("insert into HR_Template (TemplateId,TemplateName,SelectCss,UserRight) values (@p0,@p1,'gold',2)", id * 10 + 2, "高级模板" + id);
		b.Get("/Member/Choose_Template.aspx");
		Assert.DoesNotContain("高级模板" + id, b.Html);
		// Finds the radio button whose label is the ordinary template, taking its field name and
		// value.
		var radio = Regex.Match(b.Html, @"type=""radio"" name=""([^""]*)"" value=""([^""]*)""[^>]*/>\s*普通模板" + id);
		b.Post(F(radio.Groups[1].Value, radio.Groups[2].Value, "SaveButton1", "保存"));
		Assert.Equal((id * 10 + 1).ToString(), Cell("select Template from HR_CompanyUser where UserId=@p0", id));

		site.Query("update HR_CompanyUser set MemberType=2 where UserId=@p0", id);
		b = new Browser(site);
		// Raising MemberType takes effect for a new login, so a new session signs in again.
		b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=MemberLogin", "[\"" + name + "\",\"pw123456\"]", Json);
		Assert.Contains("高级模板" + id, b.Get("/Member/Choose_Template.aspx"));
	}

	[Fact]
	public void SetsTheMiniSiteSeoAndAppliesForVip()
	{
		var b = new Browser(site);
		int id = Register(b, Name());
		b.Get("/Member/Add_MemberSeo.aspx");
		b.Post(F("MuliteTextBox1", "标题", "MuliteTextBox2", "关键字", "MuliteTextBox3", "描述", "SaveButton1", "保存"));
		Assert.Contains("提交成功", b.Html);
		b.Get("/Member/Add_MemberSeo.aspx");
		Assert.Contains("关键字", b.Html);
		// The second save changes the stored keywords rather than adding a row.
		b.Post(F("MuliteTextBox2", "新关键字", "SaveButton1", "保存"));
		Assert.Equal("新关键字", Cell("select MetaKeywords from HR_MemberSeo where UserId=@p0", id));

		b.Get("/Member/Apply_Trust.aspx");
		b.Post(F("BaseTextBox2", "赵六", "BaseTextBox4", "020", "BaseTextBox5", "777", "BaseTextBox6", "1", "SaveButton1", "提交申请"));
		Assert.Contains("申请成功", b.Html);
		// Applying leaves MemberType at 0 and stores the joined telephone 020-777-1.
		Assert.Equal("0", Cell("select MemberType from HR_CompanyUser where UserId=@p0", id));
		Assert.Equal("020-777-1", Cell("select Tel from HR_CompanyInfor where UserId=@p0", id));
	}

	[Fact]
	public void ReadsPublishesRepliesToAndDeletesMessages()
	{
		string other = Name();
		var sender = new Browser(site);
		int from = Register(sender, other);
		var b = new Browser(site);
		int id = Register(b, Name());
		// Keys msg, msg+1 and msg+2 follow from next.
		int msg = 900000 + next * 10;
		// UserId is the recipient, the new member, and ForUserId the sender; MessageType is 3.
		site.Query("insert into HR_Message (MessageID,UserId,ForUserId,ForUserName,ForCompanyName,RealName,MessageType,MessageTitle,MessageContent,CreateDate) values (@p0,@p1,@p2,@p3,'来信公司','李四',3,'询问一下','有货吗',getdate())", msg, id, from, other);

		// msg+1 is a type 1 message to the member; msg+2 goes from the member to UserId 0, a
		// member no longer present.
		site.Query("insert into HR_Message (MessageID,UserId,ForUserId,MessageType,MessageTitle,CreateDate) values (@p0,@p1,@p2,1,'询价来信',getdate()),(@p3,0,@p1,3,'发往已删会员',getdate())", msg + 1, id, from, msg + 2);
		b.Get("/Member/Message_MyReceived.aspx");
		// The HyperLink5 link's href is HTML-decoded before use, since its ampersands are escaped
		// in the page.
		b.Get("/Member/" + System.Web.HttpUtility.HtmlDecode(Regex.Match(b.Html, "id=\"HyperLink5\" href=\"([^\"]*)\"").Groups[1].Value));
		Assert.Contains("询问一下", b.Html);
		Assert.DoesNotContain("询价来信", b.Html);
		Assert.Contains("发往已删会员", b.Get("/Member/Message_MySend.aspx"));
		b.Get("/Member/Message_MyReceived.aspx");
		b.Post(F(Check(Row(b.Html, "询问一下")), "on", "MyButton2", "公开"));
		Assert.Equal("已公开", Cell("select IsOpen from HR_Message where MessageID=@p0", msg));
		b.Post(F(Check(Row(b.Html, "询问一下")), "on", "MyButton3", "不公开"));
		Assert.Equal("不公开", Cell("select IsOpen from HR_Message where MessageID=@p0", msg));

		b.Get("/Member/Message_Reply.aspx?MessageID=" + msg);
		Assert.Contains("有货吗", b.Html);
		// Opening the reply page marks the message read.
		Assert.Equal("已阅读", Cell("select IsRead from HR_Message where MessageID=@p0", msg));
		b.Post(F("BaseTextBox1", "回复询问", "MuliteTextBox1", "有货", "SaveButton1", "发送"));
		Assert.Contains("发送成功", b.Html);
		Assert.Equal("已回复", Cell("select IsReply from HR_Message where MessageID=@p0", msg));
		// The reply row reverses sender and recipient and points back through ReplyMessageId.
		Assert.Equal(from.ToString(), Cell("select UserId from HR_Message where ReplyMessageId=@p0 and ForUserId=@p1", msg, id));

		for (int i = 0; i < 22; i++)
			site.Query("insert into HR_Message (MessageID,UserId,ForUserId,MessageTitle,IsReply,CreateDate) select max(MessageID)+1,@p0,@p1,@p2,@p3,dateadd(day,@p4,getdate()) from HR_Message", from, id, i < 21 ? "已答" + i : "未答", i < 21 ? "已回复" : "未回复", i < 21 ? 0 : -1);
		b.Get("/Member/Message_MySend.aspx");
		b.Post(F("BaseDropDownList2", "已回复", "Button1", "查询"));
		// With 21 replied rows the list runs to a second page, which must keep the reply-state
		// filter.
		b.Post(F(), Regex.Match(b.Html, @"__doPostBack\((?:'|&#39;)([^'&]*next)").Groups[1].Value);
		Assert.Contains("已答", b.Html);
		Assert.DoesNotContain("未答", b.Html);
		b.Get("/Member/Message_MySend.aspx");
		// Deleting the reply from the sent list removes the row linked to msg.
		b.Post(F(Check(Row(b.Html, "回复询问")), "on", "MyButton3", "删除"));
		Assert.Empty(site.Query("select * from HR_Message where ReplyMessageId=@p0", msg).Rows);
		b.Get("/Member/Message_MyReceived.aspx");
		b.Post(F(Check(Row(b.Html, "询问一下")), "on", "MyButton4", "删除"));
		Assert.Empty(site.Query("select * from HR_Message where MessageID=@p0", msg).Rows);
	}

	[Fact]
	public void KeepsContactsInGroupsAndRemovesFavourites()
	{
		var b = new Browser(site);
		int id = Register(b, Name());
		b.Get("/Member/Add_Friend.aspx");
		// The contact is saved into group 1 and the page redirects to the contact list.
		b.Post(F("BaseTextBox1", "friend1", "BaseTextBox2", "钱七", "BaseTextBox3", "朋友公司", "BaseDropDownList1", "1", "SaveButton1", "保存"));
		Assert.EndsWith("/Member/Manage_MyFriend.aspx", b.Url);
		b.Get("/Member/Manage_MyFriend.aspx?FriendClass=" + Cell("select FriendClass from HR_Friend where UserId=@p0", id));
		b.Post(F(Check(Row(b.Html, "朋友公司")), "on", "BaseDropDownList1", "2", "MyButton2", "移动到分组"));
		Assert.Equal("2", Cell("select FriendClass from HR_Friend where UserId=@p0", id));
		b.Get("/Member/Manage_MyFriend.aspx?FriendClass=2");
		b.Post(F(Check(Row(b.Html, "朋友公司")), "on", "MyButton3", "删除"));
		Assert.Empty(site.Query("select * from HR_Friend where UserId=@p0", id).Rows);

		int ware = 910000 + next;
		site.Query("insert into HR_WareInfor (WareId,UserId,State,WareStyle,WareTitle) values (@p0,@p1,3,'供应','收藏货')", ware, id);
		// The favourite reuses the ware key as its own key and object.
		site.Query("insert into HR_Collection (CollectId,UserId,ObjectId,CollectStyle) values (@p0,@p1,@p0,1)", ware, id);
		b.Get("/Member/Manage_Collection.aspx?CollectStyle=1");
		b.Post(F(Check(Row(b.Html, "收藏货")), "on", "MyButton3", "删除"));
		Assert.Empty(site.Query("select * from HR_Collection where CollectId=@p0", ware).Rows);
	}

	[Fact]
	public void StartsASignedPaymentThatOnlyASignedReturnRecords()
	{
		// Seeds payment platform 1 only when absent; the test then uses whatever merchant id and
		// key are stored.
		if (site.Query("select * from HR_OnlinePayPlat where PlatId=1").Rows.Count == 0)
			site.Query("insert into HR_OnlinePayPlat (PlatId,PlatName,Bargainor_id,PayKey) values (1,'网银','1001','k3y')");
		var plat = site.Query("select Bargainor_id,PayKey from HR_OnlinePayPlat where PlatId=1").Rows[0];
		var b = new Browser(site);
		int id = Register(b, Name());
		b.Get("/Member/Add_MyOnlinePay.aspx?PayId=1");
		b.Post(F("BaseTextBox2", "12.5", "SaveButton1", "下一步"));
		// Confirming opens Send.aspx with the amount in a new window, so the test requests it
		// itself.
		b.Post(F("SaveButton3", "确认支付"));
		Assert.Contains("window.open('Send.aspx?PayMoney=12.5')", b.Html);
		b.Get("/Member/Send.aspx?PayMoney=12.5");
		// Reads the value of the named hidden field on the send page.
		Func<string, string> val = n => Regex.Match(b.Html, "name=\"" + n + "\" value=\"([^\"]*)\"").Groups[1].Value;
		string oid = val("v_oid"), url = val("v_url");
		Assert.StartsWith(id + "/", oid);
		// The signature is the uppercase MD5 of amount, currency, order id, merchant id, return
		// address and key joined with no separator.
		Assert.Equal(Md5("12.5CNY" + oid + plat[0] + url + plat[1]), val("v_md5info"));
		// Starting a payment stores no order row; only an accepted return does.
		Assert.Empty(site.Query("select * from HR_PayOrderInfor where UserId=@p0", id).Rows);

		// Status 20 with the same amount and currency; the signature is appended last.
		string query = "/Member/PayReceive1.aspx?v_oid=" + Uri.EscapeDataString(oid) + "&v_pstatus=20&v_amount=12.5&v_moneytype=CNY&v_md5str=";
		Assert.Contains("校验失败", new Browser(site).Get(query + Md5("forged")));
		Assert.Empty(site.Query("select * from HR_PayOrderInfor where OrderId=@p0", oid).Rows);
		// The return signature hashes order id, status 20, amount 12.5, CNY and the key, giving
		// oid + "2012.5CNY" + key.
		Assert.Contains("数据提交成功", new Browser(site).Get(query + Md5(oid + "2012.5CNY" + plat[1])));
		Assert.Equal(id.ToString(), Cell("select UserId from HR_PayOrderInfor where OrderId=@p0", oid));
		Assert.Contains(oid, b.Get("/Member/Manage_MyPay.aspx"));
	}

	/// <summary>
	/// Hex MD5 from FormsAuthentication, uppercased to match the site's form.
	/// </summary>
	static string Md5(string s) => FormsAuthentication.HashPasswordForStoringInConfigFile(s, "MD5").ToUpper();
}
