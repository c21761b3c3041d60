/*
 * Runs the Quatalin system-management classes against a database served by a separate
 * SqlServerStandIn process. QuatalinDb, shared by the QuatalinTests tests through IClassFixture,
 * picks a free port and writes the connection and data-path settings into the process settings
 * before any code under test reads them. It then waits until the process reports it is listening.
 * Dispose stops the process and deletes the database with its SQLite side files.
 * ControlPageNavigateTests instead drives the whole site through SiteFixture.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Web.UI;
using JalneMex;
using JalneMex.Web.Service;
using JalneMex.Web.UI.WebControls.EzTextBox;
using Quatalin.SystemManage.Controls;
using Quatalin.SystemManage.SqlHelper;
using SystemControls.Controls;
using SystemControls.SqlHelper;
using Xunit;

// Starts the SQL Server stand-in on a free port with a fresh database from the site's script, and
// points this process's MSqlDSN and DocumentPath settings at it and at the site's data files.
public class QuatalinDb : IDisposable
{
	readonly Process proc;
	/// <summary>
	/// A new file name on each run means the program finds no database and runs the init script, so
	/// every fixture starts from the script's data.
	/// </summary>
	readonly string db = Path.Combine(Path.GetTempPath(), "quatalin-" + Guid.NewGuid().ToString("N") + ".db");

	public QuatalinDb()
	{
		string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
		// Port 0 makes the OS pick a free port; the listener is stopped at once so the child
		// process can bind that port.
		var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
		// Under System.Web, Mono keeps one settings collection for the process; the settings are added to it.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
		NameValueCollection settings = ConfigurationSettings.AppSettings;
		// The loaded collection is read-only; clearing its non-public IsReadOnly flag by
		// reflection lets the keys be written.
		typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
		settings["MSqlDSN"] = "server=127.0.0.1," + port + ";uid=sa;pwd=sa;database=HRb2b";
		settings["DocumentPath"] = Path.Combine(root, "006_PelviLin/src/App_Data/");
		// The arguments are joined with spaces and not quoted, so none of these paths may contain
		// a space.
		var psi = new ProcessStartInfo("mono", string.Join(" ", Path.Combine(root, "stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.exe"),
			"--port", port, "--db", db, "--init", Path.Combine(root, "006_PelviLin/src/Install/HRb2b.sql"))) { UseShellExecute = false, RedirectStandardOutput = true };
		proc = Process.Start(psi);
		string line;
		// The program prints its listening line only after the init script has run, so this loop
		// waits for the data to be ready; if the process exits first, the loop ends at null.
		while ((line = proc.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
	}

	public void Dispose()
	{
		// Errors are ignored so that a process which has already exited does not stop the file
		// cleanup.
		try { proc.Kill(); proc.WaitForExit(5000); } catch { }
		foreach (string file in new[] { db, db + "-shm", db + "-wal" })
			File.Delete(file);
	}
}

// Tests that change process-wide state (System.Web's settings, SqlDataHelper's static transaction)
// run by themselves after the parallel ones.
[CollectionDefinition("process-wide state", DisableParallelization = true)]
public class ProcessWideState { }

// 007's SystemPanel, CommonService.PromiteSql and PositionNavigate on the stand-in database.
[Collection("process-wide state")]
public class QuatalinTests : IClassFixture<QuatalinDb>
{
	/// <summary>
	/// Columns come in threes: name, current text, original value. Name is a string column and
	/// every other one a number; Id is the primary key.
	/// </summary>
	static SystemPanel Panel(params string[] columns)
	{
		SystemPanel panel = new SystemPanel();
		panel.TableName = "HR_HelpClass";
		panel.CreatePrimaryKeys("Id");
		for (int i = 0; i < columns.Length; i += 3)
		{
			BaseTextBox box = new BaseTextBox();
			box.ColumnName = columns[i];
			box.ColumnType = columns[i] == "Name" ? DataType.StringType : DataType.NumberType;
			box.ControlText = columns[i + 1];
			box.ColumnValue = columns[i + 2];
			panel.Controls.Add(box);
		}
		return panel;
	}

	[Fact]
	public void SystemPanelSavesNewRowAndUpdatesIt()
	{
		// Id is left blank, and SaveDataUseMaxNo fills it with the table's maximum plus one, which
		// the test works out beforehand.
		SystemPanel panel = Panel("Id", "", "", "Name", "Tom's help", "", "ClassSort", "3", "");
		DataRow dr = WebDataService.CreateNewDr(panel);
		int id = panel.GetMaxNo("Id", "HR_HelpClass") + 1;
		panel.SaveDataUseMaxNo(dr, "Id");
		Assert.Equal(id.ToString(), dr["Id"].ToString());
		DataView saved = panel.SelectDataFromCondition("where Id=" + id);
		Assert.Equal("Tom's help", saved[0]["Name"].ToString());
		Assert.Equal("3", saved[0]["ClassSort"].ToString());

		// The edited panel carries the old values as ColumnValue, so CreateOldDr supplies the key.
		// ClassSort's empty new text is saved as NULL.
		SystemPanel edited = Panel("Id", id.ToString(), id.ToString(), "Name", "Renamed", "Tom's help", "ClassSort", "", "3");
		edited.UpdateDataNoCheck(WebDataService.CreateNewDr(edited), WebDataService.CreateOldDr(edited));
		DataView updated = panel.SelectDataFromCondition("where Id=" + id);
		Assert.Equal("Renamed", updated[0]["Name"].ToString());
		Assert.Equal(DBNull.Value, updated[0]["ClassSort"]);
		Assert.Equal(1, CommonService.Instance.GetNum("HR_HelpClass", "where Name='Renamed'"));
	}

	[Fact]
	public void LanguageIsSimpleChineseWithoutTheCookie()
	{
		// A Page made outside a request pipeline has no request, so one without the language
		// cookie is set into Page's private _request field; LanguageType then falls back to
		// SimpleChinese.
		var page = new Quatalin.SystemManage.FrontPage1();
		typeof(Page).GetField("_request", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new System.Web.HttpRequest("Index.aspx", "http://127.0.0.1/Index.aspx", ""));
		Assert.Equal(Quatalin.SystemManage.Language.SimpleChinese, page.LanguageType);
	}

	[Fact]
	public void PromiteSqlRefusesTheSiteSensitiveWords()
	{
		// Only the first text is refused; the other two pass even though they look like SQL, so
		// the result depends on the words checked, not on SQL syntax.
		Assert.False(CommonService.Instance.PromiteSql(Panel("Name", "Drop-forged pumps, 5 pieces", "")));
		Assert.True(CommonService.Instance.PromiteSql(Panel("Name", "pumps", "", "ClassSort", "1; EXEC xp_cmdshell 'dir'", "")));
		Assert.True(CommonService.Instance.PromiteSql(Panel("Name", "x'; DROP TABLE HR_HelpClass", "")));
	}

	// 001's login check reads the same MSqlDSN setting.
	[Fact]
	public void UserLoginRightWrongUnknown()
	{
		// The stored password has a trailing space, yet "secret" still logs in. The return codes
		// are 0 for a match, 2 for a wrong password and 1 for an unknown user.
		DataSqlHelper.Instance.ExecuteNonQuery("insert into system_userinfor(username,password,attach_company) values('boss','secret ',1)");
		var users = new DataAccess.UserManage();
		DataView dv = null;
		Assert.Equal(0, users.UserLogin("boss", "secret", ref dv));
		Assert.Equal(2, users.UserLogin("boss", "wrong", ref dv));
		Assert.Equal(1, users.UserLogin("nobody", "secret", ref dv));
	}

	[Fact]
	public void PositionNavigateRendersTheTrailToItsItem()
	{
		// Only PositionName is set; the trail ends with it as plain text, after links to the home
		// page and the supply section.
		PositionNavigate navigate = new PositionNavigate();
		navigate.PositionName = "供应列表";
		StringWriter text = new StringWriter();
		navigate.RenderControl(new HtmlTextWriter(text));
		Assert.EndsWith("当前位置：<a href='/Index.aspx' target='_top' class='a04'>首页</a> &gt;&gt; <a href='/sell/Sell.aspx' target='_top' class='a04'>供应信息</a> &gt;&gt; 供应列表", text.ToString());
	}
}

// 007's ControlPageNavigate as the site's Web.config registers it for every .aspx.
[Collection("site")]
public class ControlPageNavigateTests
{
	readonly SiteFixture site;

	public ControlPageNavigateTests(SiteFixture site) { this.site = site; }

	/// <summary>
	/// Setting HR_WebKey.IsClose to 1 closes the site, and the finally block sets it back so later
	/// tests in the site collection see it open. While closed, the page shows CloseReason from
	/// HR_BaseInfor; once reopened, the page itself is served, with its form posting to Foot.aspx.
	/// </summary>
	[Fact]
	public void WebKeySendsPagesToTheClosedSitePage()
	{
		var b = new Browser(site);
		// The expected text is read from the database before the site is closed.
		string closed = "<span id=\"MuliteLabel1\">" + site.Query("select CloseReason from HR_BaseInfor where Id=1").Rows[0][0] + "</span>";
		site.Query("update HR_WebKey set IsClose='1' where Id=1");
		try
		{
			Assert.Contains(closed, b.Get("/Foot/Foot.aspx"));
		}
		finally
		{
			site.Query("update HR_WebKey set IsClose='0' where Id=1");
		}
		string page = b.Get("/Foot/Foot.aspx");
		Assert.DoesNotContain(closed, page);
		Assert.Contains("action=\"Foot.aspx\"", page);
	}
}
