// Stands in for Microsoft SQL Server for this project's tests and runs: the TDS 7.4 conversation that
// System.Data.SqlClient holds (pre-login without encryption, LOGIN7, SQL batches, RPC) and the result tokens.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

sealed class Tds : IOut
{
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
	readonly TcpClient client; readonly Stream ns; readonly Engine eng; readonly Session ses = new();
	int packetSize = 4096; bool inProc;
	MemoryStream ms = new(); BinaryWriter w;

	public Tds(TcpClient c, Engine e) { client = c; ns = c.GetStream(); eng = e; w = new BinaryWriter(ms); }

	public void Run()
	{
		try
		{
			while (true)
			{
				var (type, status, data) = Read();
				if (data == null) return;
				ms.SetLength(0);
				switch (type)
				{
					case 0x12: PreLogin(); break;
					case 0x10: if (Login(data)) continue; break;
					case 0x01: case 0x03:
						// The reset-connection bit only puts the database back to the login
						// database; SQL Server also resets the rest of the session, such as
						// temporary tables, SET options and an open transaction.
						if ((status & 0x08) != 0) ses.Db = ses.LoginDb;
						lock (eng) { if (type == 0x01) Batch(data); else Rpc(data); }
						break;
					// An attention is only acknowledged with a DONE carrying the attention bit,
					// and nothing is cancelled; SQL Server stops the running request first.
					case 0x06: Done(0xFD, 0x20, 0, 0); break;
					case 0x0E: lock (eng) Transaction(data); break;
					default: Done(0xFD, 0, 0, 0); break;
				}
				Send(0x04, ms.ToArray());
			}
		}
		catch (IOException) { }
		catch (Exception e) { Console.Error.WriteLine("tds: " + e); }
		finally { client.Close(); }
	}

	(int, int, byte[]) Read()
	{
		var buf = new MemoryStream(); var h = new byte[8]; int type = 0, status = -1;
		while (true)
		{
			if (!Full(h)) return (0, 0, null);
			type = h[0]; if (status < 0) status = h[1];
			var body = new byte[((h[2] << 8) | h[3]) - 8];
			if (!Full(body)) return (0, 0, null);
			buf.Write(body);
			if ((h[1] & 1) != 0) return (type, status, buf.ToArray());
		}
	}

	bool Full(byte[] b)
	{
		for (int o = 0; o < b.Length;) { int n = ns.Read(b, o, b.Length - o); if (n <= 0) return false; o += n; }
		return true;
	}

