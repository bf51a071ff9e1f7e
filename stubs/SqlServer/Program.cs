// Stands in for Microsoft SQL Server for this project's tests and runs.
// Usage: SqlServer PORT [script.sql ...] — runs the scripts (batches split on GO lines, like sqlcmd -i),
// then listens on 127.0.0.1:PORT. Data lives in SQLite files under $SQLSERVER_STANDIN_DATA (or a temp
// folder), emptied at every start.
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
string dir = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_DATA");
if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + port);
Directory.CreateDirectory(dir);
foreach (var f in Directory.GetFiles(dir, "*.db*")) File.Delete(f);

var eng = new Engine(dir);
var ses = new Session();
ses.Db = ses.LoginDb = eng.EnsureDb("SyriTiaV2");
var ctx = new Ctx { S = ses, Db = ses.Db, O = new NoOut() };
foreach (var file in args.Skip(1))
{
	foreach (var batch in Regex.Split(File.ReadAllText(file), @"^[ \t]*GO[ \t]*(?:\d+[ \t]*)?;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
	{
		if (string.IsNullOrWhiteSpace(batch)) continue;
		try { lock (eng) eng.RunBatch(batch, ctx); }
		catch (Exception e)
		{
			string line = batch.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l != "" && !l.StartsWith("--")) ?? "";
			Console.WriteLine($"{Path.GetFileName(file)}: error in batch \"{line}\": {e.Message}");
		}
		ctx.Db = ses.Db;
	}
}
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
	var client = listener.AcceptTcpClient();
	client.NoDelay = true;
	new Thread(new Tds(client, eng).Run) { IsBackground = true }.Start();
}
