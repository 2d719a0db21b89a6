// The host's part of a run: the paths, the editor's database step, the scenes, the frames and the
// player's input. Commands come in as text, one a line, and their answers go out as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Community.CsharpSqlite;
using UnityEngine;

public class Session
{
	public const float FrameTime = 1f / 30f;

	public Session(string saveDirectory, string streamingAssets = null)
	{
		EngineHost.Reset();
		Application.persistentDataPath = Path.GetFullPath(saveDirectory);
		Directory.CreateDirectory(Application.persistentDataPath);
		Application.streamingAssetsPath = streamingAssets ?? Path.Combine(RepositoryRoot(), "StreamingAssets");
		MakeDatabase();
		EngineHost.RegisterScene(0, Scenes.BuildStart);
		EngineHost.RegisterScene(1, Scenes.BuildGame);
	}

	/// <summary>Loads scene 0, which loads the game, and runs until the game has set itself up.</summary>
	public void Start()
	{
		EngineHost.LoadScene(0);
		Wait(1f);
	}

	static string RepositoryRoot()
	{
		for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			if (File.Exists(Path.Combine(dir.FullName, "StreamingAssets", "clicker.sql"))) return dir.FullName;
		return Directory.GetCurrentDirectory();
	}

	/// <summary>The editor's step: builds the database from the SQL file when it is missing or older, then keys it.</summary>
	static void MakeDatabase()
	{
		var sql = Path.Combine(Application.streamingAssetsPath, "clicker.sql");
		var db = Path.Combine(Application.streamingAssetsPath, Scenes.DbName);
		if (File.Exists(db) && File.GetLastWriteTimeUtc(db) >= File.GetLastWriteTimeUtc(sql)) return;
		File.Delete(db);
		Sqlite3.sqlite3_open(db, out var handle);
		string error = null;
		if (Sqlite3.sqlite3_exec(handle, File.ReadAllText(sql), null, null, ref error) != Sqlite3.SQLITE_OK) throw new InvalidDataException(error);
		Sqlite3.sqlite3_close(handle);
		KeyTool(db, "NewSetKey");
	}

	/// <summary>SQlitePassWordSetter on a file, in a state, run as the Inspector runs it (OnValidate).</summary>
	public static void KeyTool(string file, string state)
	{
		SQlitePassWordSetter setter = null;
		EngineHost.Build(() => setter = Scenes.Obj("SQlitePassWordSetter").AddComponent<SQlitePassWordSetter>());
		Scenes.Set(setter, "enabled", true, "dbName", Path.GetFullPath(file), "testOpenTableName", "mst_game", "dbPosi", 0,
			"passWordState", (int)Enum.Parse(Scenes.Get(setter, "passWordState").GetType(), state));
		EngineHost.Validate(setter);
		UnityEngine.Object.Destroy(setter.gameObject);
	}

	/// <summary>The purchase test screen: loads the user and asks to buy diamond1.</summary>
	public string PurchaseTest()
	{
		UnityEngine.UI.Text text = null;
		EngineHost.Build(() => text = Scenes.Obj("PurchaseText").AddComponent<UnityEngine.UI.Text>());
		var test = text.gameObject.AddComponent<Test>();
		test.text = text;
		test.Puchase();
		for (int i = 0; i < 300 && !text.text.Contains("Success") && !text.text.Contains("Failure"); i++) EngineHost.Step(FrameTime);
		return text.text.Trim();
	}

