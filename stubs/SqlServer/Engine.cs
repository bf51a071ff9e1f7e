// Stands in for Microsoft SQL Server for this project's tests and runs: runs T-SQL batches and stored
// procedures on SQLite (one attached SQLite file per SQL Server database) and types the result columns.
using System.Globalization;
using Microsoft.Data.Sqlite;
using SQLitePCL;

sealed class SqlErr : Exception { public SqlErr(string m) : base(m) { } }

enum CT { NVarChar, Int, SmallInt, TinyInt, BigInt, Bit, Float, Real, Decimal, Money, DateTime, VarBinary }

sealed class Col { public string Name; public CT T; public byte P = 38, S; public bool Max; }
sealed class Rs { public List<Col> Cols = new(); public List<object[]> Rows = new(); }
sealed class Var { public string Type; public object V; }
sealed class Proc { public string Db, Name; public List<(string N, string Type, bool Out, List<Tok> Def)> Ps = new(); public List<Stmt> Body; }
sealed class Session { public string Db = "SyriTiaV2", LoginDb = "SyriTiaV2"; public bool FmtOnly; }

interface IOut { void Result(Rs r); void Count(byte cmd, long n); void Db(string now, string was); }
sealed class NoOut : IOut { public void Result(Rs r) { } public void Count(byte c, long n) { } public void Db(string a, string b) { } }

sealed class Ctx
{
	public Session S; public string Db; public IOut O; public long RowCount; public object Ret; public string Err; public List<string> Temps = new();
	public Dictionary<string, Var> V = new(StringComparer.OrdinalIgnoreCase);
}

sealed class Engine
{
	enum Flow { Go, Ret, Brk, Cont }
	readonly SqliteConnection conn; readonly sqlite3 db; readonly string dir;
	readonly Dictionary<string, string> dbs = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, Proc> procs = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, int> colKinds = new(StringComparer.OrdinalIgnoreCase); // 1 text, 2 other, 3 both
	readonly HashSet<string> tables = new(StringComparer.OrdinalIgnoreCase);

