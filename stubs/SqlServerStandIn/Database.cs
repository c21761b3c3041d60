// SqlServerStandIn: a stand-in for Microsoft SQL Server written for this project; it is not SQL Server.
// Database keeps the data in one SQLite file through Mono.Data.Sqlite. All sessions share one SQLite
// connection, one statement at a time; a transaction takes no lock: its writes apply at once and are
// logged (by temporary triggers) as the statements that undo them, which ROLLBACK runs backwards.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public enum ColType { Int, BigInt, SmallInt, Float, Money, DateTime, NVarChar, NVarCharMax }

	public class ResultSet
	{
		public string[] Names;
		public ColType[] Types;
		public List<object[]> Rows = new List<object[]>();
		public int RecordsAffected = -1;
	}

	public static class Database
	{
		public static readonly object Lock = new object();
		public static string Name, FilePath;
		public static int CurrentTx;
		public static readonly HashSet<string> DateColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static SqliteConnection conn;
		static int lastTx;
		static bool filling;

		public static void Open(string path)
		{
			FilePath = Path.GetFullPath(path);
			Name = Path.GetFileNameWithoutExtension(path);
			foreach (Type f in typeof(Functions).GetNestedTypes()) SqliteFunction.RegisterFunction(f);
			conn = new SqliteConnection("Data Source=" + FilePath);
			conn.Open();
			Exec("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL;" +
				"CREATE TABLE IF NOT EXISTS __procedures(name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT);" +
				"CREATE TABLE IF NOT EXISTS __datecolumns(name TEXT PRIMARY KEY COLLATE NOCASE);" +
				"CREATE TEMP TABLE IF NOT EXISTS __undo(id INTEGER PRIMARY KEY AUTOINCREMENT, tx INTEGER, sql TEXT);" +
				"CREATE TEMP TABLE IF NOT EXISTS sysprocesses(spid t_smallint, dbid t_smallint, loginame t_nvarchar, hostname t_nvarchar, program_name t_nvarchar);" +
				"CREATE TEMP TABLE IF NOT EXISTS sysdatabases(dbid t_smallint, name t_nvarchar COLLATE TSQL)");
			foreach (object[] row in Query("SELECT name FROM __datecolumns", null).Rows) DateColumns.Add((string)row[0]);
			foreach (object[] row in Query("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\'", null).Rows)
				UndoTriggers((string)row[0]);
		}

		static void Exec(string sql)
		{
			using (var cmd = new SqliteCommand(sql, conn)) cmd.ExecuteNonQuery();
		}

		public static int NewTx()
		{
			lock (Lock) return ++lastTx;
		}

		// Runs one SQLite statement with its @parameters; a query gives rows, anything else a row count.
		public static ResultSet Query(string sql, Dictionary<string, object> parameters, int tx = 0, bool raw = false)
		{
			lock (Lock)
			{
				if (!filling && (sql.IndexOf("sysprocesses", StringComparison.OrdinalIgnoreCase) >= 0 || sql.IndexOf("sysdatabases", StringComparison.OrdinalIgnoreCase) >= 0))
				{
					filling = true;
					try { FillSystemTables(); } finally { filling = false; }
				}
				CurrentTx = tx;
				try
				{
					using (var cmd = new SqliteCommand(sql, conn))
					{
						if (parameters != null)
							foreach (var p in parameters) cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
						using (SqliteDataReader r = cmd.ExecuteReader())
						{
							var rs = new ResultSet();
							if (r.FieldCount == 0) { rs.RecordsAffected = r.RecordsAffected; return rs; }
							rs.Names = new string[r.FieldCount];
							string[] decl = new string[r.FieldCount];
							for (int i = 0; i < r.FieldCount; i++)
							{
								string name = r.GetName(i);
								rs.Names[i] = System.Text.RegularExpressions.Regex.IsMatch(name, @"^[\w#$@]+$") ? name : "";
								decl[i] = (r.GetDataTypeName(i) ?? "").ToLowerInvariant();
							}
							while (r.Read())
							{
								var row = new object[r.FieldCount];
								for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
								rs.Rows.Add(row);
							}
							rs.Types = new ColType[rs.Names.Length];
							if (!raw) for (int i = 0; i < rs.Types.Length; i++) rs.Types[i] = Type(decl[i], rs.Rows, i);
							return rs;
						}
					}
				}
				catch (SqliteException e)
				{
					// Every SQLite error comes out as number 50000 with SQLite's message, whereas
					// SQL Server raises its own error numbers and texts.
					throw new SqlError(50000, e.Message.Replace(Environment.NewLine, " "));
				}
				finally
				{
					CurrentTx = 0;
				}
			}
		}

		// The SQL Server type of a column from its declared T-SQL type, or for expressions from its values;
		// the values are converted to it in place.
		static ColType Type(string decl, List<object[]> rows, int i)
		{
			if (decl.StartsWith("t_")) decl = decl.Substring(2);
			ColType type;
			var values = rows.Select(r => r[i]).Where(v => v != null).ToList();
			if (decl == "bigint") type = ColType.BigInt;
			else if (decl == "smallint") type = ColType.SmallInt;
			else if (decl.Contains("int") || decl == "bit") type = ColType.Int;
			else if (decl.Contains("money") || decl.StartsWith("decimal") || decl.StartsWith("numeric")) type = ColType.Money;
			else if (decl == "float" || decl == "real" || decl == "double") type = ColType.Float;
			else if (decl.Contains("date") || decl.Contains("time")) type = ColType.DateTime;
			else if (decl.Contains("char") || decl.Contains("text")) type = ColType.NVarChar;
			else if (values.Count > 0 && values.All(v => v is long)) type = ColType.Int;
			else if (values.Count > 0 && values.All(v => v is long || v is double)) type = ColType.Float;
			else if (values.Count > 0 && values.All(v => v is string && System.Text.RegularExpressions.Regex.IsMatch((string)v, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$"))) type = ColType.DateTime;
			else type = ColType.NVarChar;
			if (type == ColType.Int && values.Any(v => v is long && ((long)v > int.MaxValue || (long)v < int.MinValue))) type = ColType.BigInt;
			foreach (object[] row in rows)
			{
				object v = row[i];
				if (v == null) continue;
				switch (type)
				{
					case ColType.Int:
					case ColType.BigInt:
					case ColType.SmallInt:
						double d;
						row[i] = v is long ? (long)v : v is double ? (long)(double)v : double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (long)d : 0L;
						break;
					case ColType.Float:
					// Money and decimal values are held as double here, whereas SQL Server keeps
					// them as exact fixed-point numbers, so sums can show binary rounding.
					case ColType.Money:
						row[i] = v is string ? (double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0) : Convert.ToDouble(v);
						break;
					case ColType.DateTime:
						row[i] = SqlRewriter.ParseDate(v);
						break;
					default:
						string s = v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : v is byte[] ? BitConverter.ToString((byte[])v) : v.ToString();
						row[i] = s;
						if (s.Length > 4000) type = ColType.NVarCharMax;
						break;
				}
			}
			return type;
		}

		static void FillSystemTables()
		{
			// These system tables get only the few columns created in Open and are refilled from
			// Session.All before each query that names them, whereas SQL Server's sysprocesses has
			// many more columns.
			Exec("DELETE FROM sysprocesses; DELETE FROM sysdatabases; INSERT INTO sysdatabases VALUES(1,'master'),(2,'tempdb'),(3,'model'),(4,'msdb')");
			Query("INSERT INTO sysdatabases VALUES(5, @name)", new Dictionary<string, object> { { "@name", Name } });
			foreach (Session s in Session.All())
				Query("INSERT INTO sysprocesses VALUES(@spid, (SELECT dbid FROM sysdatabases WHERE name=@db), @login, @host, @app)", new Dictionary<string, object>
					{ { "@spid", s.Spid }, { "@db", s.Db }, { "@login", s.Login }, { "@host", s.Host }, { "@app", s.App } });
		}

		// Triggers of a table made by CREATE TABLE: '' in a number column becomes 0, in a date column
		// 1900-01-01, and dates are kept as 'yyyy-MM-dd HH:mm:ss', as SQL Server converts them.
		public static void CreateTable(string sql, string table, List<string> dateColumns, List<string> numberColumns)
		{
			Query(sql, null);
			foreach (string c in dateColumns)
				Query("INSERT OR IGNORE INTO __datecolumns VALUES(@c)", new Dictionary<string, object> { { "@c", c } });
			DateColumns.UnionWith(dateColumns);
			var sets = numberColumns.Select(c => c + "=CASE WHEN " + c + "='' THEN 0 ELSE " + c + " END")
				.Concat(dateColumns.Select(c => c + "=CASE WHEN " + c + "='' THEN '1900-01-01 00:00:00' WHEN typeof(" + c + ")='text' THEN coalesce(datetime(" + c + ")," + c + ") ELSE " + c + " END")).ToList();
			if (sets.Count > 0)
				foreach (string ev in new[] { "INSERT", "UPDATE" })
					Query("CREATE TRIGGER \"" + table.Trim('"') + "__" + ev + "\" AFTER " + ev + " ON " + table + " BEGIN UPDATE " + table + " SET " +
						string.Join(", ", sets) + " WHERE rowid=new.rowid; END", null);
			UndoTriggers(table);
		}

		// Temporary triggers that log, for a write inside a transaction, the statement that undoes it.
		static void UndoTriggers(string table)
		{
			string t = table.Trim('"'), q = "\"" + t + "\"";
			var cols = Query("SELECT name FROM pragma_table_info('" + t.Replace("'", "''") + "')", null).Rows.Select(r => "\"" + r[0] + "\"").ToList();
			string ins = "'INSERT INTO " + q + "(rowid," + string.Join(",", cols) + ") VALUES('||old.rowid||" + string.Concat(cols.Select(c => "','||quote(old." + c + ")||")) + "')'";
			string upd = "'UPDATE " + q + " SET " + string.Join(",", cols.Select(c => c + "='||quote(old." + c + ")||'")) + " WHERE rowid='||old.rowid";
			Exec("DROP TRIGGER IF EXISTS temp.\"" + t + "__ui\"; DROP TRIGGER IF EXISTS temp.\"" + t + "__uu\"; DROP TRIGGER IF EXISTS temp.\"" + t + "__ud\";" +
				"CREATE TEMP TRIGGER \"" + t + "__ui\" AFTER INSERT ON main." + q + " WHEN tx_id()>0 BEGIN INSERT INTO __undo(tx,sql) VALUES(tx_id(),'DELETE FROM " + q + " WHERE rowid='||new.rowid); END;" +
				"CREATE TEMP TRIGGER \"" + t + "__uu\" AFTER UPDATE ON main." + q + " WHEN tx_id()>0 BEGIN INSERT INTO __undo(tx,sql) VALUES(tx_id()," + upd + "); END;" +
				"CREATE TEMP TRIGGER \"" + t + "__ud\" AFTER DELETE ON main." + q + " WHEN tx_id()>0 BEGIN INSERT INTO __undo(tx,sql) VALUES(tx_id()," + ins + "); END;");
		}

		public static void Commit(int tx)
		{
			Query("DELETE FROM __undo WHERE tx=@tx", new Dictionary<string, object> { { "@tx", tx } });
		}

		public static void Rollback(int tx)
		{
			lock (Lock)
			{
				var undo = new Dictionary<string, object> { { "@tx", tx } };
				foreach (object[] row in Query("SELECT sql FROM __undo WHERE tx=@tx ORDER BY id DESC", undo).Rows) Query((string)row[0], null);
				Query("DELETE FROM __undo WHERE tx=@tx", undo);
			}
		}

		public static void Backup(string file)
		{
			lock (Lock)
			{
				// An existing backup file is replaced here, whereas SQL Server's BACKUP TO DISK by
				// default (NOINIT) appends a new backup set to it.
				if (File.Exists(file)) File.Delete(file);
				Query("VACUUM INTO @file", new Dictionary<string, object> { { "@file", file } });
			}
		}

		public static void Restore(string file)
		{
			lock (Lock)
			{
				if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'.");
				if (Session.All().Any(s => s.Db.Equals(Name, StringComparison.OrdinalIgnoreCase))) throw new SqlError(3101, "Exclusive access could not be obtained because the database is in use.");
				conn.Close();
				SqliteConnection.ClearAllPools();
				foreach (string ext in new[] { "-wal", "-shm" }) if (File.Exists(FilePath + ext)) File.Delete(FilePath + ext);
				File.Copy(file, FilePath, true);
				DateColumns.Clear();
				Open(FilePath);
			}
		}

		public static string ProcedureText(string name)
		{
			var rs = Query("SELECT body FROM __procedures WHERE name=@n", new Dictionary<string, object> { { "@n", name } });
			return rs.Rows.Count == 0 ? null : (string)rs.Rows[0][0];
		}

		public static void StoreProcedure(string name, string body)
		{
			Query("INSERT OR REPLACE INTO __procedures VALUES(@n,@b)", new Dictionary<string, object> { { "@n", name }, { "@b", body } });
		}

		public static void DropProcedure(string name)
		{
			Query("DELETE FROM __procedures WHERE name=@n", new Dictionary<string, object> { { "@n", name } });
		}
	}

	// T-SQL functions that SQLite lacks, and the collation that compares text as SQL Server does here.
	public static class Functions
	{
		[SqliteFunction(Name = SqlRewriter.Collation, FuncType = FunctionType.Collation)]
		public class TsqlCollation : SqliteFunction
		{
			public override int Compare(string a, string b)
			{
				return string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
			}
		}

		[SqliteFunction(Name = "tx_id", Arguments = 0, FuncType = FunctionType.Scalar)]
		public class TxId : SqliteFunction
		{
			public override object Invoke(object[] a) { return (long)Database.CurrentTx; }
		}

		[SqliteFunction(Name = "datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
		public class DateDiff : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				DateTime? x = SqlRewriter.ParseDate(a[1]), y = SqlRewriter.ParseDate(a[2]);
				if (x == null || y == null) return null;
				DateTime p = x.Value, q = y.Value;
				switch (Part(a[0]))
				{
					case "year": return (long)(q.Year - p.Year);
					case "quarter": return (long)((q.Year - p.Year) * 4 + (q.Month - 1) / 3 - (p.Month - 1) / 3);
					case "month": return (long)((q.Year - p.Year) * 12 + q.Month - p.Month);
					case "week": return (long)((q.Date.AddDays(-(int)q.DayOfWeek) - p.Date.AddDays(-(int)p.DayOfWeek)).Days / 7);
					case "hour": return (long)Math.Round((Trunc(q, TimeSpan.TicksPerHour) - Trunc(p, TimeSpan.TicksPerHour)).TotalHours);
					case "minute": return (long)Math.Round((Trunc(q, TimeSpan.TicksPerMinute) - Trunc(p, TimeSpan.TicksPerMinute)).TotalMinutes);
					case "second": return (long)Math.Round((Trunc(q, TimeSpan.TicksPerSecond) - Trunc(p, TimeSpan.TicksPerSecond)).TotalSeconds);
					case "millisecond": return (long)(q - p).TotalMilliseconds;
					default: return (long)(q.Date - p.Date).Days;
				}
			}
		}

		[SqliteFunction(Name = "dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
		public class DateAdd : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				DateTime? x = SqlRewriter.ParseDate(a[2]);
				if (x == null || a[1] == null || a[1] is DBNull) return null;
				int n = (int)Convert.ToDouble(a[1], CultureInfo.InvariantCulture);
				DateTime d = x.Value;
				switch (Part(a[0]))
				{
					case "year": d = d.AddYears(n); break;
					case "quarter": d = d.AddMonths(3 * n); break;
					case "month": d = d.AddMonths(n); break;
					case "week": d = d.AddDays(7 * n); break;
					case "hour": d = d.AddHours(n); break;
					case "minute": d = d.AddMinutes(n); break;
					case "second": d = d.AddSeconds(n); break;
					case "millisecond": d = d.AddMilliseconds(n); break;
					default: d = d.AddDays(n); break;
				}
				return SqlRewriter.FormatDate(d);
			}
		}

		[SqliteFunction(Name = "datepart", Arguments = 2, FuncType = FunctionType.Scalar)]
		public class DatePart : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				DateTime? x = SqlRewriter.ParseDate(a[1]);
				if (x == null) return null;
				DateTime d = x.Value;
				switch (Part(a[0]))
				{
					case "year": return (long)d.Year;
					case "quarter": return (long)((d.Month - 1) / 3 + 1);
					case "month": return (long)d.Month;
					case "dayofyear": return (long)d.DayOfYear;
					case "weekday": return (long)d.DayOfWeek + 1;
					case "week": return (long)((d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1);
					case "hour": return (long)d.Hour;
					case "minute": return (long)d.Minute;
					case "second": return (long)d.Second;
					case "millisecond": return (long)d.Millisecond;
					default: return (long)d.Day;
				}
			}
		}

		[SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
		public class Year : SqliteFunction
		{
			public override object Invoke(object[] a) { DateTime? d = SqlRewriter.ParseDate(a[0]); return d == null ? null : (object)(long)d.Value.Year; }
		}

		[SqliteFunction(Name = "month", Arguments = 1, FuncType = FunctionType.Scalar)]
		public class Month : SqliteFunction
		{
			public override object Invoke(object[] a) { DateTime? d = SqlRewriter.ParseDate(a[0]); return d == null ? null : (object)(long)d.Value.Month; }
		}

		[SqliteFunction(Name = "day", Arguments = 1, FuncType = FunctionType.Scalar)]
		public class Day : SqliteFunction
		{
			public override object Invoke(object[] a) { DateTime? d = SqlRewriter.ParseDate(a[0]); return d == null ? null : (object)(long)d.Value.Day; }
		}

		// the site's user function dbo.getLastDateByMonth: the last day of the month of its argument
		[SqliteFunction(Name = "getlastdatebymonth", Arguments = 1, FuncType = FunctionType.Scalar)]
		public class LastDateByMonth : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				DateTime? d = SqlRewriter.ParseDate(a[0]);
				if (d == null) return null;
				DateTime last = new DateTime(d.Value.Year, d.Value.Month, 1).AddMonths(1).AddDays(-1);
				return last.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
		}

		// STR(n[, length]): the number rounded, right-aligned in length (10) characters
		[SqliteFunction(Name = "str", Arguments = -1, FuncType = FunctionType.Scalar)]
		public class Str : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				if (a[0] == null || a[0] is DBNull) return null;
				int len = a.Length > 1 ? Convert.ToInt32(a[1]) : 10;
				string s = Math.Round(Convert.ToDouble(a[0], CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
				// A third STR argument (decimal places) is ignored, so the number is always
				// rounded to a whole number, whereas SQL Server can keep decimals.
				return s.Length > len ? new string('*', len) : s.PadLeft(len);
			}
		}

		// CONVERT(type, value[, style]), the type passed as text: dates in styles 101-112, 120, 23, 108;
		// text types cut to their length.
		[SqliteFunction(Name = "tsql_convert", Arguments = -1, FuncType = FunctionType.Scalar)]
		public class TsqlConvert : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				string type = (string)a[0];
				object v = a[1];
				if (v == null || v is DBNull) return null;
				int style = a.Length > 2 && !(a[2] is DBNull) ? Convert.ToInt32(a[2]) : 0;
				if (type.Contains("char") || type.Contains("text"))
				{
					string s;
					DateTime? d = v is string ? SqlRewriter.ParseDate(v) : null;
					if (d != null && style != 0 && SqlRewriter.NormalizeDate((string)v, false) != null)
					{
						string f;
						switch (style)
						{
							case 101: f = "MM/dd/yyyy"; break;
							case 102: f = "yyyy.MM.dd"; break;
							case 110: f = "MM-dd-yyyy"; break;
							case 111: f = "yyyy/MM/dd"; break;
							case 112: f = "yyyyMMdd"; break;
							case 108: f = "HH:mm:ss"; break;
							case 23: f = "yyyy-MM-dd"; break;
							case 121: f = "yyyy-MM-dd HH:mm:ss.fff"; break;
							// Any other non-zero style, such as 103 (dd/mm/yyyy in SQL Server),
							// gives the style 120 form here.
							default: f = "yyyy-MM-dd HH:mm:ss"; break;
						}
						s = d.Value.ToString(f, CultureInfo.InvariantCulture);
					}
					else s = v is double ? ((double)v).ToString(CultureInfo.InvariantCulture) : v.ToString();
					int open = type.IndexOf('('), len = 30;
					if (open > 0 && !type.Contains("max")) len = int.Parse(type.Substring(open + 1, type.IndexOf(')') - open - 1));
					return s.Length > len ? s.Substring(0, len) : s;
				}
				if (type.Contains("date") || type.Contains("time"))
				{
					DateTime? d = SqlRewriter.ParseDate(v);
					return d == null ? null : SqlRewriter.FormatDate(d.Value);
				}
				double n;
				// Text that is not a number gives null here, whereas SQL Server's CONVERT raises a
				// conversion error.
				if (!double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return null;
				if (type.Contains("int") || type == "bit") return (long)n;
				// Decimal, numeric and money types give the parsed double without rounding it to
				// the type's scale, as SQL Server would.
				return n;
			}
		}

		static DateTime Trunc(DateTime d, long unit) { return new DateTime(d.Ticks - d.Ticks % unit); }

		static string Part(object p)
		{
			switch (p.ToString().ToLowerInvariant())
			{
				case "yy": case "yyyy": case "year": return "year";
				case "qq": case "q": case "quarter": return "quarter";
				case "mm": case "m": case "month": return "month";
				case "dy": case "y": case "dayofyear": return "dayofyear";
				case "wk": case "ww": case "week": return "week";
				case "dw": case "w": case "weekday": return "weekday";
				case "hh": case "hour": return "hour";
				case "mi": case "n": case "minute": return "minute";
				case "ss": case "s": case "second": return "second";
				case "ms": case "millisecond": return "millisecond";
				// An unknown datepart counts as day here, whereas SQL Server rejects it with an
				// error.
				default: return "day";
			}
		}
	}
}
