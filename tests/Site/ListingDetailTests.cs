/*
 * Publishes a supply and a buy request through a new member's editor, then checks the public
 * detail, enquiry and quotation pages, the favourite flow and the job-seeker page against the
 * database. Publish borrows MemberPublishTests to register the member and to post the multipart
 * form. It then reads the two new ids back as the member's lowest and highest WareId.
 */
using Xunit;
using static Browser;

// The listing detail page and the job-seeker page, through the running site.
[Collection("site")]
public class ListingDetailTests
{
	readonly SiteFixture site;

	public ListingDetailTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// Returns the first column of the first row as text; it throws when the query returns no rows.
	/// </summary>
	string Cell(string sql, params object[] args) => site.Query(sql, args).Rows[0][0].ToString();

	// A new member publishes a supply and then a buy request in the member's editor.
	Browser Publish(out int user, out int sell, out int buy)
	{
		var b = new MemberPublishTests(site).Member(out user);
		// BaseRadioButton1 publishes a supply titled "供货"+id and BaseRadioButton2 a buy request
		// titled "求货"+id, both in category 1 with no file. Doing the supply first gives it the
		// lower WareId. min and max separate the two only because the new member owns just these
		// two rows.
		foreach (var kind in new[] { "BaseRadioButton1", "BaseRadioButton2" })
		{
			b.Get("/Member/Add_Product.aspx");
			MemberPublishTests.Submit(b, F("t", kind, "BaseTextBox1", (kind.EndsWith("1") ? "供货" : "求货") + user, "BaseListBox1", "1", "BaseTextBox12", "牌" + user, "BaseTextBox15", "50吨", "FCKeditor1", "<p>说明" + user + "</p>", "SaveButton1", "发布"), new byte[0]);
		}
		sell = int.Parse(Cell("select min(WareId) from HR_WareInfor where UserId=@p0", user));
		buy = int.Parse(Cell("select max(WareId) from HR_WareInfor where UserId=@p0", user));
		return b;
	}

	[Fact]
	public void SupplyAndBuyRequestOpenFromTheHomePageAndTheListsWithTheirCompanyAndLinkUnlessUnpublished()
	{
		var member = Publish(out int user, out int sell, out int buy);
		string name = Cell("select UserName from HR_CompanyUser where UserId=@p0", user), title = "供货" + user;
		var b = new Browser(site);
		Assert.Contains("/SellDetail/" + sell + ".aspx", b.Get("/"));
		Assert.Contains("/BuyDetail/" + buy + ".aspx", b.Html);
		Assert.Contains("/SellDetail/" + sell + ".aspx", b.Get("/sell/SellList.aspx?ClassId=1&KeyWord=" + System.Uri.EscapeDataString(title)));
		Assert.Contains("/BuyDetail/" + buy + ".aspx", b.Get("/buy/BuyList.aspx?ClassId=2&KeyWord=" + System.Uri.EscapeDataString("求货" + user)));

		b.Get("/SellDetail/" + sell + ".aspx");
		// The supply detail must show its title, category name, brand, description, company link
		// and name, phone 010-1-2 and enquiry link.
		foreach (var s in new[] { title, "电子电工", "牌" + user, "说明" + user, "/" + name + ".aspx\"", name + "公司", "010-1-2", "href=\"/Enquiry/" + sell + ".aspx\"" }) Assert.Contains(s, b.Html);
		Assert.Contains(title, b.Get("/Enquiry/" + sell + ".aspx"));
		b.Get("/BuyDetail/" + buy + ".aspx");
		Assert.Contains("50吨", b.Html);
		Assert.Contains("href=\"/message/Quotation.aspx?WareId=" + buy + "\"", b.Html);
		Assert.Contains("求货" + user, member.Get("/message/Quotation.aspx?WareId=" + buy));
		// Setting BuyTel=2 in the shared settings row must hide the phone on buy details. The
		// finally block restores 0 even if the assert fails, so later tests see the phone again.
		site.Query("update HR_OperateInfor set BuyTel=2");
		try { Assert.DoesNotContain("010-1-2", b.Get("/BuyDetail/" + buy + ".aspx")); }
		finally { site.Query("update HR_OperateInfor set BuyTel=0"); }

		// State 1 makes the detail page show the not-found message, as does a WareId that is not a
		// number.
		site.Query("update HR_WareInfor set State=1 where WareId=@p0", sell);
		Assert.DoesNotContain(title, b.Get("/SellDetail/" + sell + ".aspx"));
		Assert.Contains("该信息不存在", b.Html);
		Assert.Contains("该信息不存在", b.Get("/Sell/SellDetail.aspx?WareId=x"));
	}

	[Fact]
	public void VisitorLogsInToComeBackAndAddsTheListingToFavouritesOnce()
	{
		Publish(out int user, out int sell, out int buy);
		string name = "fav" + user;
		new MemberTests(site).Register(new Browser(site), name);
		var b = new Browser(site);
		b.Get("/BuyDetail/" + buy + ".aspx");
		// Favouriting while signed out leads to sign-in. Logging in there returns the browser to
		// the detail page.
		b.Post(F(), "WareHead1$LinkButton1");
		Assert.EndsWith("/Member/signin.aspx", b.Url);
		b.Post(F("BaseTextBox1", name, "BaseTextBox2", "pw123456", "MyImageButton1.x", "3", "MyImageButton1.y", "3"));
		Assert.EndsWith("/BuyDetail/" + buy + ".aspx", b.Url);
		b.Post(F(), "WareHead1$LinkButton1");
		Assert.Contains("alert('成功收藏！')", b.Html);
		// A second favourite of the same listing is refused with its own alert, and the listing
		// appears once in the member's collection.
		b.Post(F(), "WareHead1$LinkButton1");
		Assert.Contains("alert('您已经收藏过此信息，不允许重复收藏！')", b.Html);
		Assert.Contains("求货" + user, b.Get("/Member/Manage_Collection.aspx?CollectStyle=1"));
	}

	[Fact]
	public void JobSeekerOpensFromTheJobsChannelUnlessUnpublished()
	{
		// The id is max+1 because this table gets no id from a shared counter. The second row,
		// id+1, is in state 1 and must get the not-found message.
		int id = int.Parse(Cell("select isnull(max(PersonId),0)+1 from HR_PersonUser"));
		site.Query("insert into HR_PersonUser (PersonId,State,ForPost,RealName,Content) values (@p0,3,'出纳','赵六',@p1),(@p2,1,'未审','孙七','')", id, "简历" + id, id + 1);
		var b = new Browser(site);
		Assert.Contains("/SeekJobView/" + id + ".aspx", b.Get("/job/Job.aspx"));
		Assert.Contains("简历" + id, b.Get("/SeekJobView/" + id + ".aspx"));
		Assert.Contains("赵六", b.Html);
		Assert.Contains("该求职信息不存在", b.Get("/SeekJobView/" + (id + 1) + ".aspx"));
	}
}
