/*
 * Checks the purchase test screen against the test server and store, and the database key tool and
 * the SQliteToClass query tool against real SQLite files in a temporary folder created for each
 * test. The constructor creates the folder and routes Debug output into log, where the key tool
 * tests look for their success and error messages. Dispose restores the output, resets EngineHost
 * and deletes the folder. PlainDatabase builds an unkeyed one-row file and Readable tries a SELECT
 * with or without a key. QueryTool, Write and Money wrap SQliteToClass so that each query is made
 * between its own open and close.
 */
using System;
using System.IO;
using System.Linq;
using Community.CsharpSqlite;
using UnityEngine;
using Xunit;

/// <summary>The purchase test screen, the key tool and the query tool.</summary>
public class ToolTests : IDisposable
{
	/// <summary>
	/// The GUID suffix keeps separate test instances from sharing a folder.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "clicker-tool-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter log = new StringWriter();

	public ToolTests()
	{
		Directory.CreateDirectory(folder);
		UnityEngine.Debug.Output = log;
	}

	public void Dispose()
	{
		UnityEngine.Debug.Output = TextWriter.Null;
		EngineHost.Reset();
		Directory.Delete(folder, true);
	}

	[Fact]
	public void ThePurchaseTestScreenShowsTheUserAndFailureFromTheUnpaidStore()
	{
		using (var game = new Game())
		{
			var text = game.Session.PurchaseTest();
			Assert.Matches(@"id : \d+", text);
			Assert.Contains("BillingProductId : diamond1", text);
			Assert.EndsWith("Failure", text);
		}
		// An id the server does not know gets a status-false reply: the screen buys for nobody.
		var save = Path.Combine(folder, "stranger");
		Directory.CreateDirectory(save);
		// The Game reads its id from GenerateId.txt in the given save folder, so writing "unknown"
		// first makes the session use that id.
		File.WriteAllText(Path.Combine(save, "GenerateId.txt"), "unknown");
		int mark = Server.Mark;
		using var stranger = new Game(save: save);
		Assert.DoesNotContain("id :", stranger.Session.PurchaseTest());
		// No billing/purchase post after mark means the purchase never reached the server.
		Assert.Empty(Server.Received("billing/purchase", mark));
	}

	[Fact]
	public void APaidPurchaseIsPostedToTheServerAndSucceeds()
	{
		using var game = new Game();
		int mark = Server.Mark;
		// The reset in finally keeps a failed assertion from leaving the store answering paid for
		// later tests.
		Store.PlayStore.AnswerPaidForTests(true);
		try { Assert.EndsWith("Success", game.Session.PurchaseTest()); }
		finally { Store.PlayStore.AnswerPaidForTests(false); }
		var post = Server.Received("billing/purchase", mark).Single().form;
		Assert.Equal("diamond1", post["productId"]);
		// The posted generateId must equal the one saved in the game's GenerateId.txt.
		Assert.Equal(File.ReadAllText(Path.Combine(game.Save, "GenerateId.txt")), post["generateId"]);
	}

	string PlainDatabase()
	{
		var path = Path.Combine(folder, "plain.db");
		Sqlite3.sqlite3_open(path, out var db);
		string error = null;
		// money is stored as TEXT '7', so query results come back as the string "7".
		Sqlite3.sqlite3_exec(db, "CREATE TABLE mst_game (money TEXT); INSERT INTO mst_game VALUES ('7');", null, null, ref error);
		Sqlite3.sqlite3_close(db);
		return path;
	}

	static bool Readable(string path, string key)
	{
		Sqlite3.sqlite3_open(path, out var db);
		if (key != null) Sqlite3.sqlite3_key(db, key, key.Length);
		string error = null;
		int rc = Sqlite3.sqlite3_exec(db, "SELECT * FROM mst_game;", null, null, ref error);
		Sqlite3.sqlite3_close(db);
		// Only SQLITE_OK counts as readable. A missing or wrong key makes the SELECT fail, and the
		// handle is closed either way.
		return rc == Sqlite3.SQLITE_OK;
	}

	[Fact]
	public void NewSetKeyKeysAPlainDatabaseSoOnlyTheKeyOpensIt()
	{
		var path = PlainDatabase();
		Session.KeyTool(path, "NewSetKey");
		Assert.Contains("db setKey Success", log.ToString());
		Assert.False(Readable(path, null));
		// "abd", one character off, fails while "abc" opens what NewSetKey wrote.
		Assert.False(Readable(path, "abd"));
		Assert.True(Readable(path, "abc"));
	}

