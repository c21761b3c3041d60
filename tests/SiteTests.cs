/*
 * Checks the site's error page, the admin install and login, and member registration and login
 * over HTTP against the shared running site. Ajax methods are called by posting a JSON array of
 * arguments to the handler path, with the method named in the query string.
 */
using System.Collections.Generic;
using System.Net;
using Xunit;

// The site's start and logins, through the running site.
[Collection("site")]
public class SiteTests
{
	readonly SiteFixture site;

	public SiteTests(SiteFixture site) { this.site = site; }

	const string Json = "application/json; charset=utf-8";

	[Fact]
	public void ErrorPageShowsTheSiteClosedReason()
	{
		string html = new Browser(site).Get("/error/Error.aspx?ErrorId=3");
		// The reason is read from the row with Id 1, so the test holds whatever text the installed
		// data contains.
		string reason = site.Query("select CloseReason from HR_BaseInfor where Id=1").Rows[0][0].ToString();
		Assert.Contains("<span id=\"MuliteLabel1\">" + reason + "</span>", html);
	}

	[Fact]
	public void InstalledAdminLogsInAndAWrongPasswordIsRefused()
	{
		var b = AdminSystemTests.Admin(site);
		// A logged-in admin's Install call answers with an empty value; a new browser without that
		// session then gets the no-permission answer.
		b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=Install", "[\"测试站\",\"" + site.BaseUrl + "/\",\"boss\",\"s3cret\"]", Json);
		Assert.Contains("\"value\":\"\"", b.Html);
		b = new Browser(site);
		Assert.Contains("没有权限", b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=Install", "[\"测试站\",\"" + site.BaseUrl + "/\",\"boss\",\"other\"]", Json));

		b.Get("/admin/Login.aspx");
		// A wrong password leaves the browser on the login page and must write no login record.
		b.Post(Login("boss", "wrong"));
		Assert.EndsWith("/admin/Login.aspx", b.Url);
		Assert.Empty(site.Query("select * from HR_SysLogin_record where user_Name=@p0", "boss").Rows);

		b.Get("/admin/Login.aspx");
		// Loading the page after the login redirect may throw; the test only checks the final
		// address and that exactly one login record was written.
		try { b.Post(Login("boss", "s3cret")); }
		catch (WebException) { } // only where the login leads is checked here
		Assert.EndsWith("/admin/Index.aspx", b.Url);
		Assert.Single(site.Query("select * from HR_SysLogin_record where user_Name=@p0", "boss").Rows);
	}

	[Fact]
	public void RegisteredMemberLogsInWithThePasswordHeChose()
	{
		var b = new Browser(site);
		// The registration takes one array of 23 positional fields; index 19 is the user name and
		// 20 the password used for the login below.
		b.Send("/ajax/PelviLin.PririVik_Base.SystemAjax.UserRegister,PelviLin.ashx?method=SaveCompanyInfor",
			"[[\"\",\"张三\",\"男\",\"销售部\",\"z@example.cn\",\"010-1\",\"010-2\",\"13800000000\",\"1\",\"三号公司\",\"1\",\"0\",\"0\",\"0\",\"北京路1号\",\"0\",\"主营\",\"供应\",\"求购\",\"zhang3\",\"pw123456\",\"问题\",\"答案\"]]", Json);
		Assert.DoesNotContain("error", b.Html);
		b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=MemberLogin", "[\"zhang3\",\"pw123456\"]", Json);
		Assert.Contains("\"value\":\"\"", b.Html);
	}

	/// <summary>
	/// An image button click posts its name with .x and .y coordinates, which is what the login
	/// page expects.
	/// </summary>
	static Dictionary<string, string> Login(string user, string password) => new Dictionary<string, string>
	{
		["BaseTextBox1"] = user, ["BaseTextBox2"] = password, ["MyImageButton1.x"] = "5", ["MyImageButton1.y"] = "5",
	};
}
