/*
 * Runs a separate database server process under mono on a free loopback port, with a fresh
 * database file built from HRb2b.sql. Through IClassFixture, one server serves every test in
 * SqlStandInTests, and Dispose kills it and deletes its folder. The tests call SqlDataHelper as
 * the site does: dialect features of a query, transactions watched from a second connection, and
 * errors that must reach the caller.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using JalneMex.Data;
using Xunit;

// The SQL Server stand-in (stubs/SqlServerStandIn) on a fresh database made from HRb2b.sql, started on a free port.
public class SqlStandInServer : IDisposable
{
	readonly Process proc;
	/// <summary>
	/// A new folder per fixture keeps each run's database file apart from other runs.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
	public readonly string ConnectionString;

	public SqlStandInServer()
	{
		// Three levels up from the build output is the repository root, from which the server
		// binary and the SQL script are found.
		string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
		Directory.CreateDirectory(dir);
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		// The port is taken from a listener bound to port 0 and released again so that the child
		// process can bind it.
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		proc = Process.Start(new ProcessStartInfo("mono", string.Join(" ", Path.Combine(root, "stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.exe"),
			"--port", port, "--db", Path.Combine(dir, "HRb2b.db"), "--init", Path.Combine(root, "006_PelviLin/src/Install/HRb2b.sql")))
			{ UseShellExecute = false, RedirectStandardOutput = true });
		string line;
		// Waits until the child prints a line containing "listening", or until its output ends;
		// the connection string is only usable after that.
		while ((line = proc.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
		ConnectionString = "server=127.0.0.1," + port + ";uid=sa;pwd=sa;database=HRb2b";
	}

	public SqlDataHelper Helper()
	{
		var h = new SqlDataHelper();
		h.ConnnectString = ConnectionString;
		return h;
	}

	public void Dispose()
	{
		// Failures are ignored so that cleanup of a process that has already exited, or of a
		// locked folder, does not hide the test results.
		try { proc.Kill(); proc.WaitForExit(5000); } catch { }
		try { Directory.Delete(dir, true); } catch { }
	}
}

// 003 SqlDataHelper and 001 UserManage against the stand-in, as the site calls them.
public class SqlStandInTests : IClassFixture<SqlStandInServer>
{
	readonly SqlStandInServer server;

	public SqlStandInTests(SqlStandInServer server)
	{
		this.server = server;
	}

	[Fact]
	public void QueryWithTopIsNullCultureDateAndTrailingBlank()
	{
		SqlDataHelper h = server.Helper();
		// The date is written as zh-CN text, and the server must parse it back into the same
		// DateTime.
		string now = new DateTime(2026, 12, 3, 9, 5, 7).ToString(new System.Globalization.CultureInfo("zh-CN"));
		h.ExecuteNonQuery("insert into HR_WareInfor(WareId,WareTitle,WareStyle,UpdateDate) values(101,'a','代理 ','" + now + "')");
		h.ExecuteNonQuery("insert into HR_WareInfor(WareId,WareTitle,WareStyle,UpdateDate) values(102,null,'代理','" + now + "')");
		h.ExecuteNonQuery("insert into HR_WareInfor(WareId,WareTitle,WareStyle) values(103,'c','供应')");
		// The comparison ignores trailing blanks, so rows 101 and 102 both match '代理 '. Top 1 with
		// WareId descending keeps 102, whose null title becomes '无', and row 103 has the wrong
		// style.
		DataView dv = h.ExecuteDataView("select top 1 WareId,IsNull(WareTitle,'无') as t,UpdateDate from HR_WareInfor where WareStyle='代理 'and DateDiff(day,UpdateDate,'2026-12-3')=0 order by WareId desc", "HR_WareInfor");
		Assert.Equal(1, dv.Count);
		Assert.Equal(102, dv[0]["WareId"]);
		Assert.Equal("无", dv[0]["t"]);
		Assert.Equal(new DateTime(2026, 12, 3, 9, 5, 7), dv[0]["UpdateDate"]);
		// On this fresh database GetMaxNo is expected to return the highest WareId, 103, and not
		// the next free one.
		Assert.Equal(103, h.GetMaxNo("WareId", "HR_WareInfor"));
	}

	[Fact]
	public void TransactionRolledBackAndCommittedWhileAnotherConnectionReads()
	{
		SqlDataHelper h = server.Helper(), other = server.Helper();
		h.BeginTransaction();
		h.ExecuteNonQueryUseTrans("insert into HR_SysLogin_record(user_Name,login_ip) values('rolled','1')");
		// The second connection is expected to see a row from a transaction that is still open.
		Assert.Equal(1, other.ExecuteDataView("select * from HR_SysLogin_record where user_Name='rolled'", "r").Count);
		other.ExecuteNonQuery("insert into HR_SysLogin_record(user_Name,login_ip) values('outside','1')");
		h.RollBackTransaction();
		// Rollback removes 'rolled' but keeps 'outside', which the other connection wrote outside
		// the transaction.
		Assert.Equal(0, other.ExecuteDataView("select * from HR_SysLogin_record where user_Name='rolled'", "r").Count);
		Assert.Equal(1, other.ExecuteDataView("select * from HR_SysLogin_record where user_Name='outside'", "r").Count);

		h.BeginTransaction();
		h.ExecuteNonQueryUseTrans("insert into HR_SysLogin_record(user_Name,login_ip) values('kept','1')");
		h.ExecuteNonQueryUseTrans("update HR_SysLogin_record set login_ip='2' where user_Name='outside'");
		h.CommitTransaction();
		Assert.Equal(1, other.ExecuteDataView("select * from HR_SysLogin_record where user_Name='kept'", "r").Count);
		// After commit, both the insert and the update to a row written by another connection are
		// visible.
		Assert.Equal("2", other.ExecuteDataView("select login_ip from HR_SysLogin_record where user_Name='outside'", "r")[0][0]);
	}

	[Fact]
	public void FailingStatementReachesTheCaller()
	{
		SqlDataHelper h = server.Helper();
		Assert.ThrowsAny<Exception>(() => h.ExecuteDataView("select * from NoSuchTable", "t"));
		// An empty IN list is a syntax error, and it must reach the caller as SqlException.
		Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => h.ExecuteNonQuery("delete from HR_NewsClass where Id in ()"));
	}
}