	[Fact]
	public void ReKeyKeepsTheKeyAndRejectKeyRemovesIt()
	{
		var path = PlainDatabase();
		Session.KeyTool(path, "NewSetKey");
		Session.KeyTool(path, "ReKey");
		Assert.Contains("db setReKey Success", log.ToString());
		// After ReKey the file still refuses to open without a key.
		Assert.False(Readable(path, null));
		Session.KeyTool(path, "RejectKey");
		Assert.Contains("db ReJectKey Success", log.ToString());
		Assert.True(Readable(path, null));
		Assert.DoesNotContain("Fiaer!!!", log.ToString());
	}

	[Fact]
	public void TheKeyToolOnAMissingFileSaysSo()
	{
		Session.KeyTool(Path.Combine(folder, "missing.db"), "NewSetKey");
		Assert.Contains("db is not exit!!!", log.ToString());
		// The tool reports the missing file and does not create it.
		Assert.False(File.Exists(Path.Combine(folder, "missing.db")));
	}

	/// <summary>
	/// Gets the result array through its Rows method, which QuerySend is given by name, and sits on
	/// the same GameObject as the tool.
	/// </summary>
	sealed class Receiver : MonoBehaviour
	{
		public object[] rows;
		void Rows(object[] message) => rows = message;
	}

	/// <summary>An SQliteToClass copying from a StreamingAssets folder of the test's own.</summary>
	SQliteToClass QueryTool(bool exitDelete, out Receiver receiver)
	{
		Application.streamingAssetsPath = Path.Combine(folder, "assets");
		Application.persistentDataPath = Path.Combine(folder, "save");
		Directory.CreateDirectory(Application.streamingAssetsPath);
		Directory.CreateDirectory(Application.persistentDataPath);
		var source = Path.Combine(Application.streamingAssetsPath, "q.db");
		// The source is built and keyed only if it is not there yet.
		if (!File.Exists(source)) { File.Copy(PlainDatabase(), source); Session.KeyTool(source, "NewSetKey"); }
		SQliteToClass tool = null;
		Receiver r = null;
		EngineHost.Build(() =>
		{
			var go = new GameObject("query");
			tool = go.AddComponent<SQliteToClass>();
			r = go.AddComponent<Receiver>();
			tool.dbName = "q.db";
			// exitDelete is set by name through Scenes.Set.
			Scenes.Set(tool, "exitDelete", exitDelete);
		});
		receiver = r;
		return tool;
	}

	static void Write(SQliteToClass tool, string sql)
	{
		Assert.True(tool.DatabaseOpen());
		tool.QuerySend(sql);
		tool.DatabaseClose();
	}

	static string Money(SQliteToClass tool, Receiver receiver)
	{
		Assert.True(tool.DatabaseOpen());
		tool.QuerySend("SELECT money FROM mst_game;", tool.callback, "Rows");
		tool.DatabaseClose();
		// For one row of one column, rows[0] and rows[1] are both 1, rows[2] holds the values by
		// row and then column, and rows[3] holds the column names.
		Assert.Equal(new object[] { 1, 1 }, receiver.rows.Take(2));
		Assert.Equal("money", ((string[][])receiver.rows[3])[0][0]);
		return ((string[][])receiver.rows[2])[0][0];
	}

	[Fact]
	public void QueriesDeliverRowsAndColumnNamesAndTheCopyIsReplacedOnlyByANewerSource()
	{
		var tool = QueryTool(false, out var receiver);
		tool.QuerySetUp();
		Assert.Equal("7", Money(tool, receiver));
		Write(tool, "UPDATE mst_game SET money='8';");
		tool.QuerySetUp();
		Assert.Equal("8", Money(tool, receiver));
		// The working copy in persistentDataPath is still keyed.
		Assert.False(Readable(Path.Combine(Application.persistentDataPath, "q.db"), null));

		// Setting the source an hour ahead makes it newer than the copy, so QuerySetUp replaces
		// the copy and the 8 reverts to 7.
		File.SetLastWriteTimeUtc(Path.Combine(Application.streamingAssetsPath, "q.db"), DateTime.UtcNow.AddHours(1));
		tool.QuerySetUp();
		Assert.Equal("7", Money(tool, receiver));

		Assert.True(tool.DatabaseOpen());
		tool.QuerySend("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 1001) SELECT i FROM n;", tool.callback, "Rows");
		tool.DatabaseClose();
		// The recursive query yields 1001 rows, so rows[0] is 1001 and the last row, at index
		// 1000, reads "1001".
		Assert.Equal(1001, receiver.rows[0]);
		Assert.Equal("1001", ((string[][])receiver.rows[2])[1000][0]);
	}

	[Fact]
	public void ExitDeleteCopiesAfreshEachTime()
	{
		var tool = QueryTool(true, out var receiver);
		tool.QuerySetUp();
		Write(tool, "UPDATE mst_game SET money='8';");
		tool.QuerySetUp();
		// With exitDelete on, setup copies the source again, so the written 8 is gone.
		Assert.Equal("7", Money(tool, receiver));
	}
}
