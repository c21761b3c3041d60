// SqlServerStandIn: a stand-in for Microsoft SQL Server written for this project; it is not SQL Server.
// Procedures runs T-SQL batches and stored procedures from their text: statements one by one, DECLARE
// and SET of variables, SELECT @v=..., IF/ELSE and WHILE with BEGIN/END, EXEC of a built string or of a
// procedure, RETURN, BEGIN TRAN/COMMIT/ROLLBACK, and the server commands KILL, BACKUP and RESTORE.
// CREATE PROCEDURE keeps the procedure's text in the database; each call parses and runs it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
	public class Variable
	{
		public string Type;
		public object Value;
		public Variable(string type, object value) { Type = type; Value = value; }
	}

	class Statement
	{
		public string Kind;
		public List<Token> Tokens, Condition;
		public Statement Then, Else;
		public List<Statement> Body;
	}

	class ReturnSignal : Exception
	{
		public int Status;
		public ReturnSignal(int status) { Status = status; }
	}

	public static class Procedures
	{
		static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"select", "insert", "update", "delete", "set", "declare", "if", "else", "begin", "end", "exec", "execute", "return",
			"print", "while", "create", "drop", "truncate", "kill", "backup", "restore", "commit", "rollback", "alter", "use"
		};

		public static void RunBatch(Session s, string text, Dictionary<string, Variable> vars)
		{
			List<Token> t = SqlRewriter.Tokenize(text);
			if (t.Count > 2 && (t[0].Is("create") || t[0].Is("alter")) && (t[1].Is("proc") || t[1].Is("procedure")))
			{
				Database.StoreProcedure(ProcName(t, 2), text);
				return;
			}
			if (t.Count > 1 && (t[0].Is("create") || t[0].Is("alter")) && t[1].Is("function")) return;
			try
			{
				Run(s, Parse(t), vars);
			}
			catch (ReturnSignal) { }
		}

		// An RPC: sp_executesql or a stored procedure; gives back the variables (for OUTPUT parameters).
		public static Dictionary<string, Variable> RunRpc(Session s, string name, List<RpcParam> ps, out int status)
		{
			var vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
			status = 0;
			name = ProcName(SqlRewriter.Tokenize(name), 0);
			if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
			{
				if (ps.Count > 1 && ps[1].Value != null)
				{
					List<Token> decl = SqlRewriter.Tokenize((string)ps[1].Value);
					foreach (List<Token> d in Split(decl, 0, decl.Count))
						vars[d[0].Text] = new Variable(TypeName(d, 1), null);
				}
				foreach (RpcParam p in ps.Skip(2))
				{
					string n = p.Name.StartsWith("@") ? p.Name : "@" + p.Name;
					Variable v;
					if (!vars.TryGetValue(n, out v)) vars[n] = v = new Variable(null, null);
					v.Value = Coerce(v.Type, p.Value);
				}
				RunBatch(s, ps.Count > 0 ? (string)ps[0].Value : "", vars);
				return vars;
			}
			status = Call(s, name, ps.Select(p => new KeyValuePair<string, object>(p.Name, p.Value)).ToList(), vars);
			return vars;
		}

		static string ProcName(List<Token> t, int i)
		{
			while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2;
			return t[i].Text.Trim('"');
		}

		// Runs a stored procedure with its arguments (name or "" for by position, value).
		static int Call(Session s, string name, List<KeyValuePair<string, object>> args, Dictionary<string, Variable> vars)
		{
			string text = Database.ProcedureText(name);
			if (text == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
			List<Token> t = SqlRewriter.Tokenize(text);
			int i = 2;
			while (i + 1 < t.Count && t[i + 1].IsOp(".")) i += 2;
			int start = ++i, depth = 0;
			for (; i < t.Count && !(depth == 0 && t[i].Is("as")); i++)
			{
				if (t[i].IsOp("(")) depth++;
				if (t[i].IsOp(")")) depth--;
			}
			int end = i;
			if (end > start && t[start].IsOp("(") && t[end - 1].IsOp(")")) { start++; end--; }
			var used = new HashSet<int>();
			int position = 0;
			foreach (List<Token> d in Split(t, start, end))
			{
				string pn = d[0].Text;
				int a = args.FindIndex(x => x.Key != "" && string.Equals(x.Key.StartsWith("@") ? x.Key : "@" + x.Key, pn, StringComparison.OrdinalIgnoreCase));
				if (a < 0 && position < args.Count && args[position].Key == "") a = position;
				position++;
				string type = TypeName(d, 1);
				object value = null;
				if (a >= 0) { used.Add(a); value = args[a].Value; }
				else
				{
					int eq = d.FindIndex(x => x.IsOp("="));
					if (eq < 0) throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + pn + "', which was not supplied.");
					value = Eval(s, d.Skip(eq + 1).TakeWhile(x => !x.Is("output") && !x.Is("out")).ToList(), vars);
				}
				vars[pn] = new Variable(type, Coerce(type, value));
			}
			for (int a = 0; a < args.Count; a++)
				if (!used.Contains(a)) throw new SqlError(8145, args[a].Key + " is not a parameter for procedure " + name + ".");
			try
			{
				Run(s, Parse(t.GetRange(end + (t[end].Is("as") ? 1 : 2), t.Count - end - (t[end].Is("as") ? 1 : 2))), vars);
			}
			catch (ReturnSignal r)
			{
				return r.Status;
			}
			return 0;
		}

		// "@a int = 1, @b varchar(10) output" -> one token list each
		static List<List<Token>> Split(List<Token> t, int start, int end)
		{
			var list = new List<List<Token>>();
			var cur = new List<Token>();
			int depth = 0;
			for (int i = start; i < end; i++)
			{
				if (t[i].IsOp("(")) depth++;
				if (t[i].IsOp(")")) depth--;
				if (depth == 0 && t[i].IsOp(",")) { list.Add(cur); cur = new List<Token>(); continue; }
				cur.Add(t[i]);
			}
			if (cur.Count > 0) list.Add(cur);
			return list;
		}

		static string TypeName(List<Token> d, int i)
		{
			if (i < d.Count && d[i].Is("as")) i++;
			if (i >= d.Count || d[i].Kind != TokKind.Word) return null;
			string type = d[i].Text.ToLowerInvariant();
			if (i + 1 < d.Count && d[i + 1].IsOp("("))
				type += string.Concat(d.GetRange(i + 1, SqlRewriter.Close(d, i + 1) - i).Select(x => x.Text));
			return type;
		}

		// A value in a variable of the given T-SQL type: numbers as long/double, dates and text as string.
		static object Coerce(string type, object v)
		{
			if (v == null || v is DBNull || type == null) return v is DBNull ? null : v;
			if (v is DateTime) v = SqlRewriter.FormatDate((DateTime)v);
			string s = v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : v.ToString();
			double d;
			if (type.Contains("int") || type == "bit" || type.Contains("money") || type.StartsWith("decimal") || type.StartsWith("numeric") || type == "float" || type == "real")
			{
				if (v is long || v is double) d = Convert.ToDouble(v);
				else if (s.Trim() == "") d = 0;
				else if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type " + type + ".");
				return type.Contains("int") || type == "bit" ? (object)(long)d : d;
			}
			if (type.Contains("date") || type.Contains("time"))
			{
				DateTime? date = SqlRewriter.ParseDate(v);
				if (date == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
				return SqlRewriter.FormatDate(date.Value);
			}
			s = SqlRewriter.NormalizeDate(s, false) ?? s;
			int open = type.IndexOf('(');
			int len;
			if (open > 0 && int.TryParse(type.Substring(open + 1, type.Length - open - 2), out len) && s.Length > len) s = s.Substring(0, len);
			return s;
		}

		static List<Statement> Parse(List<Token> t)
		{
			var list = new List<Statement>();
			int i = 0;
			while (i < t.Count)
			{
				Statement st = ParseOne(t, ref i);
				if (st != null) list.Add(st);
			}
			return list;
		}

		static Statement ParseOne(List<Token> t, ref int i)
		{
			while (i < t.Count && t[i].IsOp(";")) i++;
			if (i >= t.Count) return null;
			if (t[i].Is("begin") && !(i + 1 < t.Count && (t[i + 1].Is("tran") || t[i + 1].Is("transaction"))))
			{
				i++;
				var block = new Statement { Kind = "block", Body = new List<Statement>() };
				while (i < t.Count && !t[i].Is("end"))
				{
					Statement st = ParseOne(t, ref i);
					if (st != null) block.Body.Add(st);
					while (i < t.Count && t[i].IsOp(";")) i++;
				}
				i++;
				return block;
			}
			if (t[i].Is("if") || t[i].Is("while"))
			{
				var st = new Statement { Kind = t[i].Text.ToLowerInvariant() };
				int start = ++i;
				i = End(t, i, null);
				st.Condition = t.GetRange(start, i - start);
				st.Then = ParseOne(t, ref i);
				int j = i;
				while (j < t.Count && t[j].IsOp(";")) j++;
				if (st.Kind == "if" && j < t.Count && t[j].Is("else")) { i = j + 1; st.Else = ParseOne(t, ref i); }
				return st;
			}
			int s0 = i;
			i = End(t, i + 1, t[i].Text.ToLowerInvariant());
			return new Statement { Kind = "simple", Tokens = t.GetRange(s0, i - s0) };
		}

		// Where the statement (or IF condition) that goes on at i ends: at ';' or the next statement's first word.
		static int End(List<Token> t, int i, string first)
		{
			int depth = 0, cases = 0;
			bool values = false, select = false, set = false;
			for (; i < t.Count; i++)
			{
				Token k = t[i];
				if (k.IsOp("(")) depth++;
				else if (k.IsOp(")")) depth--;
				if (depth != 0) continue;
				if (k.IsOp(";")) break;
				if (k.Is("case")) cases++;
				else if (k.Is("end") && cases > 0) { cases--; continue; }
				if (k.Is("values")) values = true;
				if (cases > 0 || k.Kind != TokKind.Word || !Starters.Contains(k.Text)) continue;
				if (first == "insert" && k.Is("select") && !select && !values) { select = true; continue; }
				if (first == "update" && k.Is("set") && !set) { set = true; continue; }
				break;
			}
			return i;
		}

		static void Run(Session s, List<Statement> list, Dictionary<string, Variable> vars)
		{
			foreach (Statement st in list) Run(s, st, vars);
		}

		static void Run(Session s, Statement st, Dictionary<string, Variable> vars)
		{
			switch (st.Kind)
			{
				case "block":
					Run(s, st.Body, vars);
					break;
				case "if":
					if (True(s, st.Condition, vars)) { if (st.Then != null) Run(s, st.Then, vars); }
					else if (st.Else != null) Run(s, st.Else, vars);
					break;
				case "while":
					while (True(s, st.Condition, vars)) Run(s, st.Then, vars);
					break;
				default:
					Simple(s, st.Tokens, vars);
					break;
			}
		}

		static bool True(Session s, List<Token> condition, Dictionary<string, Variable> vars)
		{
			var t = new List<Token> { new Token(TokKind.Word, "CASE"), new Token(TokKind.Word, "WHEN") };
			t.AddRange(condition);
			t.AddRange(SqlRewriter.Tokenize("THEN 1 ELSE 0 END"));
			return Convert.ToInt64(Eval(s, t, vars)) == 1;
		}

		static object Eval(Session s, List<Token> expr, Dictionary<string, Variable> vars)
		{
			var t = new List<Token> { new Token(TokKind.Word, "SELECT") };
			t.AddRange(expr);
			ResultSet rs = Query(s, t, vars, true);
			return rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
		}

		static ResultSet Query(Session s, List<Token> t, Dictionary<string, Variable> vars, bool raw = false)
		{
			t = t.Select(k => k.Kind == TokKind.Var && k.Text.Equals("@@spid", StringComparison.OrdinalIgnoreCase) ? new Token(TokKind.Num, s.Spid.ToString()) : k).ToList();
			string sql = SqlRewriter.Rewrite(t, n => { Variable v; return vars.TryGetValue(n, out v) && (v.Type == null ? v.Value is string : v.Type.Contains("char") || v.Type.Contains("text")); }, Database.DateColumns);
			var ps = new Dictionary<string, object>();
			foreach (Token k in t.Where(x => x.Kind == TokKind.Var && !x.Text.StartsWith("@@")))
			{
				Variable v;
				if (!vars.TryGetValue(k.Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + k.Text + "\".");
				ps[k.Text] = v.Value;
			}
			return Database.Query(sql, ps, s.TxId, raw);
		}

		static void Simple(Session s, List<Token> t, Dictionary<string, Variable> vars)
		{
			string first = t[0].Text.ToLowerInvariant();
			switch (first)
			{
				case "declare":
					foreach (List<Token> d in Split(t, 1, t.Count))
					{
						string type = TypeName(d, 1);
						int eq = d.FindIndex(x => x.IsOp("="));
						vars[d[0].Text] = new Variable(type, eq < 0 ? null : Coerce(type, Eval(s, d.Skip(eq + 1).ToList(), vars)));
					}
					return;
				case "set":
					if (t.Count > 2 && t[1].Kind == TokKind.Var && t[2].IsOp("="))
					{
						Variable v;
						if (!vars.TryGetValue(t[1].Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + t[1].Text + "\".");
						v.Value = Coerce(v.Type, Eval(s, t.Skip(3).ToList(), vars));
					}
					return;
				case "select":
					if (t.Count > 2 && t[1].Kind == TokKind.Var && t[2].IsOp("="))
					{
						SelectInto(s, t, vars);
						return;
					}
					s.Result(Query(s, t, vars), first);
					return;
				case "exec":
				case "execute":
					Exec(s, t, vars);
					return;
				case "return":
					throw new ReturnSignal(t.Count > 1 ? (int)Convert.ToInt64(Eval(s, t.Skip(1).ToList(), vars)) : 0);
				case "use":
					if (t.Count > 1) s.Db = t[1].Text.Trim('"');
					return;
				case "print":
				case "end":
					return;
				case "begin":
					if (s.TranCount++ == 0 && s.TxId == 0) s.TxId = Database.NewTx();
					return;
				case "commit":
					if (s.TxId == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
					if (--s.TranCount <= 0) s.EndTransaction(true);
					return;
				case "rollback":
					if (s.TxId == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
					s.EndTransaction(false);
					return;
				case "create":
					if (t.Count > 1 && t[1].Is("table"))
					{
						string table;
						var dates = new List<string>();
						var numbers = new List<string>();
						string sql = SqlRewriter.CreateTable(t, out table, dates, numbers);
						Database.CreateTable(sql, table, dates, numbers);
						return;
					}
					break;
				case "drop":
					if (t.Count > 2 && (t[1].Is("proc") || t[1].Is("procedure"))) { Database.DropProcedure(ProcName(t, 2)); return; }
					if (t.Count > 1 && t[1].Is("function")) return;
					break;
				case "truncate":
					t = new List<Token> { new Token(TokKind.Word, "delete"), new Token(TokKind.Word, "from") }.Concat(t.Skip(2)).ToList();
					first = "delete";
					break;
				case "kill":
					int spid = (int)Convert.ToInt64(Eval(s, t.Skip(1).ToList(), vars));
					if (spid == s.Spid) throw new SqlError(6104, "Cannot use KILL to kill your own process.");
					Session target = Session.Find(spid);
					if (target == null) throw new SqlError(6106, "Process ID " + spid + " is not an active process ID.");
					target.Kill();
					return;
				case "backup":
				case "restore":
					int at = t.FindIndex(x => x.Is("disk")) + 2;
					int to = t.FindIndex(x => x.Is("with"));
					if (at < 2 || !t[1].Is("database")) throw new SqlError(102, "Incorrect syntax near '" + (at < 2 ? first : t[1].Text) + "'.");
					string file = Convert.ToString(Eval(s, t.GetRange(at, (to < 0 ? t.Count : to) - at), vars));
					if (first == "backup") Database.Backup(file); else Database.Restore(file);
					return;
			}
			ResultSet rs = Query(s, t, vars);
			s.Result(rs, first);
		}

		// SELECT @a = x, @b = y FROM ...: the values of the last row go into the variables
		static void SelectInto(Session s, List<Token> t, Dictionary<string, Variable> vars)
		{
			int from = t.Count, depth = 0;
			for (int i = 1; i < t.Count; i++)
			{
				if (t[i].IsOp("(")) depth++;
				if (t[i].IsOp(")")) depth--;
				if (depth == 0 && t[i].Is("from")) { from = i; break; }
			}
			var items = Split(t, 1, from);
			var q = new List<Token> { t[0] };
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) q.Add(new Token(TokKind.Op, ","));
				q.AddRange(items[i].Skip(2));
			}
			q.AddRange(t.Skip(from));
			ResultSet rs = Query(s, q, vars, true);
			if (rs.Rows.Count == 0) return;
			object[] row = rs.Rows[rs.Rows.Count - 1];
			for (int i = 0; i < items.Count; i++)
			{
				Variable v;
				if (!vars.TryGetValue(items[i][0].Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + items[i][0].Text + "\".");
				v.Value = Coerce(v.Type, row[i]);
			}
		}

		// EXEC (string) runs the built text as a batch of its own; EXEC proc args calls a procedure.
		static void Exec(Session s, List<Token> t, Dictionary<string, Variable> vars)
		{
			if (t.Count > 1 && t[1].IsOp("("))
			{
				RunBatch(s, Convert.ToString(Eval(s, t.GetRange(2, SqlRewriter.Close(t, 1) - 2), vars)), new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase));
				return;
			}
			int i = 1;
			if (t.Count > 2 && t[1].Kind == TokKind.Var && t[2].IsOp("=")) i = 3;
			string name = ProcName(t, i);
			while (i + 1 < t.Count && t[i + 1].IsOp(".")) i += 2;
			var args = new List<KeyValuePair<string, object>>();
			foreach (List<Token> a in Split(t, i + 1, t.Count))
			{
				bool named = a.Count > 2 && a[0].Kind == TokKind.Var && a[1].IsOp("=");
				var expr = a.Skip(named ? 2 : 0).TakeWhile(x => !x.Is("output") && !x.Is("out")).ToList();
				args.Add(new KeyValuePair<string, object>(named ? a[0].Text : "", Eval(s, expr, vars)));
			}
			int status = Call(s, name, args, new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase));
			if (i == 3) vars[t[1].Text].Value = (long)status;
		}
	}
}