	void Send(byte type, byte[] p)
	{
		int max = packetSize - 8, off = 0; byte id = 1;
		var pk = new byte[packetSize];
		do
		{
			int n = Math.Min(max, p.Length - off); bool last = off + n >= p.Length;
			pk[0] = type; pk[1] = (byte)(last ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[4] = pk[5] = 0; pk[6] = id++; pk[7] = 0;
			Array.Copy(p, off, pk, 8, n); ns.Write(pk, 0, n + 8); off += n;
		} while (off < p.Length);
		ns.Flush();
	}

	void PreLogin()
	{
		// VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator; then their data.
		byte[][] opts = { new byte[] { 0x0F, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
		int off = opts.Length * 5 + 1;
		for (int i = 0; i < opts.Length; i++) { w.Write((byte)i); WBE((ushort)off); WBE((ushort)opts[i].Length); off += opts[i].Length; }
		w.Write((byte)0xFF);
		foreach (var o in opts) w.Write(o);
	}

	void WBE(ushort v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }

	bool Login(byte[] d)
	{
		int size = BitConverter.ToInt32(d, 8);
		string Field(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, n * 2); }
		string dbName = Field(68);
		// Any database name is accepted and created on demand, and an empty name falls back to the
		// fixed default database; the user name and password are never read. SQL Server fails the
		// login for an unknown database or bad credentials.
		lock (eng) { ses.LoginDb = ses.Db = eng.EnsureDb(dbName == "" ? "SyriTiaV2" : dbName); }
		Db(ses.Db, "master");
		Env(7, w2 => { w2.Write((byte)5); w2.Write(Collation); w2.Write((byte)0); });
		Env(2, w2 => { BV(w2, "us_english"); BV(w2, ""); });
		Token(0xAD, w2 => { w2.Write((byte)1); w2.Write(new byte[] { 0x74, 0, 0, 4 }); BV(w2, "Microsoft SQL Server"); w2.Write(new byte[] { 0x0F, 0, 0x07, 0xD0 }); });
		int want = size <= 512 ? 4096 : Math.Min(size, 32767);
		Env(4, w2 => { BV(w2, want.ToString()); BV(w2, "4096"); });
		Done(0xFD, 0, 0, 0);
		Send(0x04, ms.ToArray()); ms.SetLength(0);
		packetSize = want;
		return true;
	}

	static void BV(BinaryWriter x, string s) { x.Write((byte)s.Length); x.Write(Encoding.Unicode.GetBytes(s)); }
	void Token(byte tok, Action<BinaryWriter> body) { var m = new MemoryStream(); body(new BinaryWriter(m)); w.Write(tok); w.Write((ushort)m.Length); w.Write(m.ToArray()); }
	void Env(byte type, Action<BinaryWriter> body) => Token(0xE3, x => { x.Write(type); body(x); });
	public void Db(string now, string was) => Env(1, x => { BV(x, now); BV(x, was); });

	void Done(byte tok, ushort status, ushort cmd, long count) { w.Write(tok); w.Write(status); w.Write(cmd); w.Write(count); }

	void Error(string msg)
	{
		Token(0xAA, x =>
		{
			x.Write(50000); x.Write((byte)1); x.Write((byte)16);
			var m = msg.Length > 4000 ? msg[..4000] : msg; x.Write((ushort)m.Length); x.Write(Encoding.Unicode.GetBytes(m));
			BV(x, "standin"); BV(x, ""); x.Write(1);
		});
	}

	// Transaction manager requests (SqlConnection.BeginTransaction): begin, commit, rollback on SQLite.
	void Transaction(byte[] d)
	{
		int p = BitConverter.ToInt32(d, 0), req = BitConverter.ToUInt16(d, p);
		byte[] id = BitConverter.GetBytes(1L);
		try
		{
			// Only begin, commit and rollback act. Any other request, such as a save point, gets a
			// bare DONE and does nothing, where SQL Server would carry it out.
			if (req == 5) { eng.Tran("BEGIN"); Env(8, x => { x.Write((byte)8); x.Write(id); x.Write((byte)0); }); }
			else if (req == 7 || req == 8) { eng.Tran(req == 7 ? "COMMIT" : "ROLLBACK"); Env(req == 7 ? (byte)9 : (byte)10, x => { x.Write((byte)0); x.Write((byte)8); x.Write(id); }); }
			Done(0xFD, 0, 0, 0);
		}
		catch (Exception e) { Error(e.Message); Done(0xFD, 0x02, 0, 0); }
	}

	Ctx NewCtx() => new Ctx { S = ses, Db = ses.Db, O = this };

	void Batch(byte[] d)
	{
		int p = BitConverter.ToInt32(d, 0);
		string text = Encoding.Unicode.GetString(d, p, d.Length - p);
		inProc = false;
		try { eng.RunBatch(text, NewCtx()); Done(0xFD, 0, 0, 0); }
		catch (Exception e) { Error(e.Message); Done(0xFD, 0x02, 0, 0); }
	}

	// ---- RPC: sp_executesql or a stored procedure by name ----
	sealed class P { public string Name; public bool Out; public Col Type; public string Decl; public object V; }

	void Rpc(byte[] d)
	{
		int p = BitConverter.ToInt32(d, 0);
		while (p < d.Length)
		{
			int nl = BitConverter.ToUInt16(d, p); p += 2; string name;
			if (nl == 0xFFFF) { int id = BitConverter.ToUInt16(d, p); p += 2; name = id == 10 ? "sp_executesql" : "#" + id; }
			else { name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
			p += 2;
			var ps = new List<P>();
			while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF && d[p] != 0xFE) ps.Add(Param(d, ref p));
			if (p < d.Length) p++;
			inProc = true;
			try { Call(name, ps); }
			catch (Exception e) { Error(e.Message); Done(0xFE, 0x02, 0, 0); }
		}
	}

	void Call(string name, List<P> ps)
	{
		var c = NewCtx(); int status = 0;
		if (name == "sp_executesql")
		{
			foreach (var x in ps.Skip(2)) c.V[x.Name] = new Var { Type = x.Decl, V = x.V };
			eng.RunBatch(Conv.Str(ps[0].V), c);
			foreach (var x in ps.Skip(2)) x.V = c.V[x.Name].V;
		}
		else
		{
			var args = ps.Select(x => (x.Name, x.V, x.Out)).ToList();
			status = eng.Call(eng.FindProc(name, ses.Db), args, c);
			for (int i = 0; i < ps.Count; i++) ps[i].V = args[i].Item2;
		}
		w.Write((byte)0x79); w.Write(status);
		for (int i = 0; i < ps.Count; i++)
		{
			if (!ps[i].Out) continue;
			w.Write((byte)0xAC); w.Write((ushort)i); BV(w, ps[i].Name); w.Write((byte)1); w.Write(0); w.Write((ushort)1);
			TypeInfo(ps[i].Type); Value(ps[i].Type, ps[i].V);
		}
		Done(0xFE, 0, 0, 0);
	}

	// One parameter of the types SqlClient sends for the program's SqlDbTypes: INTN (Int, SmallInt), BITN, FLTN (Float),
	// DATETIMN (DateTime), NUMERICN (Decimal), NVARCHAR and CHAR.
	static P Param(byte[] d, ref int p)
	{
		var r = new P(); int nl = d[p++]; r.Name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2;
		r.Out = (d[p++] & 1) != 0;
		byte t = d[p++]; var c = new Col(); r.Type = c;
		int len;
		switch (t)
		{
			case 0x26: case 0x68: case 0x6D: case 0x6F:
				{
					int max = d[p++]; len = d[p++];
					if (len == 0) r.V = null;
					else if (t == 0x26) r.V = len == 2 ? (long)BitConverter.ToInt16(d, p) : (long)BitConverter.ToInt32(d, p);
					else if (t == 0x68) r.V = d[p] != 0;
					else if (t == 0x6D) r.V = BitConverter.ToDouble(d, p);
					else r.V = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0));
					p += len;
					(c.T, r.Decl) = t switch
					{
						0x26 => max == 2 ? (CT.SmallInt, "smallint") : (CT.Int, "int"), 0x68 => (CT.Bit, "bit"), 0x6D => (CT.Float, "float"), _ => (CT.DateTime, "datetime")
					};
					break;
				}
			case 0x6C:
				{
					p++; c.P = d[p++]; c.S = d[p++]; len = d[p++]; c.T = CT.Decimal; r.Decl = $"decimal({c.P},{c.S})";
					if (len > 0)
					{
						var mag = new BigInteger(d.AsSpan(p + 1, len - 1), isUnsigned: true);
						decimal v = (decimal)mag; for (int i = 0; i < c.S; i++) v /= 10;
						r.V = d[p] == 1 ? v : -v;
					}
					p += len; break;
				}
			case 0xE7: case 0xAF:
				{
					p += 2 + 5; len = BitConverter.ToUInt16(d, p); p += 2;
					c.T = CT.NVarChar; r.Decl = "nvarchar";
					if (len != 0xFFFF) { r.V = (t == 0xE7 ? Encoding.Unicode : Encoding.Latin1).GetString(d, p, len); p += len; }
					break;
				}
			default: throw new SqlErr($"Parameter type 0x{t:X2} is not supported by the stand-in.");
		}
		return r;
	}

