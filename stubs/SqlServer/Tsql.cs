// Stands in for Microsoft SQL Server for this project's tests and runs: T-SQL is read into tokens and
// statements here and rewritten token by token into SQLite SQL (names, functions, literals). No T-SQL engine.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

enum K { Word, Str, Num, Var, QId, Op }

sealed class Tok
{
	public K K; public string T;
	public Tok(K k, string t) { K = k; T = t; }
	public string U => K == K.Word ? T.ToUpperInvariant() : "";
	public bool Is(string w) => K == K.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
	public bool IsOp(string o) => K == K.Op && T == o;
	public bool IsName => K == K.Word || K == K.QId;
	public override string ToString() => K == K.Str ? "'" + T.Replace("'", "''") + "'" : K == K.QId ? "[" + T + "]" : T;
}

static class Lex
{
	static readonly string[] Ops2 = { "<=", ">=", "<>", "!=", "!<", "!>", "+=", "-=", "*=", "/=", "||" };
	static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

	public static List<Tok> Read(string s)
	{
		var r = new List<Tok>(); int i = 0, n = s.Length;
		while (i < n)
		{
			char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
			if (char.IsWhiteSpace(c)) { i++; continue; }
			if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; continue; }
			if (c == '/' && d == '*')
			{
				int depth = 0;
				for (; i < n; i++)
				{
					if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i++; }
					else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { i++; if (--depth == 0) { i++; break; } }
				}
				continue;
			}
			if (c == '\'' || ((c == 'N' || c == 'n') && d == '\''))
			{
				i += c == '\'' ? 1 : 2; var sb = new StringBuilder();
				while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
				r.Add(new Tok(K.Str, sb.ToString())); continue;
			}
			if (c == '[' || c == '"')
			{
				char close = c == '[' ? ']' : '"'; i++; var sb = new StringBuilder();
				while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
				r.Add(new Tok(K.QId, sb.ToString())); continue;
			}
			int st = i;
			if (c == '@') { i++; while (i < n && IdChar(s[i])) i++; r.Add(new Tok(K.Var, s[st..i])); continue; }
			if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
			{
				if (c == '0' && (d == 'x' || d == 'X')) { i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++; }
				else
				{
					while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
				}
				r.Add(new Tok(K.Num, s[st..i])); continue;
			}
			if (char.IsLetter(c) || c == '_' || c == '#') { while (i < n && IdChar(s[i])) i++; r.Add(new Tok(K.Word, s[st..i])); continue; }
			string two = i + 1 < n ? s.Substring(i, 2) : "";
			if (Array.IndexOf(Ops2, two) >= 0) { r.Add(new Tok(K.Op, two)); i += 2; continue; }
			r.Add(new Tok(K.Op, c.ToString())); i++;
		}
		return r;
	}
}

// One statement: Kind SQL (T = the statement), BLOCK, IF (T = condition, Body = then/else),
// DECLARE/SET/RETURN/RAISE/USE/CREATEDB/PROC (T = its tokens).
sealed class Stmt
{
	public string Kind; public List<Tok> T = new(); public List<Stmt> Body = new();
	public Stmt(string k) { Kind = k; }
}