	public Engine(string dataDir)
	{
		dir = dataDir;
		conn = new SqliteConnection("Data Source=:memory:");
		conn.Open(); db = conn.Handle;
		conn.CreateCollation("CI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
		conn.CreateFunction("sql_left", (object s, object n) => s == null || n == null ? null : Str(s)[..Math.Clamp((int)Conv.Long(n), 0, Str(s).Length)]);
		conn.CreateFunction("sql_right", (object s, object n) => { if (s == null || n == null) return null; var x = Str(s); return x[^Math.Clamp((int)Conv.Long(n), 0, x.Length)..]; });
		conn.CreateFunction("len", (object s) => s == null ? (long?)null : Str(s).TrimEnd(' ').Length);
		conn.CreateFunction("charindex", (object[] a) => a[0] == null || a[1] == null ? (long?)null : Str(a[1]).IndexOf(Str(a[0]), Math.Max(0, a.Length > 2 ? (int)Conv.Long(a[2]) - 1 : 0), StringComparison.OrdinalIgnoreCase) + 1);
		conn.CreateFunction("space", (object n) => new string(' ', (int)Conv.Long(n)));
		conn.CreateFunction("replicate", (object s, object n) => s == null ? null : string.Concat(Enumerable.Repeat(Str(s), (int)Conv.Long(n))));
		conn.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
		conn.CreateFunction("isnumeric", (object s) => s is long || s is double || double.TryParse(Str(s), NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
		conn.CreateFunction("year", (object d) => Conv.Date(d)?.Year);
		conn.CreateFunction("month", (object d) => Conv.Date(d)?.Month);
		conn.CreateFunction("day", (object d) => Conv.Date(d)?.Day);
		conn.CreateFunction("dateadd", (object p, object n, object d) => Conv.Date(d) is DateTime x && n != null ? Tr.Iso(AddPart(Str(p), Conv.Long(n), x)) : null);
		conn.CreateFunction("datediff", (object p, object a, object b) => Conv.Date(a) is DateTime x && Conv.Date(b) is DateTime y ? Diff(Str(p), x, y) : (long?)null);
		conn.CreateFunction("datepart", (object p, object d) => Conv.Date(d) is DateTime x ? Part(Str(p), x) : (long?)null);
		conn.CreateFunction("sql_convert", (object[] a) => Convert(Str(a[0]), a[1], a.Length > 2 ? a[2] : null));
		conn.CreateFunction("object_id", (object[] a) => ObjectId(Str(a[0])));
		conn.CreateFunction("db_name", () => "");
		foreach (var f in new[] { "suser_sname", "user_name", "host_name", "system_user" }) conn.CreateFunction(f, () => "dbo");
	}

	static string Str(object o) => Conv.Str(o) ?? "";

	// ---- databases ----
	public string Canon(string name) => dbs.TryGetValue(name, out var n) ? n : null;
	public string EnsureDb(string name)
	{
		if (dbs.TryGetValue(name, out var have)) return have;
		string file = Path.Combine(dir, name.ToLowerInvariant() + ".db");
		Exec0($"ATTACH DATABASE '{file.Replace("'", "''")}' AS {Tr.Q(name.ToLowerInvariant())}");
		Exec0($"PRAGMA {Tr.Q(name.ToLowerInvariant())}.journal_mode=MEMORY; PRAGMA {Tr.Q(name.ToLowerInvariant())}.synchronous=OFF");
		dbs[name] = name; return name;
	}
	public void Tran(string what) => Exec0(what);
	void Exec0(string sql) { if (raw.sqlite3_exec(db, sql, out string err) != 0) throw new SqlErr(err); }

	object ObjectId(string name)
	{
		var parts = name.Split('.'); string last = parts[^1].Trim('[', ']');
		return procs.Keys.Any(k => k.EndsWith("." + last, StringComparison.OrdinalIgnoreCase)) || tables.Any(k => k.EndsWith("." + last, StringComparison.OrdinalIgnoreCase)) ? 1L : null;
	}

	bool TextCol(string name) => colKinds.TryGetValue(name, out int k) && k == 1;

	Tr.Env Env(Ctx c) => new Tr.Env { Db = c.Db, VarType = v => c.V.TryGetValue(v, out var x) ? x.Type : null, TextCol = TextCol };

	// ---- batches ----
	public void RunBatch(string text, Ctx c)
	{
		var stmts = Parser.Parse(Lex.Read(text));
		foreach (var s in stmts) if (Exec(s, c) == Flow.Ret) break;
	}

	Flow Exec(Stmt s, Ctx c)
	{
		switch (s.Kind)
		{
			case "BLOCK":
				foreach (var x in s.Body) { var f = Exec(x, c); if (f != Flow.Go) return f; }
				return Flow.Go;
			case "IF":
				if (Truth(s.T, c)) return Exec(s.Body[0], c);
				return s.Body.Count > 1 ? Exec(s.Body[1], c) : Flow.Go;
			case "WHILE":
				for (int guard = 0; Truth(s.T, c); guard++)
				{
					if (guard > 1000000) throw new SqlErr("WHILE loop ran too long");
					var f = Exec(s.Body[0], c);
					if (f == Flow.Ret) return f; if (f == Flow.Brk) break;
				}
				return Flow.Go;
			case "BREAK": return Flow.Brk;
			case "CONTINUE": return Flow.Cont;
			case "TRY":
				try { return Exec(s.Body[0], c); }
				catch (SqlErr e) { c.Err = e.Message; return Exec(s.Body[1], c); }
			case "DECLARE": Declare(s.T, c); return Flow.Go;
			case "SET": SetVar(s.T, c); return Flow.Go;
			case "RETURN": c.Ret = s.T.Count > 1 ? Eval(s.T.GetRange(1, s.T.Count - 1), c) : null; return Flow.Ret;
			case "RAISE": Raise(s.T, c); return Flow.Go;
			case "EXEC": ExecStmt(s.T, c); return Flow.Go;
			case "USE":
				{
					string name = s.T[1].T, canon = Canon(name) ?? throw new SqlErr($"Database '{name}' does not exist. Make sure that the name is entered correctly.");
					c.O.Db(canon, c.Db); c.Db = c.S.Db = canon; return Flow.Go;
				}
			case "CREATEDB": EnsureDb(s.T[2].T); return Flow.Go;
			case "PROC": CreateProc(s.T, c); return Flow.Go;
			case "PRINT": return Flow.Go;
			case "SETOPT":
				if (s.T.Count > 2 && s.T[1].Is("FMTONLY")) c.S.FmtOnly = s.T[2].Is("ON");
				return Flow.Go;
			case "NOP": return Flow.Go;
			case "UNSUPPORTED": throw new SqlErr("The SQL Server stand-in does not support " + string.Join(" ", s.T.Take(3)));
			default: RunSql(s.T, c); return Flow.Go;
		}
	}

	void Declare(List<Tok> t, Ctx c)
	{
		foreach (var part in Split(t, 1, t.Count))
		{
			int i = 0; string name = part[i++].T;
			if (i < part.Count && part[i].Is("AS")) i++;
			int te = i + 1;
			if (te < part.Count && part[te].IsOp("(")) { while (te < part.Count && !part[te].IsOp(")")) te++; te++; }
			string type = string.Concat(part.Skip(i).Take(te - i).Select(x => x.T));
			if (part[0].K != K.Var || type.Equals("TABLE", StringComparison.OrdinalIgnoreCase) || type.Equals("CURSOR", StringComparison.OrdinalIgnoreCase))
				throw new SqlErr("Table variables and cursors are not supported by the stand-in.");
			object v = te < part.Count && part[te].IsOp("=") ? Coerce(Eval(part.GetRange(te + 1, part.Count - te - 1), c), type) : null;
			c.V[name] = new Var { Type = type, V = v };
		}
	}

	static List<List<Tok>> Split(List<Tok> t, int from, int to)
	{
		var r = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
		for (int i = from; i < to; i++)
		{
			if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
			if (d == 0 && t[i].IsOp(",")) { r.Add(cur); cur = new List<Tok>(); } else cur.Add(t[i]);
		}
		if (cur.Count > 0) r.Add(cur);
		return r;
	}

	Var GetVar(Ctx c, string name) => c.V.TryGetValue(name, out var v) ? v : throw new SqlErr($"Must declare the scalar variable \"{name}\".");

	void SetVar(List<Tok> t, Ctx c)
	{
		var v = GetVar(c, t[1].T); string op = t[2].T;
		object val = Eval(t.GetRange(3, t.Count - 3), c);
		if (op != "=")
		{
			if (Tr.IsTextType(v.Type) && op == "+=") val = v.V == null || val == null ? null : Str(v.V) + Str(val);
			else
			{
				double a = Conv.Dbl(v.V) ?? 0, b = Conv.Dbl(val) ?? 0;
				val = v.V == null || val == null ? null : op == "+=" ? a + b : op == "-=" ? a - b : op == "*=" ? a * b : a / b;
			}
		}
		v.V = Coerce(val, v.Type);
	}

	void Raise(List<Tok> t, Ctx c)
	{
		var args = t.Count > 1 && t[1].IsOp("(") ? Split(t, 2, t.Count - 1) : Split(t, 1, t.Count);
		if (t[0].Is("THROW")) throw new SqlErr(args.Count > 1 ? Str(Eval(args[1], c)) : c.Err ?? "");
		string msg = Str(Eval(args[0], c));
		int sev = args.Count > 1 ? (int)Conv.Long(Eval(args[1], c)) : 16, a = 3;
		msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ #0]*\d*[sdiuxX]", m => a < args.Count ? Str(Eval(args[a++], c)) : m.Value);
		if (sev >= 11) throw new SqlErr(msg);
	}

	bool Truth(List<Tok> cond, Ctx c)
	{
		var t = new List<Tok> { new(K.Word, "CASE"), new(K.Word, "WHEN") };
		t.AddRange(cond); t.AddRange(new[] { new Tok(K.Word, "THEN"), new Tok(K.Num, "1"), new Tok(K.Word, "ELSE"), new Tok(K.Num, "0"), new Tok(K.Word, "END") });
		return Conv.Long(Eval(t, c)) == 1;
	}

	object Eval(List<Tok> expr, Ctx c)
	{
		var t = new List<Tok> { new(K.Word, "SELECT") }; t.AddRange(expr);
		var rs = Query(t, c, out _);
		return rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
	}

	// ---- plain statements ----
	void RunSql(List<Tok> t, Ctx c)
	{
		string first = t[0].U;
		if (first == "SELECT" && AssignStart(t) is int ai && ai > 0) { SelectAssign(t, ai, c); return; }
		if (first == "DROP" && t.Count > 2 && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
		{
			var parts = new List<string>(); Tr.Name(t, t[2].Is("IF") ? 4 : 2, parts);
			procs.Remove((parts.Count >= 3 && parts[^3] != "" ? parts[^3] : c.Db) + "." + parts[^1]); return;
		}
		if (first == "DROP" && t.Count > 1 && t[1].Is("DATABASE")) return;
		if (c.S.FmtOnly && first != "SELECT") return;
		List<Tok> q = t;
		string sql = null;
		if (first == "CREATE" && t.Count > 2 && t[1].Is("TABLE"))
		{
			var parts = new List<string>(); Tr.Name(t, 2, parts);
			tables.Add((parts.Count >= 3 && parts[^3] != "" ? parts[^3] : c.Db) + "." + parts[^1]);
			if (parts[^1].StartsWith("#")) c.Temps.Add(Tr.TableName(parts, c.Db));
			sql = Tr.CreateTable(t, Env(c), (n, type) => colKinds[n] = (colKinds.TryGetValue(n, out int k) ? k : 0) | (Tr.IsTextType(type) ? 1 : 2));
		}
		else if (first == "CREATE" && t.Any(x => x.Is("INDEX"))) sql = Tr.CreateIndex(t, Env(c));
		var rs = Query(q, c, out long changes, sql);
		if (rs.Cols.Count > 0) { if (c.S.FmtOnly) rs.Rows.Clear(); c.O.Result(rs); c.RowCount = rs.Rows.Count; }
		else if (first == "INSERT" || first == "UPDATE" || first == "DELETE" || first == "MERGE")
		{
			c.RowCount = changes;
			c.O.Count(first == "INSERT" ? (byte)0xC3 : first == "DELETE" ? (byte)0xC4 : (byte)0xC5, changes);
		}
	}

	// Index of the first "@v =" item of SELECT @v = ..., or -1.
	static int AssignStart(List<Tok> t)
	{
		int i = 1;
		if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
		if (i < t.Count && t[i].Is("TOP")) i += t[i + 1].IsOp("(") ? 4 : 2;
		return i + 1 < t.Count && t[i].K == K.Var && !t[i].T.StartsWith("@@") && t[i + 1].K == K.Op && t[i + 1].T.EndsWith("=") ? i : -1;
	}

	// SELECT @a = x, @b += y FROM ... as the query SELECT x, y FROM ... and its targets (name, operator).
	static List<Tok> AssignQuery(List<Tok> t, int start, List<(string v, string op)> targets)
	{
		var q = t.GetRange(0, start);
		int d = 0, i = start, itemStart = start;
		for (; i <= t.Count; i++)
		{
			bool end = i == t.Count || (d == 0 && t[i].K == K.Word && (t[i].Is("FROM") || t[i].Is("WHERE") || t[i].Is("GROUP") || t[i].Is("ORDER") || t[i].Is("HAVING") || t[i].Is("UNION")));
			if (end || (d == 0 && t[i].IsOp(",")))
			{
				if (t[itemStart].K != K.Var || itemStart + 2 > i) throw new SqlErr("A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
				targets.Add((t[itemStart].T, t[itemStart + 1].T));
				if (q.Count > start) q.Add(new Tok(K.Op, ","));
				q.AddRange(t.GetRange(itemStart + 2, i - itemStart - 2));
				itemStart = i + 1;
				if (end) break;
				continue;
			}
			if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
		}
		if (i < t.Count) q.AddRange(t.GetRange(i, t.Count - i));
		return q;
	}

	void SelectAssign(List<Tok> t, int start, Ctx c)
	{
		var names = new List<(string v, string op)>();
		var q = AssignQuery(t, start, names);
		var targets = names.Select(n => (GetVar(c, n.v), n.op)).ToList();
		var rs = Query(q, c, out _);
		c.RowCount = rs.Rows.Count;
		if (rs.Rows.Count == 0) return;
		var row = rs.Rows[^1];
		for (int k = 0; k < targets.Count; k++)
		{
			var (v, op) = targets[k]; object val = row[k];
			if (op == "+=") val = Tr.IsTextType(v.Type) ? (v.V == null || val == null ? null : Str(v.V) + Str(val)) : (Conv.Dbl(v.V) + Conv.Dbl(val));
			v.V = Coerce(val, v.Type);
		}
	}

	// Runs one statement on SQLite with the variables bound; the rows come back typed as SQL Server types them.
	Rs Query(List<Tok> t, Ctx c, out long changes, string sql = null)
	{
		var env = Env(c);
		sql ??= Tr.Sql(t, env);
		changes = 0;
		if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) throw new SqlErr(raw.sqlite3_errmsg(db).utf8_to_string());
		using (st)
		{
			if (st == null || st.IsInvalid) return new Rs();
			int np = raw.sqlite3_bind_parameter_count(st);
			for (int i = 1; i <= np; i++)
			{
				string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
				object v = name == "@__rowcount" ? c.RowCount : name == "@__errmsg" ? c.Err : GetVar(c, name).V;
				Bind(st, i, v);
			}
			int n = raw.sqlite3_column_count(st);
			var rs = new Rs(); var decl = new string[n];
			for (int i = 0; i < n; i++)
			{
				rs.Cols.Add(new Col { Name = raw.sqlite3_column_name(st, i).utf8_to_string() });
				decl[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string() ?? (env.ItemVars != null && i < env.ItemVars.Length && env.ItemVars[i] != null && c.V.TryGetValue(env.ItemVars[i], out var iv) ? iv.Type : null);
			}
			int rc;
			while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
			{
				var row = new object[n];
				for (int i = 0; i < n; i++)
					row[i] = raw.sqlite3_column_type(st, i) switch
					{
						raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
						raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
						raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
						raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
						_ => null
					};
				rs.Rows.Add(row);
			}
			if (rc != raw.SQLITE_DONE) throw new SqlErr(raw.sqlite3_errmsg(db).utf8_to_string());
			changes = raw.sqlite3_changes(db);
			for (int i = 0; i < n; i++) Type(rs.Cols[i], decl[i], rs.Rows, i);
			return rs;
		}
	}

	static void Bind(sqlite3_stmt st, int i, object v)
	{
		switch (v)
		{
			case null: raw.sqlite3_bind_null(st, i); break;
			case string s: raw.sqlite3_bind_text(st, i, Tr.IsoDate(s) ?? s); break;
			case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
			case DateTime d: raw.sqlite3_bind_text(st, i, Tr.Iso(d)); break;
			case double or float or decimal: raw.sqlite3_bind_double(st, i, System.Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
			case byte[] bytes: raw.sqlite3_bind_blob(st, i, bytes); break;
			default: raw.sqlite3_bind_int64(st, i, System.Convert.ToInt64(v, CultureInfo.InvariantCulture)); break;
		}
	}

	static readonly System.Text.RegularExpressions.Regex IsoRx = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

	// The column's SQL Server type: from the declared type of the table column, else from the values.
	static void Type(Col c, string decl, List<object[]> rows, int i)
	{
		string d = (decl ?? "").ToLowerInvariant();
		if (d != "")
		{
			var m = System.Text.RegularExpressions.Regex.Match(d, @"\((\d+)\s*(?:,\s*(\d+))?\)");
			if (Tr.IsTextType(d)) c.T = CT.NVarChar;
			else if (d.StartsWith("bigint")) c.T = CT.BigInt;
			else if (d.StartsWith("smallint")) c.T = CT.SmallInt;
			else if (d.StartsWith("tinyint")) c.T = CT.TinyInt;
			else if (d.StartsWith("int")) c.T = CT.Int;
			else if (d.StartsWith("bit")) c.T = CT.Bit;
			else if (d.StartsWith("float") || d.StartsWith("double")) c.T = CT.Float;
			else if (d.StartsWith("real")) c.T = CT.Real;
			else if (d.StartsWith("decimal") || d.StartsWith("numeric"))
			{ c.T = CT.Decimal; c.P = m.Success ? byte.Parse(m.Groups[1].Value) : (byte)18; c.S = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)0; }
			else if (d.Contains("money")) c.T = CT.Money;
			else if (d.StartsWith("date") || d.StartsWith("smalldatetime")) c.T = CT.DateTime;
			else if (d.Contains("binary") || d == "image") c.T = CT.VarBinary;
			else d = "";
		}
		if (d == "")
		{
			bool any = false, allLong = true, allNum = true, allIso = true, allBytes = true; bool big = false;
			foreach (var r in rows)
			{
				var v = r[i]; if (v == null) continue; any = true;
				if (v is long l) { if (l > int.MaxValue || l < int.MinValue) big = true; } else allLong = false;
				if (!(v is long || v is double)) allNum = false;
				if (!(v is string s && IsoRx.IsMatch(s))) allIso = false;
				if (v is not byte[]) allBytes = false;
			}
			c.T = !any ? CT.NVarChar : allLong ? (big ? CT.BigInt : CT.Int) : allNum ? CT.Float : allIso ? CT.DateTime : allBytes ? CT.VarBinary : CT.NVarChar;
		}
		if (c.T == CT.NVarChar || c.T == CT.VarBinary)
			foreach (var r in rows) if (r[i] is string s && s.Length > 4000 || r[i] is byte[] b && b.Length > 8000) c.Max = true;
	}

	public static object Coerce(object v, string type)
	{
		if (v == null || string.IsNullOrEmpty(type)) return v;
		string t = type.ToLowerInvariant();
		if (Tr.IsTextType(t))
		{
			string s = v is DateTime dt ? Tr.Iso(dt) : v is bool b ? (b ? "1" : "0") : Conv.Str(v);
			var m = System.Text.RegularExpressions.Regex.Match(t, @"char\((\d+)\)");
			return m.Success && s.Length > int.Parse(m.Groups[1].Value) ? s[..int.Parse(m.Groups[1].Value)] : s;
		}
		if (t.StartsWith("date") || t.StartsWith("smalldatetime")) return Conv.Date(v) is DateTime d ? Tr.Iso(d) : v;
		if (t == "bit") return Conv.Bool(v) is bool bb ? (bb ? 1L : 0L) : null;
		if (t.Contains("int")) return Conv.Dbl(v) is double x ? (long)Math.Truncate(x) : null;
		if (t.StartsWith("float") || t.StartsWith("real") || t.StartsWith("decimal") || t.StartsWith("numeric") || t.Contains("money")) return Conv.Dbl(v);
		return v;
	}

	// ---- conversions and dates ----
	static object Convert(string type, object v, object style)
	{
		if (v == null) return null;
		string t = type.ToLowerInvariant();
		if (Tr.IsTextType(t))
		{
			string s;
			if (v is string sv && IsoRx.IsMatch(sv) && Conv.Date(sv) is DateTime d)
			{
				int st = style == null ? 0 : (int)Conv.Long(style);
				var ci = CultureInfo.InvariantCulture;
				s = st switch
				{
					101 => d.ToString("MM/dd/yyyy", ci), 103 => d.ToString("dd/MM/yyyy", ci), 104 => d.ToString("dd.MM.yyyy", ci), 105 => d.ToString("dd-MM-yyyy", ci),
					106 => d.ToString("dd MMM yyyy", ci), 108 => d.ToString("HH:mm:ss", ci), 111 => d.ToString("yyyy/MM/dd", ci), 112 => d.ToString("yyyyMMdd", ci),
					120 => d.ToString("yyyy-MM-dd HH:mm:ss", ci), 121 => sv, 23 => d.ToString("yyyy-MM-dd", ci), 1 => d.ToString("MM/dd/yy", ci), 3 => d.ToString("dd/MM/yy", ci),
					_ => d.ToString("MMM dd yyyy h:mmtt", ci)
				};
			}
			else s = Conv.Str(v);
			var m = System.Text.RegularExpressions.Regex.Match(t, @"\((\d+)\)");
			return m.Success && s.Length > int.Parse(m.Groups[1].Value) ? s[..int.Parse(m.Groups[1].Value)] : s;
		}
		if ((t.StartsWith("date") || t.StartsWith("smalldatetime")) && v is string ds && style != null && Conv.Long(style) is 3 or 103 or 104 or 105
			&& System.Text.RegularExpressions.Regex.Match(ds.Trim(), @"^(\d{1,2})[/.-](\d{1,2})[/.-](\d{2,4})(.*)$") is { Success: true } dm)
			v = dm.Groups[2].Value + "/" + dm.Groups[1].Value + "/" + (dm.Groups[3].Length == 2 ? "20" : "") + dm.Groups[3].Value + dm.Groups[4].Value;
		if (t.StartsWith("date") || t.StartsWith("smalldatetime"))
			return Conv.Date(v) is DateTime d ? Tr.Iso(t == "date" ? d.Date : d) : throw new SqlErr("Conversion failed when converting date and/or time from character string.");
		if (t == "bit") return Conv.Bool(v) is bool b ? (b ? 1L : 0L) : null;
		if (t.Contains("int"))
			return Conv.Dbl(v) is double x ? (long)Math.Truncate(x) : throw new SqlErr($"Conversion failed when converting the varchar value '{Conv.Str(v)}' to data type int.");
		if (t.StartsWith("decimal") || t.StartsWith("numeric"))
		{
			var m = System.Text.RegularExpressions.Regex.Match(t, @",\s*(\d+)");
			return Conv.Dbl(v) is double x ? Math.Round(x, m.Success ? int.Parse(m.Groups[1].Value) : 0, MidpointRounding.AwayFromZero) : throw new SqlErr($"Error converting data type varchar to numeric.");
		}
		if (t.StartsWith("float") || t.StartsWith("real") || t.Contains("money")) return Conv.Dbl(v) ?? throw new SqlErr("Error converting data type varchar to float.");
		return v;
	}

	static DateTime AddPart(string p, long n, DateTime d) => p switch
	{
		"year" or "yy" or "yyyy" => d.AddYears((int)n), "quarter" or "qq" or "q" => d.AddMonths(3 * (int)n), "month" or "mm" or "m" => d.AddMonths((int)n),
		"week" or "wk" or "ww" => d.AddDays(7 * n), "hour" or "hh" => d.AddHours(n), "minute" or "mi" or "n" => d.AddMinutes(n),
		"second" or "ss" or "s" => d.AddSeconds(n), "millisecond" or "ms" => d.AddMilliseconds(n), _ => d.AddDays(n)
	};

	static long Diff(string p, DateTime a, DateTime b) => p switch
	{
		"year" or "yy" or "yyyy" => b.Year - a.Year, "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
		"hour" or "hh" => (long)(b.Date.AddHours(b.Hour) - a.Date.AddHours(a.Hour)).TotalHours,
		"minute" or "mi" or "n" => (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, b.Minute, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, a.Minute, 0)).TotalMinutes,
		"second" or "ss" or "s" => (long)(b.AddMilliseconds(-b.Millisecond) - a.AddMilliseconds(-a.Millisecond)).TotalSeconds,
		"millisecond" or "ms" => (long)(b - a).TotalMilliseconds, "week" or "wk" or "ww" => ((b.Date - a.Date).Days + (int)a.DayOfWeek) / 7,
		_ => (b.Date - a.Date).Days
	};

	static long Part(string p, DateTime d) => p switch
	{
		"year" or "yy" or "yyyy" => d.Year, "month" or "mm" or "m" => d.Month, "hour" or "hh" => d.Hour, "minute" or "mi" or "n" => d.Minute,
		"second" or "ss" or "s" => d.Second, "weekday" or "dw" => (int)d.DayOfWeek + 1, "dayofyear" or "dy" or "y" => d.DayOfYear, _ => d.Day
	};

	// ---- stored procedures ----
	void CreateProc(List<Tok> t, Ctx c)
	{
		int i = 1;
		if (t[i].Is("OR")) i += 2;
		i++;
		var parts = new List<string>();
		i = Tr.Name(t, i, parts) + 1;
		var p = new Proc { Db = parts.Count >= 3 && parts[^3] != "" ? Canon(parts[^3]) ?? parts[^3] : c.Db, Name = parts[^1] };
		if (i < t.Count && t[i].IsOp("(")) i++;
		while (i < t.Count && t[i].K == K.Var)
		{
			string name = t[i++].T;
			if (t[i].Is("AS")) i++;
			int te = i + 1;
			if (te < t.Count && t[te].IsOp("(")) { while (!t[te].IsOp(")")) te++; te++; }
			string type = string.Concat(t.Skip(i).Take(te - i).Select(x => x.T)); i = te;
			List<Tok> def = null; bool output = false;
			if (i < t.Count && t[i].Is("VARYING")) i++;
			if (i < t.Count && t[i].IsOp("=")) { def = new List<Tok>(); i++; if (t[i].IsOp("-")) def.Add(t[i++]); def.Add(t[i++]); }
			while (i < t.Count && (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY"))) { output |= !t[i].Is("READONLY"); i++; }
			p.Ps.Add((name, type, output, def));
			if (i < t.Count && t[i].IsOp(",")) i++;
		}
		if (i < t.Count && t[i].IsOp(")")) i++;
		while (i < t.Count && !t[i].Is("AS")) i++;
		p.Body = Parser.Parse(t.GetRange(i + 1, t.Count - i - 1));
		procs[p.Db + "." + p.Name] = p;
		var cc = new Ctx { S = c.S, Db = p.Db, O = c.O };
		foreach (var x in p.Ps) cc.V[x.N] = new Var { Type = x.Type };
		var errs = new List<string>();
		foreach (var x in p.Body) Check(x, cc, errs);
		if (errs.Count > 0) throw new SqlErr($"procedure {p.Name} was created, but the stand-in cannot run: " + string.Join(" | ", errs));
	}

	// Prepares (without running) each statement of a procedure body, so that a statement the stand-in cannot take shows at start.
	void Check(Stmt s, Ctx c, List<string> errs)
	{
		void Prep(List<Tok> t)
		{
			try
			{
				if (t.Count > 0 && t[0].Is("SELECT") && AssignStart(t) is int ai && ai > 0) t = AssignQuery(t, ai, new());
				if (t.Count > 0 && t[0].Is("CREATE") && t.Any(x => x.Is("TABLE"))) return;
				string sql = Tr.Sql(t, Env(c));
				if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) { string m = raw.sqlite3_errmsg(db).utf8_to_string(); if (!m.Contains("no such table: temp.")) errs.Add(m + " in: " + string.Join(" ", t.Take(12))); }
				st?.Dispose();
			}
			catch (SqlErr e) { errs.Add(e.Message + " in: " + string.Join(" ", t.Take(12))); }
		}
		List<Tok> Sel(IEnumerable<Tok> e) { var l = new List<Tok> { new(K.Word, "SELECT") }; l.AddRange(e); return l; }
		switch (s.Kind)
		{
			case "BLOCK": case "TRY": foreach (var x in s.Body) Check(x, c, errs); break;
			case "IF": case "WHILE":
				Prep(Sel(new[] { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN") }.Concat(s.T).Concat(new[] { new Tok(K.Word, "THEN"), new Tok(K.Num, "1"), new Tok(K.Word, "END") })));
				foreach (var x in s.Body) Check(x, c, errs); break;
			case "DECLARE":
				foreach (var part in Split(s.T, 1, s.T.Count))
				{
					int te = part.Count > 1 && part[1].Is("AS") ? 2 : 1, st = te + 1;
					if (st < part.Count && part[st].IsOp("(")) { while (st < part.Count && !part[st].IsOp(")")) st++; st++; }
					c.V[part[0].T] = new Var { Type = string.Concat(part.Skip(te).Take(st - te).Select(x => x.T)) };
					if (st < part.Count && part[st].IsOp("=")) Prep(Sel(part.Skip(st + 1)));
				}
				break;
			case "SET": Prep(Sel(s.T.Skip(3))); break;
			case "RETURN": if (s.T.Count > 1) Prep(Sel(s.T.Skip(1))); break;
			case "SQL": Prep(s.T); break;
			case "UNSUPPORTED": errs.Add("unsupported: " + string.Join(" ", s.T.Take(3))); break;
		}
	}

	public Proc FindProc(string name, string curDb)
	{
		var parts = new List<string>(); Tr.Name(Lex.Read(name), 0, parts);
		string pdb = parts.Count >= 3 && parts[^3] != "" ? parts[^3] : curDb, pn = parts[^1];
		if (procs.TryGetValue(pdb + "." + pn, out var p)) return p;
		return procs.Values.FirstOrDefault(x => x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase))
			?? throw new SqlErr($"Could not find stored procedure '{name}'.");
	}

	// Calls a procedure: args are (name or null, value, is output); returns the status and fills output values back into args.
	public int Call(Proc p, List<(string Name, object V, bool Out)> args, Ctx caller)
	{
		var c = new Ctx { S = caller.S, Db = p.Db, O = caller.O };
		foreach (var a in args)
			if (a.Name != null && !p.Ps.Any(x => string.Equals(x.N, a.Name, StringComparison.OrdinalIgnoreCase)))
				throw new SqlErr($"{a.Name} is not a parameter for procedure {p.Name}.");
		for (int i = 0; i < p.Ps.Count; i++)
		{
			var (n, type, _, def) = p.Ps[i];
			int ai = args.FindIndex(a => a.Name != null && string.Equals(a.Name, n, StringComparison.OrdinalIgnoreCase));
			if (ai < 0 && i < args.Count && string.IsNullOrEmpty(args[i].Name)) ai = i;
			object v;
			if (ai >= 0) v = args[ai].V;
			else if (def != null) v = Eval(def, c);
			else throw new SqlErr($"Procedure or function '{p.Name}' expects parameter '{n}', which was not supplied.");
			c.V[n] = new Var { Type = type, V = Coerce(v, type) };
		}
		try { foreach (var s in p.Body) if (Exec(s, c) == Flow.Ret) break; }
		finally { foreach (var tmp in c.Temps) Exec0("DROP TABLE IF EXISTS " + tmp); }
		for (int i = 0; i < args.Count; i++)
		{
			if (!args[i].Out) continue;
			string n = args[i].Name ?? (i < p.Ps.Count ? p.Ps[i].N : null);
			if (n != null && c.V.TryGetValue(n, out var v)) args[i] = (args[i].Name, v.V, true);
		}
		caller.RowCount = c.RowCount;
		return c.Ret == null ? 0 : (int)Conv.Long(c.Ret);
	}

	void ExecStmt(List<Tok> t, Ctx c)
	{
		int i = 1; string rcVar = null;
		if (t[i].IsOp("("))
		{
			string sql = Str(Eval(t.GetRange(i, t.Count - i), c));
			var dc = new Ctx { S = c.S, Db = c.Db, O = c.O };
			RunBatch(sql, dc); c.Db = dc.Db; return;
		}
		if (t[i].K == K.Var && t[i + 1].IsOp("=")) { rcVar = t[i].T; i += 2; }
		int ne = i; var parts = new List<string>(); ne = Tr.Name(t, i, parts) + 1;
		string pname = string.Join(".", parts);
		var args = new List<(string, object, bool)>(); var outVars = new List<string>();
		foreach (var a in Split(t, ne, t.Count))
		{
			string n = null; int s = 0, e = a.Count;
			if (a.Count > 2 && a[0].K == K.Var && a[1].IsOp("=")) { n = a[0].T; s = 2; }
			bool o = e > s && (a[e - 1].Is("OUTPUT") || a[e - 1].Is("OUT"));
			if (o) e--;
			var expr = a.GetRange(s, e - s);
			args.Add((n, expr.Count == 1 && expr[0].K == K.Word && !expr[0].Is("NULL") ? expr[0].T : Eval(expr, c), o));
			outVars.Add(o && expr.Count == 1 && expr[0].K == K.Var ? expr[0].T : null);
		}
		if (pname.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
		{
			var dc = new Ctx { S = c.S, Db = c.Db, O = c.O };
			for (int k = 2; k < args.Count; k++) if (args[k].Item1 != null) dc.V[args[k].Item1] = new Var { V = args[k].Item2 };
			RunBatch(Str(args[0].Item2), dc); return;
		}
		int rc = Call(FindProc(pname, c.Db), args, c);
		for (int k = 0; k < args.Count; k++) if (outVars[k] != null) { var v = GetVar(c, outVars[k]); v.V = Coerce(args[k].Item2, v.Type); }
		if (rcVar != null) GetVar(c, rcVar).V = (long)rc;
	}
}

static class Conv
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	public static string Str(object o) => o switch
	{
		null => null, string s => s, double d => d.ToString("R", Inv), DateTime dt => Tr.Iso(dt), bool b => b ? "1" : "0",
		byte[] b => "0x" + System.Convert.ToHexString(b), IFormattable f => f.ToString(null, Inv), _ => o.ToString()
	};
	public static double? Dbl(object o) => o switch
	{
		null => null, string s => double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d : null, bool b => b ? 1 : 0,
		DateTime => null, byte[] => null, _ => System.Convert.ToDouble(o, Inv)
	};
	public static long Long(object o) => o is long l ? l : (long)Math.Truncate(Dbl(o) ?? 0);
	public static decimal? Dec(object o) => o switch
	{
		null => null, decimal m => m, long l => l, string s => decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d : null, _ => Dbl(o) is double x ? (decimal)x : null
	};
	public static bool? Bool(object o) => o switch
	{
		null => null, bool b => b, string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => true,
		string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => false, _ => Dbl(o) is double d ? d != 0 : null
	};
	static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
	public static DateTime? Date(object o) => o switch
	{
		DateTime d => d,
		string s => DateTime.TryParseExact(s, Formats, Inv, DateTimeStyles.None, out var d) ? d : Tr.IsoDate(s) is string iso ? DateTime.ParseExact(iso, Formats[0], Inv) : null,
		_ => null
	};
}
