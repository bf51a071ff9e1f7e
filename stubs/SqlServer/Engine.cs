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
sealed class Proc { public string Db, Name; public List<(string N, string Type)> Ps = new(); public List<Stmt> Body; }
sealed class Session { public string Db = "SyriTiaV2", LoginDb = "SyriTiaV2"; }

interface IOut { void Result(Rs r); void Count(byte cmd, long n); void Db(string now, string was); }
sealed class NoOut : IOut { public void Result(Rs r) { } public void Count(byte c, long n) { } public void Db(string a, string b) { } }

sealed class Ctx
{
	public Session S; public string Db; public IOut O; public object Ret;
	public Dictionary<string, Var> V = new(StringComparer.OrdinalIgnoreCase);
}

sealed class Engine
{
	enum Flow { Go, Ret }
	readonly SqliteConnection conn; readonly sqlite3 db; readonly string dir;
	readonly Dictionary<string, string> dbs = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, Proc> procs = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, int> colKinds = new(StringComparer.OrdinalIgnoreCase); // 1 text, 2 other, 3 both

	public Engine(string dataDir)
	{
		dir = dataDir;
		conn = new SqliteConnection("Data Source=:memory:");
		conn.Open(); db = conn.Handle;
		conn.CreateCollation("CI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
		conn.CreateFunction("sql_left", (object s, object n) => s == null || n == null ? null : Str(s)[..Math.Clamp((int)Conv.Long(n), 0, Str(s).Length)]);
		conn.CreateFunction("sql_right", (object s, object n) => { if (s == null || n == null) return null; var x = Str(s); return x[^Math.Clamp((int)Conv.Long(n), 0, x.Length)..]; });
		conn.CreateFunction("len", (object s) => s == null ? (long?)null : Str(s).TrimEnd(' ').Length);
		conn.CreateFunction("year", (object d) => Conv.Date(d)?.Year);
		conn.CreateFunction("month", (object d) => Conv.Date(d)?.Month);
		conn.CreateFunction("dateadd", (object p, object n, object d) => Conv.Date(d) is DateTime x && n != null ? Tr.Iso(x.AddDays(Conv.Long(n))) : null);
		conn.CreateFunction("sql_convert", (object t, object v) => Convert(Str(t), v));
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
			case "DECLARE": Declare(s.T, c); return Flow.Go;
			case "SET": SetVar(s.T, c); return Flow.Go;
			case "RETURN": c.Ret = s.T.Count > 1 ? Eval(s.T.GetRange(1, s.T.Count - 1), c) : null; return Flow.Ret;
			case "RAISE": Raise(s.T, c); return Flow.Go;
			case "USE":
				{
					string name = s.T[1].T, canon = Canon(name) ?? throw new SqlErr($"Database '{name}' does not exist. Make sure that the name is entered correctly.");
					c.O.Db(canon, c.Db); c.Db = c.S.Db = canon; return Flow.Go;
				}
			case "CREATEDB": EnsureDb(s.T[2].T); return Flow.Go;
			case "PROC": CreateProc(s.T, c); return Flow.Go;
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
		var v = GetVar(c, t[1].T);
		v.V = Coerce(Eval(t.GetRange(3, t.Count - 3), c), v.Type);
	}

	// RAISERROR(msg, severity, state): from severity 11 on an error.
	void Raise(List<Tok> t, Ctx c)
	{
		var args = Split(t, 2, t.Count - 1);
		if (Conv.Long(Eval(args[1], c)) >= 11) throw new SqlErr(Str(Eval(args[0], c)));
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
		string first = t[0].U, sql = null;
		if (first == "CREATE" && t.Count > 2 && t[1].Is("TABLE"))
			sql = Tr.CreateTable(t, Env(c), (n, type) => colKinds[n] = (colKinds.TryGetValue(n, out int k) ? k : 0) | (Tr.IsTextType(type) ? 1 : 2));
		var rs = Query(t, c, out long changes, sql);
		if (rs.Cols.Count > 0) c.O.Result(rs);
		else if (first == "INSERT" || first == "UPDATE" || first == "DELETE")
			c.O.Count(first == "INSERT" ? (byte)0xC3 : first == "DELETE" ? (byte)0xC4 : (byte)0xC5, changes);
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
				Bind(st, i, GetVar(c, name).V);
			}
			int n = raw.sqlite3_column_count(st);
			var rs = new Rs(); var decl = new string[n];
			for (int i = 0; i < n; i++)
			{
				rs.Cols.Add(new Col { Name = raw.sqlite3_column_name(st, i).utf8_to_string() });
				decl[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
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

	// ---- conversions ----
	// CAST(v AS type) as a variable of that type takes v; text that is no number does not become an int.
	static object Convert(string type, object v)
	{
		string t = type.ToLowerInvariant();
		if (v != null && t.Contains("int") && Conv.Dbl(v) == null)
			throw new SqlErr($"Conversion failed when converting the varchar value '{Conv.Str(v)}' to data type int.");
		return Coerce(v, t);
	}

	// ---- stored procedures ----
	void CreateProc(List<Tok> t, Ctx c)
	{
		var parts = new List<string>();
		int i = Tr.Name(t, 2, parts) + 1;
		var p = new Proc { Db = parts.Count >= 3 && parts[^3] != "" ? Canon(parts[^3]) ?? parts[^3] : c.Db, Name = parts[^1] };
		while (i < t.Count && t[i].K == K.Var)
		{
			string name = t[i++].T;
			int te = i + 1;
			if (te < t.Count && t[te].IsOp("(")) { while (!t[te].IsOp(")")) te++; te++; }
			p.Ps.Add((name, string.Concat(t.Skip(i).Take(te - i).Select(x => x.T)))); i = te;
			if (i < t.Count && t[i].Is("OUTPUT")) i++;
			if (i < t.Count && t[i].IsOp(",")) i++;
		}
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
				string sql = Tr.Sql(t, Env(c));
				if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) errs.Add(raw.sqlite3_errmsg(db).utf8_to_string() + " in: " + string.Join(" ", t.Take(12)));
				st?.Dispose();
			}
			catch (SqlErr e) { errs.Add(e.Message + " in: " + string.Join(" ", t.Take(12))); }
		}
		List<Tok> Sel(IEnumerable<Tok> e) { var l = new List<Tok> { new(K.Word, "SELECT") }; l.AddRange(e); return l; }
		switch (s.Kind)
		{
			case "BLOCK": foreach (var x in s.Body) Check(x, c, errs); break;
			case "IF":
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

	// Calls a procedure: args are (name, value, is output); returns the status and fills output values back into args.
	public int Call(Proc p, List<(string Name, object V, bool Out)> args, Ctx caller)
	{
		var c = new Ctx { S = caller.S, Db = p.Db, O = caller.O };
		foreach (var a in args)
			if (!p.Ps.Any(x => string.Equals(x.N, a.Name, StringComparison.OrdinalIgnoreCase)))
				throw new SqlErr($"{a.Name} is not a parameter for procedure {p.Name}.");
		foreach (var (n, type) in p.Ps)
		{
			int ai = args.FindIndex(a => string.Equals(a.Name, n, StringComparison.OrdinalIgnoreCase));
			if (ai < 0) throw new SqlErr($"Procedure or function '{p.Name}' expects parameter '{n}', which was not supplied.");
			c.V[n] = new Var { Type = type, V = Coerce(args[ai].V, type) };
		}
		foreach (var s in p.Body) if (Exec(s, c) == Flow.Ret) break;
		for (int i = 0; i < args.Count; i++)
			if (args[i].Out) args[i] = (args[i].Name, c.V[args[i].Name].V, true);
		return c.Ret == null ? 0 : (int)Conv.Long(c.Ret);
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
