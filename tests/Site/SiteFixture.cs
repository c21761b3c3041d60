/*
 * Runs an isolated copy of the site for integration tests and drives it over HTTP. SiteFixture
 * copies the site tree into a temporary folder and rewrites the database port in its Web.config.
 * It then launches start.sh with free ports passed as environment variables and polls until the
 * site answers. Browser keeps one cookie session plus the URL and HTML of the last response. Post
 * rebuilds the form from that stored HTML, so it must follow a Get or another Post on the same
 * Browser. Query reads the site's database directly on the same port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

// Starts the site with the README's start command on a copy of the site root and a fresh database,
// once for all the tests in the "site" collection, and stops it at the end.
public class SiteFixture : IDisposable
{
	/// <summary>
	/// Root is found from the test binaries' folder; Site and Data sit under one fresh temporary
	/// folder per fixture.
	/// </summary>
	public readonly string Root, Site, Data, BaseUrl;
	public readonly int SqlPort;
	readonly Process proc;

	public SiteFixture()
	{
		Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
		// The "N" format gives 32 hex digits without hyphens, so each fixture gets its own folder.
		string tmp = Path.Combine(Path.GetTempPath(), "pelvilin-" + Guid.NewGuid().ToString("N"));
		Site = Path.Combine(tmp, "site"); Data = Path.Combine(tmp, "data");
		Copy(Path.Combine(Root, "006_PelviLin/src"), Site);
		SqlPort = FreePort();
		int port = FreePort(), fcgi = FreePort();
		string config = Path.Combine(Site, "Web.config");
		File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), @"server=127\.0\.0\.1,\d+;", "server=127.0.0.1," + SqlPort + ";"));
		// EnvironmentVariables can only be passed to the child when UseShellExecute is false.
		var psi = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { UseShellExecute = false, RedirectStandardOutput = true };
		psi.EnvironmentVariables["NOBUILD"] = "1";
		psi.EnvironmentVariables["PORT"] = port.ToString();
		psi.EnvironmentVariables["SQL_PORT"] = SqlPort.ToString();
		psi.EnvironmentVariables["FCGI_PORT"] = fcgi.ToString();
		psi.EnvironmentVariables["DATA"] = Data;
		psi.EnvironmentVariables["SITE"] = Site;
		proc = Process.Start(psi);
		BaseUrl = "http://127.0.0.1:" + port;
		var b = new Browser(this);
		// This polls up to 600 times with 200 ms pauses, about two minutes plus request time. A
		// refused connection and a 5xx status both reach the first catch, because Send throws both
		// without a Response. Any page below 500 ends the wait.
		for (int i = 0; i < 600; i++)
		{
			try { b.Get("/error/Error.aspx?ErrorId=3"); return; }
			catch (WebException e) when (e.Response == null) { System.Threading.Thread.Sleep(200); }
			catch (WebException) { return; }
		}
		throw new Exception("the site did not start");
	}

	public string ConnectionString => "server=127.0.0.1," + SqlPort + ";uid=sa;pwd=sa;database=HRb2b";

	// Reads the site's database directly, to check what a job stored.
	public System.Data.DataTable Query(string sql, params object[] args)
	{
		using (var c = new System.Data.SqlClient.SqlConnection(ConnectionString))
		using (var cmd = new System.Data.SqlClient.SqlCommand(sql, c))
		{
			// Arguments bind by position as @p0, @p1 and so on. For example, Query("... where
			// Id=@p0", 5) binds 5, and AddWithValue infers the SQL type from the value.
			for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
			var t = new System.Data.DataTable();
			// Fill opens and closes the connection itself. Inserts and updates also run here and
			// return an empty table.
			new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(t);
			return t;
		}
	}

	public void Dispose()
	{
		// pkill sends SIGTERM to the children of the bash process running start.sh, then the
		// fixture waits up to 10 s for bash. Errors are swallowed so disposal never throws.
		try { Process.Start("pkill", "-TERM -P " + proc.Id).WaitForExit(); proc.WaitForExit(10000); } catch { }
	}

	static int FreePort()
	{
		// Port 0 makes the OS pick a free port. The listener is stopped right away so the site can
		// bind that port.
		var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
		int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p;
	}

	static void Copy(string from, string to)
	{
		// Target paths swap the source prefix for the target. This relies on every returned path
		// starting with exactly the from string.
		foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(to + d.Substring(from.Length));
		// This is needed when the source has no subdirectories, so the target root still exists
		// before files are copied.
		Directory.CreateDirectory(to);
		foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			File.Copy(f, to + f.Substring(from.Length));
	}
}

/// <summary>
/// xUnit builds one SiteFixture for all classes in this collection and runs them one after another,
/// not in parallel.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

// A browser for the tests: keeps cookies, follows redirects, posts forms back with their
// __VIEWSTATE, __EVENTVALIDATION and every field's current value.
public class Browser
{
	readonly SiteFixture site;
	/// <summary>
	/// Each Browser has its own container, so two Browsers act as two separate logged-in users.
	/// </summary>
	internal readonly CookieContainer cookies = new CookieContainer();
	/// <summary>
	/// These hold the last response; Post reads Html for the form and Url to resolve the form
	/// action.
	/// </summary>
	public string Html = "", Url = "";

	public Browser(SiteFixture site) { this.site = site; }

	/// <summary>
	/// Null bytes make Send issue a GET.
	/// </summary>
	public string Get(string path) => Send(path, (byte[])null, null);

	// Postback fields as name, value pairs.
	public static Dictionary<string, string> F(params string[] kv)
	{
		var d = new Dictionary<string, string>();
		// Pairs are read two at a time; a repeated key keeps its last value. For example,
		// F("a","1","a","2") gives a=2.
		for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
		return d;
	}

	// Posts the form of the current page (after Get) with the given fields changed; a button is named as a field.
	public string Post(IDictionary<string, string> fields, string eventTarget = null)
	{
		// Fields drops buttons, so the clicked button must be passed in fields, as in F("Button4",
		// ...).
		var form = Fields(Html);
		foreach (var kv in fields) form[kv.Key] = kv.Value;
		// This imitates __doPostBack for link buttons, which post no field of their own.
		if (eventTarget != null) { form["__EVENTTARGET"] = eventTarget; form["__EVENTARGUMENT"] = ""; }
		var body = new StringBuilder();
		foreach (var kv in form)
			body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value ?? ""));
		// This uses the first form's action. With no action, the form posts back to the current
		// URL.
		var m = Regex.Match(Html, @"<form[^>]*action=""([^""]*)""", RegexOptions.IgnoreCase);
		string action = m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : Url;
		// The action resolves against the current page, and only path and query are kept for Send.
		// For example, action "Index.aspx?x=1" on /zhidao/List.aspx gives /zhidao/Index.aspx?x=1.
		return Send(new Uri(new Uri(Url), action).PathAndQuery, body.ToString(), "application/x-www-form-urlencoded");
	}

	public string Send(string path, string body, string contentType) => Send(path, body == null ? null : Encoding.UTF8.GetBytes(body), contentType);

	public string Send(string path, byte[] bytes, string contentType)
	{
		// Absolute URLs are used as given; paths are appended to BaseUrl.
		var req = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : site.BaseUrl + path);
		req.CookieContainer = cookies;
		req.Timeout = 120000;
		if (bytes != null)
		{
			req.Method = "POST"; req.ContentType = contentType;
			using (var s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
		}
		HttpWebResponse res;
		try { res = (HttpWebResponse)req.GetResponse(); }
		catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
		using (res)
		using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
		{
			// ResponseUri is the address after redirects, which tests check through Url.
			Url = res.ResponseUri.ToString(); Html = r.ReadToEnd();
			// For 5xx, Html and Url are updated first, then the page is thrown in the message with
			// no Response attached.
			if ((int)res.StatusCode >= 500) throw new WebException(Url + " " + (int)res.StatusCode + "\n" + Html, null, WebExceptionStatus.ProtocolError, null);
			return Html;
		}
	}

	/// <summary>
	/// This mimics browser form serialization across the whole page. It skips nameless, button and
	/// file inputs and unchecked checkboxes and radios, and an unchecked-value checkbox posts "on".
	/// </summary>
	internal static Dictionary<string, string> Fields(string html)
	{
		var d = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
		{
			string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
			if (name == null || type == "submit" || type == "image" || type == "button" || type == "file") continue;
			if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
			d[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
		}
		foreach (Match m in Regex.Matches(html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			if (Attr(m.Groups[1].Value, "name") != null) d[Attr(m.Groups[1].Value, "name")] = HttpUtility.HtmlDecode(m.Groups[2].Value);
		foreach (Match m in Regex.Matches(html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
		{
			string name = Attr(m.Groups[1].Value, "name");
			if (name == null) continue;
			var opts = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase);
			foreach (Match o in opts)
				if (!d.ContainsKey(name) || Regex.IsMatch(o.Value, @"\bselected\b", RegexOptions.IgnoreCase)) d[name] = Attr(o.Value, "value") ?? "";
		}
		return d;
	}

	static string Attr(string tag, string name)
	{
		// Only quoted values match; an unquoted attribute yields null, and matched values are
		// HTML-decoded.
		var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
		return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : null;
	}
}
