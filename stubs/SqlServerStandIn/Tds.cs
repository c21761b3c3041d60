// SqlServerStandIn: a stand-in for Microsoft SQL Server written for this project; it is not SQL Server.
// Tds speaks TDS 7.4 to System.Data.SqlClient, one thread per connection: PRELOGIN (no encryption),
// LOGIN7, SQL batches, RPC (sp_executesql and stored procedures), transaction-manager requests,
// attention; answers with COLMETADATA/ROW/DONE, RETURNSTATUS/RETURNVALUE and ERROR tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
	public class RpcParam
	{
		public string Name;
		public bool Output;
		public object Value;
	}

	public class Session
	{
		static readonly Dictionary<int, Session> sessions = new Dictionary<int, Session>();
		static int nextSpid = 51;
		static readonly Encoding Ansi = Encoding.GetEncoding(936);
		// Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width; code page 936
		static readonly byte[] CollationBytes = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

		public int Spid;
		public string Login = "", Host = "", App = "", Db = "", LoginDb = "";
		public int TxId, TranCount;
		readonly TcpClient client;
		readonly Stream stream;
		readonly MemoryStream output = new MemoryStream();
		int packetSize = 4096;
		bool inProc;

		public Session(TcpClient c)
		{
			client = c;
			if (c == null) return;
			stream = c.GetStream();
			lock (sessions) { Spid = nextSpid++; sessions[Spid] = this; }
		}

		public static List<Session> All()
		{
			lock (sessions) return sessions.Values.ToList();
		}

		public static Session Find(int spid)
		{
			lock (sessions) { Session s; return sessions.TryGetValue(spid, out s) ? s : null; }
		}

		public void Kill()
		{
			lock (sessions) sessions.Remove(Spid);
			client.Close();
		}

		public void Run()
		{
			try
			{
				byte type, status;
				byte[] data;
				while (Read(out type, out status, out data))
				{
					// A reset-connection packet here only restores the login database and rolls
					// back an open transaction; SQL Server resets the whole session, including SET
					// options and temporary objects.
					if ((status & 0x08) != 0) { Db = LoginDb; if (TxId != 0) EndTransaction(false); }
					switch (type)
					{
						case 0x12: PreLogin(); break;
						case 0x10: Login7(data); break;
						case 0x01: Batch(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data))); break;
						case 0x03: Rpc(data); break;
						case 0x0E: TransactionManager(data); break;
						case 0x06: Done(0xFD, 0x20, 0, 0); break;
					}
					Flush();
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			catch (SocketException) { }
			catch (Exception e)
			{
				Console.Error.WriteLine("connection " + Spid + " closed: " + e);
			}
			finally
			{
				try { if (TxId != 0) Database.Rollback(TxId); } catch (SqlError) { }
				lock (sessions) sessions.Remove(Spid);
				client.Close();
			}
		}

		bool Read(out byte type, out byte status, out byte[] data)
		{
			var ms = new MemoryStream();
			type = status = 0;
			data = null;
			while (true)
			{
				byte[] h = ReadExact(8);
				if (h == null) return false;
				type = h[0];
				status = h[1];
				byte[] body = ReadExact((h[2] << 8 | h[3]) - 8);
				if (body == null) return false;
				ms.Write(body, 0, body.Length);
				if ((status & 0x01) != 0) break;
			}
			data = ms.ToArray();
			return true;
		}

		byte[] ReadExact(int n)
		{
			var b = new byte[n];
			for (int got = 0; got < n;)
			{
				int r = stream.Read(b, got, n - got);
				if (r <= 0) return null;
				got += r;
			}
			return b;
		}

		void Flush()
		{
			byte[] data = output.ToArray();
			output.SetLength(0);
			int max = packetSize - 8, off = 0;
			byte id = 1;
			do
			{
				int n = Math.Min(max, data.Length - off);
				bool last = off + n >= data.Length;
				stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(Spid >> 8), (byte)Spid, id++, 0 }, 0, 8);
				stream.Write(data, off, n);
				off += n;
			} while (off < data.Length);
			stream.Flush();
		}

		void B(params byte[] b) { output.Write(b, 0, b.Length); }
		void U16(int v) { B((byte)v, (byte)(v >> 8)); }
		void I32(int v) { B(BitConverter.GetBytes(v)); }
		void I64(long v) { B(BitConverter.GetBytes(v)); }
		void BVarChar(string s) { B((byte)s.Length); B(Encoding.Unicode.GetBytes(s)); }
		void UsVarChar(string s) { U16(s.Length); B(Encoding.Unicode.GetBytes(s)); }

		static int SkipHeaders(byte[] d)
		{
			return d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;
		}

		void PreLogin()
		{
			// VERSION 12.0.2000, ENCRYPTION = not supported, INSTOPT, MARS off
			B(0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF);
			B(12, 0, 0x07, 0xD0, 0, 0, 2, 0, 0);
		}

		/// <summary>
		/// No password is read or checked and any login name is accepted, unlike SQL Server, which
		/// authenticates the login before it answers.
		/// </summary>
		void Login7(byte[] d)
		{
			Func<int, string> str = off => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, off), BitConverter.ToUInt16(d, off + 2) * 2);
			packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(d, 8)));
			Host = str(36);
			Login = str(40);
			App = str(48);
			Db = str(68);
			if (Db == "") Db = Database.Name;
			LoginDb = Db;
			EnvChange(1, Db, "master");
			B(0xE3);
			U16(3 + CollationBytes.Length);
			B(7, (byte)CollationBytes.Length);
			B(CollationBytes);
			B(0);
			EnvChange(2, "us_english", "");
			string prog = "Microsoft SQL Server";
			B(0xAD);
			U16(1 + 4 + 1 + prog.Length * 2 + 4);
			B(1, 0x74, 0, 0, 4);
			BVarChar(prog);
			B(12, 0, 0x07, 0xD0);
			EnvChange(4, packetSize.ToString(), "4096");
			Done(0xFD, 0, 0, 0);
		}

		void EnvChange(byte type, string v, string old)
		{
			B(0xE3);
			U16(3 + 2 * (v.Length + old.Length));
			B(type);
			BVarChar(v);
			BVarChar(old);
		}

		void EnvTransaction(byte type, long descriptor, bool isNew)
		{
			B(0xE3);
			U16(11);
			B(type);
			if (isNew) { B(8); I64(descriptor); B(0); }
			else { B(0); B(8); I64(descriptor); }
		}

		void Done(byte token, int status, int cmd, long count)
		{
			B(token);
			U16(status);
			U16(cmd);
			I64(count);
		}

		void Error(int number, string message)
		{
			string server = "SqlServerStandIn";
			B(0xAA);
			U16(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
			I32(number);
			// Every error goes out with state 1, severity 16 and a line number of 1, whatever the
			// error; SQL Server reports each error's own state, severity and batch line.
			B(1, 16);
			UsVarChar(message);
			BVarChar(server);
			BVarChar("");
			I32(1);
		}

		// A statement's result: rows, or the number of rows a write touched (cmd: the statement's first word).
		public void Result(ResultSet rs, string cmd)
		{
			if (client == null) return;
			byte token = (byte)(inProc ? 0xFF : 0xFD);
			if (rs.Names == null)
			{
				int code = cmd == "insert" ? 0xC3 : cmd == "delete" ? 0xC4 : cmd == "update" ? 0xC5 : 0;
				if (code != 0) Done(token, 0x11, code, Math.Max(0, rs.RecordsAffected));
				return;
			}
			B(0x81);
			U16(rs.Names.Length);
			for (int i = 0; i < rs.Names.Length; i++)
			{
				I32(0);
				// Every column is flagged nullable whatever its definition, where SQL Server sends
				// each column's real nullability.
				U16(0x0009);
				TypeInfo(rs.Types[i]);
				BVarChar(rs.Names[i]);
			}
			foreach (object[] row in rs.Rows)
			{
				B(0xD1);
				for (int i = 0; i < row.Length; i++) Value(rs.Types[i], row[i]);
			}
			Done(token, 0x11, 0xC1, rs.Rows.Count);
		}

		void TypeInfo(ColType t)
		{
			switch (t)
			{
				case ColType.Int: B(0x26, 4); break;
				case ColType.BigInt: B(0x26, 8); break;
				case ColType.SmallInt: B(0x26, 2); break;
				case ColType.Float: B(0x6D, 8); break;
				case ColType.Money: B(0x6E, 8); break;
				case ColType.DateTime: B(0x6F, 8); break;
				case ColType.NVarChar: B(0xE7); U16(8000); B(CollationBytes); break;
				default: B(0xE7); U16(0xFFFF); B(CollationBytes); break;
			}
		}

		void Value(ColType t, object v)
		{
			if (v == null)
			{
				if (t == ColType.NVarChar) U16(0xFFFF);
				else if (t == ColType.NVarCharMax) I64(-1);
				else B(0);
				return;
			}
			switch (t)
			{
				case ColType.Int: B(4); I32((int)(long)v); break;
				case ColType.BigInt: B(8); I64((long)v); break;
				case ColType.SmallInt: B(2); U16((int)(long)v); break;
				case ColType.Float: B(8); B(BitConverter.GetBytes((double)v)); break;
				case ColType.Money:
					long m = (long)Math.Round((double)v * 10000);
					B(8); I32((int)(m >> 32)); I32((int)m);
					break;
				case ColType.DateTime:
					DateTime d = (DateTime)v;
					B(8);
					I32((d.Date - new DateTime(1900, 1, 1)).Days);
					I32((int)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
					break;
				case ColType.NVarChar:
					U16(((string)v).Length * 2);
					B(Encoding.Unicode.GetBytes((string)v));
					break;
				default:
					byte[] s = Encoding.Unicode.GetBytes((string)v);
					I64(s.Length);
					if (s.Length > 0) { I32(s.Length); B(s); }
					I32(0);
					break;
			}
		}

		void Batch(string text)
		{
			inProc = false;
			try
			{
				Procedures.RunBatch(this, text, new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase));
				Done(0xFD, 0, 0, 0);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("error: " + e.Message + " in: " + text);
				Error(e is SqlError ? ((SqlError)e).Number : 50000, e.Message);
				Done(0xFD, 0x02, 0, 0);
			}
		}

		void Rpc(byte[] d)
		{
			int p = SkipHeaders(d);
			int nameLen = BitConverter.ToUInt16(d, p);
			p += 2;
			string name;
			// Of the well-known procedure ids only 10 gets its name; others such as sp_prepare or
			// sp_execute get a made-up name, where SQL Server runs the matching system procedure.
			if (nameLen == 0xFFFF) { name = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "sp_" + BitConverter.ToUInt16(d, p); p += 2; }
			else { name = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
			p += 2;
			var ps = new List<RpcParam>();
			while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF && d[p] != 0xFE)
			{
				var rp = new RpcParam();
				int n = d[p++];
				rp.Name = Encoding.Unicode.GetString(d, p, n * 2);
				p += n * 2;
				rp.Output = (d[p++] & 1) != 0;
				rp.Value = ReadValue(d, ref p);
				ps.Add(rp);
			}
			inProc = true;
			try
			{
				int status;
				Dictionary<string, Variable> vars = Procedures.RunRpc(this, name, ps, out status);
				B(0x79);
				I32(status);
				for (int i = 0; i < ps.Count; i++)
				{
					if (!ps[i].Output) continue;
					string pn = ps[i].Name.StartsWith("@") ? ps[i].Name : "@" + ps[i].Name;
					Variable v;
					object val = vars.TryGetValue(pn, out v) ? v.Value : null;
					// An output parameter comes back typed by the value it holds (bigint, float or
					// nvarchar), not by its declared type as SQL Server returns it.
					ColType t = val is long ? ColType.BigInt : val is double ? ColType.Float : ColType.NVarChar;
					if (val != null && t == ColType.NVarChar) val = val.ToString();
					if (val is string && ((string)val).Length > 4000) t = ColType.NVarCharMax;
					B(0xAC);
					U16(i);
					BVarChar(pn);
					B(1);
					I32(0);
					U16(0x0009);
					TypeInfo(t);
					Value(t, val);
				}
				Done(0xFE, 0x10, 0, 0);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("error: " + e.Message + " in: " + name);
				Error(e is SqlError ? ((SqlError)e).Number : 50000, e.Message);
				Done(0xFE, 0x02, 0, 0);
			}
			inProc = false;
		}

		// a typed value of an RPC parameter: numbers as long/double, text and dates as string
		static object ReadValue(byte[] d, ref int p)
		{
			byte t = d[p++];
			int len;
			switch (t)
			{
				case 0x1F: return null;
				case 0x30: return (long)d[p++];
				case 0x32: return (long)d[p++];
				case 0x34: p += 2; return (long)BitConverter.ToInt16(d, p - 2);
				case 0x38: p += 4; return (long)BitConverter.ToInt32(d, p - 4);
				case 0x7F: p += 8; return BitConverter.ToInt64(d, p - 8);
				case 0x3B: p += 4; return (double)BitConverter.ToSingle(d, p - 4);
				case 0x3E: p += 8; return BitConverter.ToDouble(d, p - 8);
				case 0x3C: p += 8; return Money(d, p - 8, 8);
				case 0x7A: p += 4; return Money(d, p - 4, 4);
				case 0x3D: p += 8; return Date(d, p - 8, 8);
				case 0x3A: p += 4; return Date(d, p - 4, 4);
				case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
					p++;
					len = d[p++];
					p += len;
					if (len == 0) return null;
					if (t == 0x26 || t == 0x68) return len == 1 ? d[p - 1] : len == 2 ? BitConverter.ToInt16(d, p - 2) : len == 4 ? BitConverter.ToInt32(d, p - 4) : BitConverter.ToInt64(d, p - 8);
					if (t == 0x6D) return len == 4 ? BitConverter.ToSingle(d, p - 4) : BitConverter.ToDouble(d, p - 8);
					if (t == 0x6E) return Money(d, p - len, len);
					if (t == 0x6F) return Date(d, p - len, len);
					return new Guid(d.Skip(p - len).Take(16).ToArray()).ToString();
				case 0x6A: case 0x6C:
					p += 3;
					int scale = d[p - 1];
					len = d[p++];
					p += len;
					if (len == 0) return null;
					decimal v = 0;
					for (int i = len - 1; i >= 1; i--) v = v * 256 + d[p - len + i];
					for (int i = 0; i < scale; i++) v /= 10;
					return (double)(d[p - len] == 1 ? v : -v);
				case 0x28: case 0x29: case 0x2A: case 0x2B:
					int sc = t == 0x28 ? 0 : d[p++];
					len = d[p++];
					p += len;
					if (len == 0) return null;
					int at = p - len;
					long ticks = 0;
					int tl = t == 0x28 ? 0 : t == 0x2B ? len - 5 : t == 0x2A ? len - 3 : len;
					for (int i = tl - 1; i >= 0; i--) ticks = ticks * 256 + d[at + i];
					for (int i = sc; i < 7; i++) ticks *= 10;
					int days = t == 0x29 ? 0 : d[at + tl] | d[at + tl + 1] << 8 | d[at + tl + 2] << 16;
					return SqlRewriter.FormatDate(new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks));
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
					int max = BitConverter.ToUInt16(d, p);
					p += 2;
					if (t != 0xA5 && t != 0xAD) p += 5;
					byte[] bytes;
					if (max == 0xFFFF)
					{
						long total = BitConverter.ToInt64(d, p);
						p += 8;
						if (total == -1) return null;
						var ms = new MemoryStream();
						for (int chunk; (chunk = BitConverter.ToInt32(d, p)) != 0; p += chunk) { p += 4; ms.Write(d, p, chunk); }
						p += 4;
						bytes = ms.ToArray();
					}
					else
					{
						len = BitConverter.ToUInt16(d, p);
						p += 2;
						if (len == 0xFFFF) return null;
						bytes = d.Skip(p).Take(len).ToArray();
						p += len;
					}
					return t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(bytes) : t == 0xA7 || t == 0xAF ? Ansi.GetString(bytes) : (object)BitConverter.ToString(bytes);
				case 0x23: case 0x63:
					p += 4 + 5;
					len = BitConverter.ToInt32(d, p);
					p += 4;
					if (len == -1) return null;
					p += len;
					return t == 0x63 ? Encoding.Unicode.GetString(d, p - len, len) : Ansi.GetString(d, p - len, len);
				default:
					// Types not listed here, such as xml or table-valued parameters, are refused,
					// though SQL Server accepts them.
					throw new SqlError(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x" + t.ToString("X2") + " is not supported.");
			}
		}

		static double Money(byte[] d, int p, int len)
		{
			long v = len == 4 ? BitConverter.ToInt32(d, p) : ((long)BitConverter.ToInt32(d, p) << 32) | BitConverter.ToUInt32(d, p + 4);
			return v / 10000.0;
		}

		static string Date(byte[] d, int p, int len)
		{
			DateTime day = new DateTime(1900, 1, 1);
			if (len == 4) return SqlRewriter.FormatDate(day.AddDays(BitConverter.ToUInt16(d, p)).AddMinutes(BitConverter.ToUInt16(d, p + 2)));
			return SqlRewriter.FormatDate(day.AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0)));
		}

		void TransactionManager(byte[] d)
		{
			int p = SkipHeaders(d);
			int request = BitConverter.ToUInt16(d, p);
			try
			{
				// Only begin (5), commit (7) and rollback (8) requests act, and a begin's
				// isolation level is ignored; other requests, such as save or promote, just get
				// DONE, where SQL Server carries them out.
				if (request == 5)
				{
					if (TxId == 0) TxId = Database.NewTx();
					TranCount = 1;
					EnvTransaction(8, TxId, true);
				}
				else if (request == 7 || request == 8)
				{
					if (TxId == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
					int tx = TxId;
					EndTransaction(request == 7);
					EnvTransaction((byte)(request == 7 ? 9 : 10), tx, false);
				}
				Done(0xFD, 0, 0, 0);
			}
			catch (SqlError e)
			{
				Error(e.Number, e.Message);
				Done(0xFD, 0x02, 0, 0);
			}
		}

		public void EndTransaction(bool commit)
		{
			if (commit) Database.Commit(TxId); else Database.Rollback(TxId);
			TxId = TranCount = 0;
		}
	}
}
