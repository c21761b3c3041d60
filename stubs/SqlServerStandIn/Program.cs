// SqlServerStandIn: a stand-in for Microsoft SQL Server written for this project; it is not SQL Server.
// It listens on 127.0.0.1 at --port, keeps its data in the SQLite file --db, and when that file does not
// exist yet runs the T-SQL script --init (batches separated by lines holding only GO).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 1433;
			string db = "HRb2b.db", init = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--db") db = args[i + 1];
				else if (args[i] == "--init") init = args[i + 1];
			}
			bool fresh = !File.Exists(db);
			Database.Open(db);
			if (fresh && init != null)
			{
				var session = new Session(null);
				string[] batches = Regex.Split(File.ReadAllText(init), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
				for (int i = 0; i < batches.Length; i++)
				{
					try
					{
						Procedures.RunBatch(session, batches[i], new System.Collections.Generic.Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase));
					}
					catch (SqlError e)
					{
						Console.Error.WriteLine("init: batch " + (i + 1) + ": " + e.Message);
					}
				}
			}
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SqlServerStandIn listening on 127.0.0.1:" + port + ", database " + Path.GetFullPath(db));
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				client.NoDelay = true;
				var s = new Session(client);
				new Thread(s.Run) { IsBackground = true }.Start();
			}
		}
	}
}
