// The tests' own setup: the game server stand-in on a free loopback port (the game reaches it
// through http_proxy), and a game run from the host's own scene code in a save folder of its own.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Community.CsharpSqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Server
{
	[ModuleInitializer]
	internal static void Start()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		var app = GameServer.Create("http://127.0.0.1:" + port, TextWriter.Null);
		app.StartAsync().Wait();
		AppDomain.CurrentDomain.ProcessExit += (s, e) => app.StopAsync().Wait();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1");
		Environment.SetEnvironmentVariable("NO_PROXY", "127.0.0.1");
		UnityEngine.Debug.Output = TextWriter.Null;
	}

	/// <summary>The requests received since the mark, for one path (waiting up to two seconds for the first).</summary>
	public static (string path, System.Collections.Generic.Dictionary<string, string> form)[] Received(string path, int since = 0)
	{
		var until = DateTime.UtcNow.AddSeconds(2);
		while (!GameServer.Requests.Skip(since).Any(r => r.path == path) && DateTime.UtcNow < until) System.Threading.Thread.Sleep(20);
		return GameServer.Requests.Skip(since).Where(r => r.path == path).ToArray();
	}

	public static int Mark => GameServer.Requests.Count;
}

/// <summary>A game as the host runs it, in a fresh save folder.</summary>
sealed class Game : IDisposable
{
	public readonly Session Session;
	public readonly string Save;

	/// <summary>seed: SQL run on the save (keyed as the game keys it) before the game starts.</summary>
	public Game(string seed = null, int randomSeed = 1, string save = null)
	{
		UnityEngine.Random.InitState(randomSeed);
		Save = save ?? Path.Combine(Path.GetTempPath(), "clicker-test-" + Guid.NewGuid().ToString("N"));
		Session = new Session(Save);
		if (seed != null) Seed(seed);
		Session.Start();
	}

	public void Seed(string sql)
	{
		var path = Path.Combine(Save, Scenes.DbName);
		if (!File.Exists(path)) File.Copy(Path.Combine(Application.streamingAssetsPath, Scenes.DbName), path);
		Sqlite3.sqlite3_open(path, out var db);
		Sqlite3.sqlite3_key(db, "abc", 3);
		string error = null;
		Assert.Equal(Sqlite3.SQLITE_OK, Sqlite3.sqlite3_exec(db, sql, null, null, ref error));
		Sqlite3.sqlite3_close(db);
	}

	public static T Find<T>() where T : class => EngineHost.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);
	public MyGameManager Manager => Find<MyGameManager>();
	public System.Numerics.BigInteger Money => Field<System.Numerics.BigInteger>(Manager, "money");
	public Player Player => Field<Player>(Manager, "player");
	public static string Text(string name) => Session.Text(name);
	public static bool Active(string name) => Session.Find(name).activeInHierarchy;
	public bool PanelOpen(string field) => Field<UIPanel>(Manager, field).gameObject.activeInHierarchy;
	public static int Count(string name) => EngineHost.Objects.Count(g => g.name == name);

	/// <summary>Taps the battle until the stage progress label shows the count.</summary>
	public void KillUntil(string progress, int maxTaps = 100)
	{
		for (int i = 0; i < maxTaps && Text("StageProgressLabel") != progress; i++) Tap("Untagged/TapAttackErea");
		Assert.Equal(progress, Text("StageProgressLabel"));
	}
	public static T Field<T>(object target, string name) => (T)Scenes.Get(target, name);
	public void Tap(string id, int times = 1) { for (int i = 0; i < times; i++) Assert.True(Session.Tap(id), "no " + id); }
	public void Wait(float seconds) => Session.Wait(seconds);

	public void Dispose()
	{
		EngineHost.Reset();
		try { Directory.Delete(Save, true); } catch (IOException) { }
	}

	public void Keep() => EngineHost.Reset();
}