sealed class Parser
{
	static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "BEGIN", "END", "ELSE", "RETURN", "RAISERROR", "USE", "CREATE" };
	readonly List<Tok> t; int p;
	Parser(List<Tok> toks) { t = toks; }

	public static List<Stmt> Parse(List<Tok> toks) { var ps = new Parser(toks); var l = new List<Stmt>(); while (ps.More()) l.Add(ps.One()); return l; }

	bool More() { while (p < t.Count && t[p].IsOp(";")) p++; return p < t.Count; }
	bool At(int k, string w) => p + k < t.Count && t[p + k].Is(w);

	Stmt One()
	{
		More();
		var w = t[p]; string u = w.U;
		if (u == "BEGIN")
		{
			p++; var blk = new Stmt("BLOCK");
			while (More() && !t[p].Is("END")) blk.Body.Add(One());
			p++; return blk;
		}
		if (u == "IF")
		{
			p++; var s = new Stmt(u) { T = Until() }; s.Body.Add(One());
			if (More() && t[p].Is("ELSE")) { p++; s.Body.Add(One()); }
			return s;
		}
		if (u == "CREATE" && (At(1, "PROC") || At(1, "PROCEDURE")))
		{
			var s = new Stmt("PROC") { T = t.GetRange(p, t.Count - p) }; p = t.Count; return s;
		}
		// WHILE has no kind here. "WHILE @i < 5 BEGIN ... END" becomes a SQL statement of the
		// tokens before BEGIN, followed by a separate BLOCK, whereas SQL Server loops over the
		// block.
		string kind = u switch
		{
			"DECLARE" => "DECLARE", "SET" => "SET", "RETURN" => "RETURN", "RAISERROR" => "RAISE", "USE" => "USE",
			"CREATE" => At(1, "DATABASE") ? "CREATEDB" : "SQL",
			_ => "SQL"
		};
		return new Stmt(kind) { T = Until() };
	}

	// The tokens from here to the end of the statement: a ';', or a keyword that starts the next statement at depth 0.
	List<Tok> Until()
	{
		var r = new List<Tok>(); int d = 0, cs = 0; string first = p < t.Count ? t[p].U : "";
		bool vals = false, set = false, sel = false;
		for (; p < t.Count; p++)
		{
			var k = t[p];
			if (d == 0 && cs == 0 && r.Count > 0)
			{
				if (k.IsOp(";")) { p++; break; }
				if (k.K == K.Word && Starts.Contains(k.T))
				{
					string ku = k.U, prev = r[^1].U;
					bool cont = (ku == "SELECT" && ((first == "INSERT" && !vals && !sel) || prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT"))
						|| (ku == "SET" && first == "UPDATE" && !set);
					if (!cont) break;
					if (ku == "SET") set = true; else sel = true;
				}
			}
			if (k.IsOp("(")) d++; else if (k.IsOp(")")) d--;
			else if (k.Is("CASE")) cs++; else if (k.Is("END") && cs > 0) cs--;
			else if (k.Is("VALUES")) vals = true;
			r.Add(k);
		}
		return r;
	}
}

static class Tr
{
	public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
	static readonly HashSet<string> ClauseEnd = new(StringComparer.OrdinalIgnoreCase) { "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT" };
	static readonly HashSet<string> SelEnd = new(StringComparer.OrdinalIgnoreCase) { "FROM", "INTO", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT" };
	static readonly HashSet<string> StrFuncs = new(StringComparer.OrdinalIgnoreCase) { "LEFT", "RIGHT", "SUBSTRING" };

	public static bool IsTextType(string t) => (t ?? "").ToLowerInvariant().Contains("char");

	static readonly Regex YMD = new(@"^(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(?:[ T]+(\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
	static readonly Regex MDY = new(@"^(\d{1,2})[-/.](\d{1,2})[-/.](\d{4})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
	static readonly string[] NamedFormats = { "MMM d yyyy h:mmtt", "MMM d yyyy", "d MMM yyyy", "d MMM yyyy HH:mm:ss", "MMM d yyyy HH:mm:ss", "yyyyMMdd HH:mm:ss", "dd MMM yyyy HH:mm:ss:fff" };

	// A SQL Server date/time string literal as the stored ISO text, or null when the text is no date.
	public static string IsoDate(string s)
	{
		s = s.Trim();
		if (s.Length < 8 || s.Length > 30 || !char.IsDigit(s[^1]) && !s.EndsWith("M", StringComparison.OrdinalIgnoreCase)) return null;
		Match m = YMD.Match(s); int y, mo, d;
		if (m.Success) { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); }
		else
		{
			m = MDY.Match(s);
			if (!m.Success)
				return DateTime.TryParseExact(Regex.Replace(s, @"\s+", " "), NamedFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var dt) ? Iso(dt) : null;
			mo = int.Parse(m.Groups[1].Value); d = int.Parse(m.Groups[2].Value); y = int.Parse(m.Groups[3].Value);
			if (mo > 12 && d <= 12) (mo, d) = (d, mo); // a day-first text (dd/MM/yyyy) that cannot be month-first
		}
		int h = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0, mi = m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0, sec = m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0;
		double frac = m.Groups[7].Success ? double.Parse("0." + m.Groups[7].Value, CultureInfo.InvariantCulture) : 0;
		if (m.Groups[8].Success) { bool pm = char.ToUpperInvariant(m.Groups[8].Value[0]) == 'P'; if (h == 12) h = 0; if (pm) h += 12; }
		// An impossible date such as 2021-02-30 gives null, so the literal stays plain text; SQL
		// Server raises a conversion error when such text is used as a date.
		if (mo < 1 || mo > 12 || d < 1 || d > DateTime.DaysInMonth(y, mo) || h > 23 || mi > 59 || sec > 59) return null;
		return Iso(new DateTime(y, mo, d, h, mi, sec).AddTicks((long)Math.Round(frac * TimeSpan.TicksPerSecond)));
	}

	public static string Iso(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
	public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
	static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

	static int Close(List<Tok> t, int open)
	{
		int d = 0;
		for (int i = open; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")") && --d == 0) return i; }
		return t.Count - 1;
	}

	static string Text(List<Tok> t, int a, int b) { var sb = new StringBuilder(); for (int i = a; i < b; i++) sb.Append(t[i].T); return sb.ToString(); }

	// CAST(x AS t) becomes sql_convert('t', x); DATEADD(day, ...), the only part the SQL uses, gets it as text.
	static void Functions(List<Tok> t)
	{
		for (int i = 0; i + 1 < t.Count; i++)
		{
			if (t[i].K != K.Word || !t[i + 1].IsOp("(")) continue;
			if (t[i].Is("CAST"))
			{
				int c = Close(t, i + 1), d = 0, asAt = -1;
				for (int j = i + 2; j < c; j++) { if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--; else if (d == 0 && t[j].Is("AS")) asAt = j; }
				if (asAt < 0) continue;
				string type = Text(t, asAt + 1, c);
				t.RemoveRange(asAt, c - asAt);
				t[i] = new Tok(K.Word, "sql_convert"); t.Insert(i + 2, new Tok(K.Str, type)); t.Insert(i + 3, new Tok(K.Op, ","));
			}
			else if (t[i].Is("DATEADD") && i + 2 < t.Count && t[i + 2].Is("day"))
				t[i + 2] = new Tok(K.Str, "day");
		}
	}

	// Select-list items get the name SQL Server gives them: a column keeps the name written, an expression none.
	static void Aliases(List<Tok> t)
	{
		for (int i = t.Count - 1; i >= 0; i--)
		{
			if (!t[i].Is("SELECT")) continue;
			int j = i + 1;
			if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
			var items = new List<(int a, int b)>(); int d = 0, start = j, k = j;
			for (; k < t.Count; k++)
			{
				var x = t[k];
				if (x.IsOp("(")) d++;
				else if (x.IsOp(")")) { if (--d < 0) break; }
				else if (d == 0 && (x.IsOp(",") || x.IsOp(";"))) { items.Add((start, k)); start = k + 1; if (x.IsOp(";")) break; }
				else if (d == 0 && x.K == K.Word && SelEnd.Contains(x.T)) break;
			}
			if (k > start || items.Count == 0) items.Add((start, k));
			for (int n = items.Count - 1; n >= 0; n--)
			{
				var (a, b) = items[n]; int len = b - a;
				if (len <= 0) continue;
				Tok last = t[b - 1];
				if (len >= 3 && t[a].IsName && t[a + 1].IsOp("=") && t[a].K != K.Var && !t[a + 2].IsOp("="))
				{ // name = expr
					var name = t[a]; t.RemoveRange(a, 2); t.Insert(b - 2, new Tok(K.Word, "AS")); t.Insert(b - 1, new Tok(K.QId, name.T)); continue;
				}
				if (len >= 2 && last.K == K.Str && t[b - 2].Is("AS")) { t[b - 1] = new Tok(K.QId, last.T); continue; }
				if (len >= 2 && last.IsName && (t[b - 2].Is("AS") || (!t[b - 2].IsOp(".") && t[b - 2].K != K.Op && !last.Is("END") && !last.Is("NULL")) || t[b - 2].IsOp(")")))
					continue; // already named
				if (last.IsOp("*")) continue;
				bool col = last.IsName && !last.Is("NULL");
				for (int q = a; q < b && col; q++) col = (q - a) % 2 == 0 ? t[q].IsName : t[q].IsOp(".");
				t.Insert(b, new Tok(K.Word, "AS")); t.Insert(b + 1, new Tok(K.QId, col ? last.T : ""));
			}
		}
	}

	public sealed class Env { public string Db; public Func<string, string> VarType; public Func<string, bool> TextCol; public bool NoCollate; }

	public static string Sql(List<Tok> src, Env env)
	{
		var t = new List<Tok>(src);
		Functions(t); Aliases(t);
		var sb = new StringBuilder();
		var inFrom = new bool[256]; int depth = 0; bool tableNext = false;
		var opener = new Stack<string>(); string closedFunc = "";
		void Emit(string s) { if (sb.Length > 0 && s != "." && s != "," && s != ")" && sb[^1] != '.' && sb[^1] != '(') sb.Append(' '); sb.Append(s); }
		bool Next(int i, Func<Tok, bool> f) => i + 1 < t.Count && f(t[i + 1]);
		for (int i = 0; i < t.Count; i++)
		{
			var k = t[i];
			if (tableNext && k.IsName) { i = Table(t, i, env, Emit); tableNext = false; continue; }
			tableNext = false;
			switch (k.K)
			{
				case K.Word:
					string u = k.U;
					bool call = Next(i, x => x.IsOp("("));
					if (u == "FROM") { if (depth >= 0 && depth < inFrom.Length) inFrom[depth] = true; tableNext = true; Emit("FROM"); }
					else if (u == "JOIN" || u == "INTO") { tableNext = true; Emit(u); }
					else if (i == 0 && u == "UPDATE") { tableNext = true; Emit(u); }
					else if (i == 0 && u == "DELETE") { Emit("DELETE"); if (!Next(i, x => x.Is("FROM"))) { Emit("FROM"); tableNext = true; } }
					else if (i == 0 && u == "INSERT") { Emit("INSERT"); if (!Next(i, x => x.Is("INTO"))) { Emit("INTO"); tableNext = true; } }
					else if (u == "ISNULL" && call) Emit("ifnull");
					else if ((u == "LEFT" || u == "RIGHT") && call) Emit("sql_" + u.ToLowerInvariant());
					else if (u == "SUBSTRING" && call) Emit("substr");
					else if (u == "GETDATE" && call && i + 2 < t.Count && t[i + 2].IsOp(")")) { Emit(Now); i += 2; }
					else
					{
						if (depth >= 0 && depth < inFrom.Length && inFrom[depth] && ClauseEnd.Contains(u)) inFrom[depth] = false;
						Emit(k.T);
					}
					break;
				// Each string literal that reads as a date is replaced by ISO text wherever it
				// stands. SELECT '1/2/2020' returns 2020-01-02 00:00:00.000 here, while SQL Server
				// returns the text as written and converts it only against a date type.
				case K.Str: Emit(Lit(IsoDate(k.T) ?? k.T) + (env.NoCollate ? "" : " COLLATE CI")); break;
				case K.QId: Emit(Q(k.T)); break;
				case K.Var: Emit(k.T.ToLowerInvariant()); break;
				case K.Num: Emit(k.T); break;
				default:
					// A '+' with a string literal, a text variable, a text column or a text-typed
					// call on either side becomes SQLite's '||', even next to a number. So '1' + 1
					// gives '11' here, while SQL Server converts the text to int and gives 2.
					string o = k.T;
					if (o == "(") { opener.Push(i > 0 && t[i - 1].K == K.Word ? t[i - 1].T : ""); depth++; if (depth < inFrom.Length) inFrom[depth] = false; Emit("("); }
					else if (o == ")") { closedFunc = opener.Count > 0 ? opener.Pop() : ""; depth--; Emit(")"); }
					else if (o == ",")
					{
						Emit(",");
						if (depth >= 0 && depth < inFrom.Length && inFrom[depth] && Next(i, x => x.IsName) && !(i + 2 < t.Count && t[i + 2].IsOp("("))) tableNext = true;
					}
					else if (o == "+" && (StrSide(t, i - 1, -1, env, closedFunc) || StrSide(t, i + 1, 1, env, ""))) Emit("||");
					else Emit(o);
					break;
			}
		}
		return sb.ToString();
	}

	static bool StrSide(List<Tok> t, int i, int dir, Env env, string closedFunc)
	{
		if (i < 0 || i >= t.Count) return false;
		var k = t[i];
		if (k.K == K.Str) return true;
		if (k.K == K.Var) return IsTextType(env.VarType(k.T));
		if (dir < 0 && k.IsOp(")"))
		{
			if (StrFuncs.Contains(closedFunc)) return true;
			if (!closedFunc.Equals("sql_convert", StringComparison.OrdinalIgnoreCase)) return false;
			int d = 0, j = i;
			for (; j >= 0; j--) { if (t[j].IsOp(")")) d++; else if (t[j].IsOp("(") && --d == 0) break; }
			return j >= 0 && t[j + 1].K == K.Str && IsTextType(t[j + 1].T);
		}
		if (dir > 0 && k.K == K.Word && i + 1 < t.Count && t[i + 1].IsOp("("))
			return StrFuncs.Contains(k.T) || (k.Is("sql_convert") && i + 2 < t.Count && t[i + 2].K == K.Str && IsTextType(t[i + 2].T));
		if (k.IsName)
		{
			if (dir > 0) while (i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsName) i += 2;
			return env.TextCol(t[i].T);
		}
		return false;
	}

	// Parts of a dotted name starting at i; returns the index of its last token.
	public static int Name(List<Tok> t, int i, List<string> parts)
	{
		parts.Add(t[i].T);
		while (i + 1 < t.Count && t[i + 1].IsOp("."))
		{
			if (i + 2 < t.Count && t[i + 2].IsName) { parts.Add(t[i + 2].T); i += 2; }
			else { parts.Add(""); i++; }
		}
		return i;
	}

	/// <summary>
	/// The schema part of a name is dropped, so db.dbo.T and db.other.T map to the same SQLite
	/// table, which SQL Server keeps apart. A two-part name is read as schema.table, so only a
	/// third-from-last part picks the database.
	/// </summary>
	public static string TableName(List<string> parts, string db)
	{
		string d = parts.Count >= 3 && parts[^3] != "" ? parts[^3] : db;
		return Q(d.ToLowerInvariant()) + "." + Q(parts[^1]);
	}

	static int Table(List<Tok> t, int i, Env env, Action<string> emit)
	{
		var parts = new List<string>();
		i = Name(t, i, parts);
		emit(TableName(parts, env.Db));
		return i;
	}

	// CREATE TABLE with SQL Server types: the declared types stay (they type the result columns), text columns
	// compare without regard to case or trailing blanks.
	public static string CreateTable(List<Tok> t, Env env, Action<string, string> column)
	{
		var parts = new List<string>();
		int i = Name(t, 2, parts) + 1;
		if (i >= t.Count || !t[i].IsOp("(")) throw new SqlErr("CREATE TABLE without a column list is not supported.");
		int close = Close(t, i);
		var defs = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
		for (int j = i + 1; j < close; j++)
		{
			if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
			if (d == 0 && t[j].IsOp(",")) { defs.Add(cur); cur = new List<Tok>(); } else cur.Add(t[j]);
		}
		if (cur.Count > 0) defs.Add(cur);
		var outDefs = new List<string>();
		foreach (var def in defs)
		{
			int tEnd = 2;
			if (tEnd < def.Count && def[tEnd].IsOp("(")) tEnd = Close(def, tEnd) + 1;
			string type = Text(def, 1, tEnd);
			column(def[0].T, type);
			string col = Q(def[0].T) + " " + type + (IsTextType(type) ? " COLLATE CI" : "");
			if (tEnd < def.Count) col += " " + Sql(def.GetRange(tEnd, def.Count - tEnd), new Env { Db = env.Db, VarType = env.VarType, TextCol = env.TextCol, NoCollate = true });
			outDefs.Add(col);
		}
		return "CREATE TABLE " + TableName(parts, env.Db) + " (" + string.Join(", ", outDefs) + ")";
	}
}