	public void Wait(float seconds)
	{
		for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) EngineHost.Step(FrameTime);
	}

	/// <summary>What a finger could tap now: active colliders, as tag/name.</summary>
	public IEnumerable<GameObject> Tappables() => EngineHost.Objects
		.Where(g => g.activeInHierarchy && (g.GetComponent<Collider2D>() is Collider2D c2 && c2.enabled || g.GetComponent<BoxCollider>() is BoxCollider c3 && c3.enabled))
		.Where(g => g.name != "GroundCollider" && g.name != "TapMunuErea" && g.tag != "tapIgnore" && g.tag != "menuIcon");

	static string Id(GameObject g) => g.tag + "/" + g.name;

	/// <summary>Press and release over the object, one frame each, as a finger would.</summary>
	public bool Tap(string id)
	{
		var target = Tappables().FirstOrDefault(g => Id(g) == id) ?? Tappables().FirstOrDefault(g => g.name == id);
		if (target == null) return false;
		Input.Press(target.transform.position);
		EngineHost.Step(FrameTime);
		Input.Release();
		EngineHost.Step(FrameTime);
		return true;
	}

	/// <summary>The menu scroll stops on icon n and RayShot is sent, as NGUI's centring would; then the panel fades over.</summary>
	public void Menu(int n)
	{
		var ray = Find("RayShotObje");
		var grid = Find("MenuIconGrid").transform;
		var icon = grid.GetChild(n);
		grid.position += new Vector3(ray.transform.position.x - icon.position.x, ray.transform.position.y - icon.position.y, 0);
		ray.SendMessage("RayShot");
		Wait(0.5f);
	}

	public static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(g => g.name == name);

	public static string Text(string name) => Find(name)?.GetComponent<UILabel>()?.text;

	/// <summary>The texts of the active labels under root, and the names of its shown plain objects (a purchase's failure, say).</summary>
	static string Texts(GameObject root) => string.Join(" | ", root.GetComponentsInChildren<UILabel>()
		.Where(l => l.enabled && l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)).Select(l => l.text.Replace("\n", " "))
		.Concat(root.transform.Cast<Transform>().Where(c => c.gameObject.activeSelf && c.GetComponent<Behaviour>() == null).Select(c => c.name)));

	/// <summary>What the screen shows: the counters, the enemy, the open menu panel's rows and any open message.</summary>
	public string Show()
	{
		var s = new StringBuilder();
		s.AppendLine($"money {Text("MoneyLabel")}  stage {Text("StageLabel1")?.Replace("\n", " ")}  progress {Text("StageProgressLabel")}");
		var boss = Find("BossTime").GetComponent<UILabel>();
		s.AppendLine($"enemy HP {Text("EnemyHP")}" + (boss.enabled ? "  boss time " + boss.text : "") + $"  boss button {(Find("TryBossButton").activeSelf ? Text("TryBossButtonLabel") : "-")}");
		s.AppendLine($"tap damage {Text("PlayerDpsLabel")}  DPS {Text("HelperDpsLabel")}");
		var panel = Enumerable.Range(0, 5).FirstOrDefault(i => Find("MenuPanel" + i).activeSelf);
		s.AppendLine("menu panel " + panel);
		foreach (Transform row in Find("MenuPanel" + panel).transform)
			if (row.GetComponent<BoxCollider>() != null) s.AppendLine("  " + Id(row.gameObject) + ": " + Texts(row.gameObject));
		var manager = EngineHost.Objects.Select(g => g.GetComponent<MyGameManager>()).First(m => m != null);
		foreach (var name in new[] { "confirmationPanel", "BuyMasseagePanel", "FailureMessagePanel", "crystalPanel", "prestagePanel" })
			if (((UIPanel)Scenes.Get(manager, name)).gameObject is GameObject p && p.activeInHierarchy) s.AppendLine(name + ": " + Texts(p));
		if (Find("PleaseWaitPanel").activeInHierarchy) s.AppendLine("Please wait");
		if (Find("CourseFromTimeMoneyButton").activeSelf) s.AppendLine("idle coins offered: tap course/CourseFromTimeMoneyButton");
		return s.ToString().TrimEnd();
	}

	/// <summary>Runs one command; the answer, or null for quit.</summary>
	public string Execute(string line)
	{
		var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return string.Empty;
		switch (parts[0])
		{
			case "list": return string.Join("\n", Tappables().Select(Id).Distinct().OrderBy(x => x));
			case "tap": return parts.Length > 1 && Tap(parts[1]) ? "tapped " + parts[1] : "nothing to tap: " + string.Join(" ", parts.Skip(1));
			case "menu" when parts.Length > 1 && int.TryParse(parts[1], out int n) && n >= 0 && n < Find("MenuIconGrid").transform.Cast<Transform>().Count():
				Menu(n); return "menu " + parts[1];
			case "wait" when parts.Length > 1 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Wait(seconds); return "waited " + parts[1] + " s";
			case "show": return Show();
			case "pause": EngineHost.Broadcast("OnApplicationPause", true); return "paused";
			case "resume": EngineHost.Broadcast("OnApplicationPause", false); Wait(FrameTime); return "resumed";
			case "quit": EngineHost.Broadcast("OnApplicationQuit"); return null;
			case "purchase": return PurchaseTest();
			case "key" when parts.Length > 2 && new[] { "NewSetKey", "ReKey", "RejectKey" }.Contains(parts[2]): KeyTool(parts[1], parts[2]); return "key tool ran: " + parts[2] + " " + parts[1];
			default: return "commands: list, tap TAG/NAME, menu N, wait S, show, pause, resume, quit, purchase, key FILE NewSetKey|ReKey|RejectKey";
		}
	}
}