	// ---- results ----
	public void Result(Rs r)
	{
		w.Write((byte)0x81); w.Write((ushort)r.Cols.Count);
		foreach (var c in r.Cols) { w.Write(0); w.Write((ushort)1); TypeInfo(c); BV(w, c.Name.Length > 128 ? c.Name[..128] : c.Name); }
		foreach (var row in r.Rows) { w.Write((byte)0xD1); for (int i = 0; i < row.Length; i++) Value(r.Cols[i], row[i]); }
		Done(inProc ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, r.Rows.Count);
	}

	public void Count(byte cmd, long n) => Done(inProc ? (byte)0xFF : (byte)0xFD, 0x11, cmd, n);

	void TypeInfo(Col c)
	{
		switch (c.T)
		{
			case CT.NVarChar: w.Write((byte)0xE7); w.Write((ushort)(c.Max ? 0xFFFF : 8000)); w.Write(Collation); break;
			case CT.VarBinary: w.Write((byte)0xA5); w.Write((ushort)(c.Max ? 0xFFFF : 8000)); break;
			case CT.Int: w.Write((byte)0x26); w.Write((byte)4); break;
			case CT.SmallInt: w.Write((byte)0x26); w.Write((byte)2); break;
			case CT.TinyInt: w.Write((byte)0x26); w.Write((byte)1); break;
			case CT.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
			case CT.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
			case CT.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
			case CT.Real: w.Write((byte)0x6D); w.Write((byte)4); break;
			case CT.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)Math.Max((int)c.P, 1)); w.Write(c.S); break;
			case CT.Money: w.Write((byte)0x6E); w.Write((byte)8); break;
			case CT.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
		}
	}

	void Value(Col c, object v)
	{
		switch (c.T)
		{
			case CT.NVarChar:
				{
					var s = Conv.Str(v);
					Bytes(c, s == null ? null : Encoding.Unicode.GetBytes(s)); break;
				}
			case CT.VarBinary: Bytes(c, v as byte[] ?? (v == null ? null : Encoding.UTF8.GetBytes(Conv.Str(v)))); break;
			case CT.Int: case CT.SmallInt: case CT.TinyInt: case CT.BigInt:
				{
					double? x = Conv.Dbl(v);
					if (x == null) { w.Write((byte)0); break; }
					long l = v is long lv ? lv : (long)Math.Round(x.Value);
					if (c.T == CT.Int) { w.Write((byte)4); w.Write((int)l); }
					else if (c.T == CT.SmallInt) { w.Write((byte)2); w.Write((short)l); }
					else if (c.T == CT.TinyInt) { w.Write((byte)1); w.Write((byte)l); }
					else { w.Write((byte)8); w.Write(l); }
					break;
				}
			case CT.Bit: if (Conv.Bool(v) is bool b) { w.Write((byte)1); w.Write((byte)(b ? 1 : 0)); } else w.Write((byte)0); break;
			case CT.Float: if (Conv.Dbl(v) is double f) { w.Write((byte)8); w.Write(f); } else w.Write((byte)0); break;
			case CT.Real: if (Conv.Dbl(v) is double g) { w.Write((byte)4); w.Write((float)g); } else w.Write((byte)0); break;
			case CT.Money:
				if (Conv.Dec(v) is decimal m) { long u = (long)Math.Round(m * 10000); w.Write((byte)8); w.Write((int)(u >> 32)); w.Write((uint)u); }
				else w.Write((byte)0);
				break;
			case CT.Decimal:
				if (Conv.Dec(v) is decimal dm)
				{
					dm = Math.Round(dm, c.S, MidpointRounding.AwayFromZero);
					var mag = new BigInteger(Math.Abs(dm) * (decimal)Math.Pow(10, c.S));
					var bytes = new byte[16]; mag.TryWriteBytes(bytes, out _, isUnsigned: true);
					w.Write((byte)17); w.Write((byte)(dm < 0 ? 0 : 1)); w.Write(bytes);
				}
				else w.Write((byte)0);
				break;
			case CT.DateTime:
				if (Conv.Date(v) is DateTime dt)
				{
					// A date before 1753 is sent as 1753-01-01; SQL Server's datetime cannot hold
					// such a date at all and raises an out-of-range error instead.
					if (dt.Year < 1753) dt = new DateTime(1753, 1, 1);
					int days = (dt.Date - new DateTime(1900, 1, 1)).Days; long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
					if (ticks >= 25920000) { days++; ticks = 0; }
					w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
				}
				else w.Write((byte)0);
				break;
		}
	}

	void Bytes(Col c, byte[] b)
	{
		if (c.Max)
		{
			if (b == null) { w.Write(ulong.MaxValue); return; }
			w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0);
		}
		else if (b == null) w.Write((ushort)0xFFFF);
		else { w.Write((ushort)b.Length); w.Write(b); }
	}
}
