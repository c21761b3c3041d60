/*
 * Drives the question-and-answer pages of the running site and checks both the HTML and the
 * database rows behind it. Each test builds unique names with Name() and registers members through
 * MemberTests. Classes, questions and answers are seeded straight into the tables with Query, so
 * pages show known data. Tests then post forms with chosen fields or event targets. Results are
 * compared with messages in the HTML and with point balances re-read from the database.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static Browser;

// The question-and-answer section (zhidao), through the running site.
[Collection("site")]
public class ZhidaoTests
{
	readonly SiteFixture site;
	/// <summary>
	/// This is shared by all test instances, and Interlocked keeps each increment distinct.
	/// </summary>
	static int next;

	public ZhidaoTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// A counter of 3 and Ticks ending in 12345 give "z312345". The counter keeps names distinct
	/// within a run.
	/// </summary>
	static string Name() => "z" + Interlocked.Increment(ref next) + DateTime.Now.Ticks % 100000;

	/// <summary>
	/// The int is used as the member's UserId in later queries. Browser b is the session the
	/// member's later actions go through.
	/// </summary>
	int Member(Browser b, string name) => new MemberTests(site).Register(b, name);

	/// <summary>
	/// This returns the first column of the first row as a string and throws when the query returns
	/// no rows.
	/// </summary>
	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	int NewClass(string name)
	{
		// Ids are taken as max(Id)+1, and ParentID 0 makes the class top-level. The class is then
		// found again by its unique name.
		site.Query("insert into HR_AskClass (Id,ParentID,Name,ClassSort) select max(Id)+1,0,@p0,9 from HR_AskClass", name);
		return int.Parse(Cell("select Id from HR_AskClass where Name=@p0", name));
	}

	int NewAsk(int user, int cls, string title, int resolved, int state = 3, int cents = 20)
	{
		// isnull(max,0)+1 also works on an empty table. BigId and ClassId both take the class, and
		// EndDate lies 15 days ahead.
		site.Query("insert into HR_AskInfor (AskId,UserId,BigId,MediumId,ClassId,Add_Cents,CentsAddNum,NoName,IsResolved,IsHot,State,AskTitle,AskDetails,BeginDate,EndDate) select isnull(max(AskId),0)+1,@p0,@p1,0,@p1,@p2,0,0,@p3,0,@p4,@p5,'问题说明',getdate(),@p6 from HR_AskInfor",
			user, cls, cents, resolved, state, title, DateTime.Today.AddDays(15));
		// The lookup by title relies on titles being unique, which Name() provides.
		return int.Parse(Cell("select AskId from HR_AskInfor where AskTitle=@p0", title));
	}

	[Fact]
	public void HomeShowsClassTreeCountsListsRankingAndHelp()
	{
		string n = Name();
		int user = Member(new Browser(site), n);
		site.Query("update HR_CompanyUser set AccountCent=99999999 where UserId=@p0", user);
		site.Query("insert into HR_HelpInfor (Id,HelpClassId,Name,Content,AddDate) select isnull(max(Id),0)+1,1,@p0,'内容',getdate() from HR_HelpInfor", n + "帮助");
		int cls = NewClass(n + "类");
		NewAsk(user, cls, n + "已解决", 1);
		NewAsk(user, cls, n + "待解决", 0);
		NewAsk(user, cls, n + "推荐", 0, 4);
		NewAsk(user, cls, n + "未审核", 0, 1);
		site.Query("update HR_AskInfor set BeginDate='2000-01-01' where BigId=@p0", cls);
		string html = new Browser(site).Get("/zhidao/Index.aspx");
		// Four questions were seeded in this class, but the count shows 3, so the question seeded
		// with state 1 is not counted.
		Assert.Contains("/zhidao/AskClassList/1/" + cls + ".aspx' target='_blank' >" + n + "类</a>(3)", html);
		// Totals are read from the whole table at assertion time because other tests add questions
		// too.
		Assert.Contains(Cell("select count(*) from HR_AskInfor where IsResolved=1") + " 问题已经解决　" + Cell("select count(*) from HR_AskInfor where IsResolved=0") + " 问题正在等待", html);
		foreach (string s in new[] { "已解决", "待解决", "推荐", "公司", "帮助" }) Assert.Contains(n + s, html);
		Assert.DoesNotContain(n + "未审核", html);
	}

	[Fact]
	public void SearchesQuestionsByKeyWordResolvedOrNot()
	{
		string n = Name(), key = "kw" + n;
		int user = Member(new Browser(site), n), cls = NewClass(n);
		NewAsk(user, cls, key + "甲", 1);
		NewAsk(user, cls, key + "乙", 0);
		var b = new Browser(site);
		b.Get("/zhidao/Index.aspx");
		// An image button posts click coordinates as .x and .y fields. Fields skips image inputs,
		// so they are named here.
		b.Post(F("AskHeader1$TextBox1", key, "AskHeader1$MyImageButton2.x", "2", "AskHeader1$MyImageButton2.y", "2"));
		Assert.Contains("/zhidao/AskList.aspx?Resolved=1&KeyWord=" + key, b.Url);
		Assert.Contains("<font color=red>" + key + "</font>甲", b.Html);
		Assert.DoesNotContain(key + "</font>乙", b.Html);
		// This postback switches the list to unresolved questions, which the next assertions
		// check.
		b.Post(F(), "LinkButton2");
		Assert.Contains("<font color=red>" + key + "</font>乙", b.Html);
		Assert.DoesNotContain(key + "</font>甲", b.Html);
	}

	[Fact]
	public void ListsAClassAndPagesThroughIt()
	{
		string n = Name();
		int cls = NewClass(n);
		// Twelve questions make two pages. Page one shows 第12问 but not 第2问, so the list runs
		// newest first.
		for (int i = 1; i <= 12; i++) NewAsk(0, cls, n + "第" + i + "问", 1);
		var b = new Browser(site);
		b.Get("/zhidao/AskClassList/1/" + cls + ".aspx");
		Assert.Contains("总共&nbsp;<font color=red>2</font>", b.Html);
		Assert.Contains(n + "第12问", b.Html);
		Assert.DoesNotContain(n + "第2问", b.Html);
		b.Post(F(), "LBtnex");
		Assert.Contains("当前是第&nbsp;<font color=red>2</font>", b.Html);
		Assert.Contains(n + "第2问", b.Html);
		Assert.DoesNotContain(n + "第12问", b.Html);
	}

	[Fact]
	public void AsksAQuestionWithARewardTheMemberCanPay()
	{
		string n = Name();
		var b = new Browser(site);
		int user = Member(b, n);
		int cents = int.Parse(Cell("select AccountCent from HR_CompanyUser where UserId=@p0", user));
		b.Get("/zhidao/Add_Ask.aspx");
		// CheckBox1 is stored as NoName 1, BaseListBox1 as BigId and TextBox2 as MediumId. The
		// reward of 100 is expected to exceed the new member's points.
		var form = F("TextBox1", n + "怎么办", "MuliteTextBox1", "说明", "BaseListBox1", "1", "TextBox2", "4", "TextBox3", "4", "DropDownList1", "100", "CheckBox1", "on", "SaveButton1", "提交问题");
		b.Post(form);
		Assert.Contains("您的积分不够", b.Html);
		form["DropDownList1"] = "20";
		b.Post(form);
		var m = Regex.Match(b.Html, @"alert\('提交成功!'\);top.location.href='Ask_Ok.aspx\?AskId=(\d+)'");
		Assert.True(m.Success, b.Html);
		var row = site.Query("select UserId,BigId,MediumId,Add_Cents,NoName,State from HR_AskInfor where AskId=@p0", m.Groups[1].Value).Rows[0];
		// Values compare in the select's column order. State must equal the site's AskConfirm
		// setting.
		Assert.Equal(new[] { user + "", "1", "4", "20", "1", Cell("select AskConfirm from HR_OperateInfor") }, Array.ConvertAll(row.ItemArray, Convert.ToString));
		// A reward of 20 takes 10 from the asker's balance when the question is posted.
		Assert.Equal(cents - 10 + "", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", user));
		b.Get("/zhidao/Ask_Ok.aspx?AskId=" + m.Groups[1].Value);
		Assert.Contains("悬赏分：20", b.Html);
		Assert.Contains("href=\"/zhidao/Ask_Detail/" + m.Groups[1].Value + ".aspx\"", b.Html);
	}

	[Fact]
	public void AnswersAndTheAskerAcceptsTheBestAnswer()
	{
		string n = Name();
		var asker = new Browser(site); var answerer = new Browser(site);
		int a = Member(asker, n + "a"), r = Member(answerer, n + "r");
		int ask = NewAsk(a, 1, n + "问", 0);
		int ca = int.Parse(Cell("select AccountCent from HR_CompanyUser where UserId=@p0", a)), cr = int.Parse(Cell("select AccountCent from HR_CompanyUser where UserId=@p0", r));
		answerer.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		answerer.Post(F("MuliteTextBox1", n + "的答案", "Button5", "提交回答"));
		Assert.Contains("发表成功", answerer.Html);
		Assert.Equal(Cell("select AnswerConfirm from HR_OperateInfor"), Cell("select State from HR_AnswerInfor where AskId=@p0 and UserId=@p1", ask, r));
		// The answerer's page must not offer the accept button (Button6).
		Assert.DoesNotContain("Button6", answerer.Get("/zhidao/Ask_Detail/" + ask + ".aspx"));
		asker.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		// The button's full grid name is read from the page, since Fields never posts submit
		// inputs.
		string button = Regex.Match(asker.Html, @"name=""(EzBaseDataGrid1\$[^""]*\$Button6)""").Groups[1].Value;
		asker.Post(F(button, "采纳为最佳答案"));
		Assert.Contains("操作成功", asker.Html);
		// The default reward of 20 from NewAsk moves from asker to answerer.
		Assert.Equal(ca - 20 + "", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", a));
		Assert.Equal(cr + 20 + "", Cell("select AccountCent from HR_CompanyUser where UserId=@p0", r));
		asker.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		Assert.Contains("已解决的问题", asker.Html);
		Assert.Contains("最佳答案</h4><span id=\"MuliteLabel1\">" + n + "的答案", asker.Html);
	}

	[Fact]
	public void AskerRaisesTheRewardAddsASupplementAndClosesTheQuestion()
	{
		string n = Name();
		var b = new Browser(site);
		int a = Member(b, n);
		int ask = NewAsk(a, 1, n + "问", 0);
		// isnull turns a missing supplement into an empty string, so the snapshot string can be
		// compared.
		const string Reward = "select convert(varchar,Add_Cents)+' '+convert(varchar,CentsAddNum)+' '+isnull(AskAdded,'') from HR_AskInfor where AskId=@p0";
		string before = Cell(Reward, ask);
		var other = new Browser(site);
		Member(other, n + "o");
		other.Get("/zhidao/Ask_AddCents.aspx?AskId=" + ask);
		other.Post(F("DropDownList1", "30", "Button1", "确定"));
		other.Get("/zhidao/Ask_supplement.aspx?AskId=" + ask);
		other.Post(F("MuliteTextBox1", n + "他人", "Button1", "提交"));
		Assert.Contains("没有权限", other.Html);
		other.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		other.Post(F("Button4", "关闭问题"));
		// Another member's raise, supplement and close attempts must leave reward, count and
		// supplement unchanged.
		Assert.Equal(before, Cell(Reward, ask));
		Assert.Equal("0", Cell("select IsResolved from HR_AskInfor where AskId=@p0", ask));
		b.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		b.Post(F("Button3", "提高悬赏"));
		// Button3 answers with script that opens the raise popup rather than changing anything.
		Assert.Contains("OpenBanner('/zhidao/Ask_AddCents.aspx?AskId=" + ask + "')", b.Html);
		b.Get("/zhidao/Ask_AddCents.aspx?AskId=" + ask);
		b.Post(F("DropDownList1", "15", "Button1", "确定"));
		// 15 is below the current reward of 20 and is refused. 30 succeeds and raises CentsAddNum
		// to 1.
		Assert.Contains("选择积分应大于目前悬赏分", b.Html);
		b.Post(F("DropDownList1", "30", "Button1", "确定"));
		Assert.Contains("修改成功", b.Html);
		Assert.Equal("30 1", Cell("select convert(varchar,Add_Cents)+' '+convert(varchar,CentsAddNum) from HR_AskInfor where AskId=@p0", ask));
		b.Get("/zhidao/Ask_supplement.aspx?AskId=" + ask);
		b.Post(F("MuliteTextBox1", n + "补充", "Button1", "提交"));
		Assert.Contains("追加成功", b.Html);
		Assert.Contains(n + "补充", b.Get("/zhidao/Ask_Detail/" + ask + ".aspx"));
		b.Post(F("Button4", "关闭问题"));
		Assert.Contains("问题已关闭", b.Html);
		Assert.Equal("1", Cell("select IsResolved from HR_AskInfor where AskId=@p0", ask));
	}

	[Fact]
	public void OnlyAnAdministratorDeletesAnAnswer()
	{
		string n = Name();
		int ask = NewAsk(0, 1, n + "问", 0);
		// The answer has State 3; Button7 is only expected for an administrator.
		site.Query("insert into HR_AnswerInfor (AnswerId,AskId,UserId,State,Content,ShortContent) select max(AnswerId)+1,@p0,0,3,'答','答' from HR_AnswerInfor", ask);
		Assert.DoesNotContain("Button7", new Browser(site).Get("/zhidao/Ask_Detail/" + ask + ".aspx"));
		var b = AdminSystemTests.Admin(site);
		const string Ajax = "/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=";
		// The ajax handler takes its arguments as a JSON array in the body. These two calls create
		// an administrator account and log this browser in as it.
		b.Send(Ajax + "Install", "[\"测试站\",\"" + site.BaseUrl + "/\",\"zdadmin\",\"s3cret\"]", "application/json; charset=utf-8");
		b.Send(Ajax + "SysUserLogin", "[\"zdadmin\",\"s3cret\"]", "application/json; charset=utf-8");
		b.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		b.Post(F(Regex.Match(b.Html, @"name=""(EzBaseDataGrid1\$[^""]*\$Button7)""").Groups[1].Value, "删除"));
		Assert.Contains("操作成功", b.Html);
		// Only one answer was seeded, so no rows should remain for the question.
		Assert.Empty(site.Query("select * from HR_AnswerInfor where AskId=@p0", ask).Rows);
	}

	[Fact]
	public void AddsAQuestionToFavouritesOnce()
	{
		string n = Name();
		var b = new Browser(site);
		int user = Member(b, n);
		int ask = NewAsk(0, 1, n + "问", 0);
		b.Get("/zhidao/Ask_Detail/" + ask + ".aspx");
		b.Post(F("Button1", "收藏"));
		Assert.Contains("收藏成功", b.Html);
		// A second attempt is refused, and the table must still hold exactly one row.
		b.Post(F("Button1", "收藏"));
		Assert.Contains("您已经收藏过此信息", b.Html);
		Assert.Single(site.Query("select * from HR_AskCollection where AskId=@p0 and UserId=@p1", ask, user).Rows);
	}

	[Fact]
	public void LogsInThroughTheLoginPopup()
	{
		string n = Name();
		int user = Member(new Browser(site), n);
		var b = new Browser(site);
		b.Get("/zhidao/Zhiao_Login.aspx");
		b.Post(F("TextBox1", n, "TextBox2", "wrong", "Button1", "登录"));
		Assert.DoesNotContain("登陆成功", b.Html);
		// This uses the password the member was registered with.
		b.Post(F("TextBox1", n, "TextBox2", "pw123456", "Button1", "登录"));
		Assert.Contains("登陆成功，请继续您的操作", b.Html);
		// CheckLogin's JSON carries the logged-in user's id, which proves the session belongs to
		// this member.
		Assert.Contains("\"value\":\"" + user + "\"", b.Send("/ajax/PelviLin.HRb2b_Base.SystemAjax.UserLoginM,PelviLin.ashx?method=CheckLogin", "[]", "application/json; charset=utf-8"));
	}
}
