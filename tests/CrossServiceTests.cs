using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Cross;
using UnityEngine;
using Xunit;

/// <summary>Cross.Service against the game server stand-in; JsonOperation's failure paths.</summary>
public class CrossServiceTests : IDisposable
{
	/// <summary>
	/// A GUID in the name keeps each test's save folder apart from every other.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "clicker-cross-" + Guid.NewGuid().ToString("N"));

	public CrossServiceTests()
	{
		EngineHost.Reset();
		Application.persistentDataPath = folder;
		Directory.CreateDirectory(folder);
		GameObject go = null;
		EngineHost.Build(() => go = new GameObject("system"));
		// The SystemHolder given here is the MonoBehaviour later read back as
		// JsonManager.MonoBehaviour and passed to a JsonOperation directly.
		JsonManager.Initialize(go.AddComponent<SystemHolder>());
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(folder, true);
	}

	sealed class SystemHolder : MonoBehaviour { }

	/// <summary>
	/// Steps at most 300 frames of 1/30 s, which is 10 simulated seconds, and stops as soon as done
	/// holds. The final assert fails the test if it never did.
	/// </summary>
	static void Run(Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++) EngineHost.Step(1f / 30f);
		Assert.True(done());
	}

	/// <summary>
	/// Gives call a callback that stores its argument and marks the call answered, then steps
	/// frames until it has been. A call that never invokes that callback fails inside Run; one that
	/// passes it null returns null here.
	/// </summary>
	static T Await<T>(Func<Action<T>, JsonOperation> call) where T : class
	{
		T result = null;
		bool called = false;
		call(r => { result = r; called = true; });
		Run(() => called);
		return result;
	}

	[Fact]
	public void EachCallReachesTheServerAndItsCallbacksGetTheAnswer()
	{
		var user = Await<UserJsonObject>(r => Cross.Service.UserRegister(r));
		Assert.True(user.status);
		// The registered id is stored in Utility.GenerateId and read back, and UpdateInt below is
		// passed it explicitly.
		Utility.GenerateId = user.generateId;
		Assert.Equal(user.generateId, Utility.GenerateId);
		Assert.Equal(user.id, Await<UserJsonObject>(r => Cross.Service.UserLogin(r)).id);
		Assert.Equal("neo", Await<UserJsonObject>(r => Cross.Service.UpdateUserName("neo", r)).userName);
		Assert.Equal("JP", Await<UserJsonObject>(r => Cross.Service.UpdateCountryCode("JP", r)).countryCode);
		for (int i = 1; i <= 10; i++)
		{
			// A copy per pass, so each lambda captures its own index. Slot i is given 100 + i, so
			// int01 to int10 read back as 101 to 110.
			int index = i;
			Await<JsonOperation>(r => Cross.Service.UpdateInt(index, Utility.GenerateId, 100 + index, r, null, null));
		}
		var loaded = Await<UserJsonObject>(r => Cross.Service.LoadUserStatus(r));
		Assert.Equal(new[] { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110 }, new[] { loaded.int01, loaded.int02, loaded.int03, loaded.int04, loaded.int05, loaded.int06, loaded.int07, loaded.int08, loaded.int09, loaded.int10 });
		Assert.Empty(Await<MainJsonObject>(r => Cross.Service.LoadMain(r)).data);
		var time = DateTime.MinValue;
		bool timed = false;
		Cross.Service.LoadServerTime(t => { time = t; timed = true; });
		Run(() => timed);
		// The server time is only checked to lie within a minute of the local clock.
		Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));

		// Requests counted so far. Received skips these, so only the requests made after this
		// point are matched.
		int mark = Server.Mark;
		// Of the many optional arguments, only type 5 and the two numbers are set; the server is
		// expected to receive type as the string "5".
		Assert.NotNull(Await<JsonOperation>(r => Cross.Service.InsertCommonHistory(5, Utility.GenerateId, null, null, 1, 2, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, r, null, null)));
		// StageResultType.Failure is expected to reach the server as resultType "2".
		Assert.NotNull(Await<JsonOperation>(r => Cross.Service.AddStageHistoryPlay(3, 1, 42, Cross.Service.StageResultType.Failure, null, 7, null, null, null, r, null, null)));
		Assert.NotNull(Await<JsonOperation>(r => Cross.Service.UpdateStageHistoryContinue(3, 1, r, null, null)));
		Assert.NotNull(Await<JsonOperation>(r => Cross.Service.UpdateUserDailyHistory(r, null, null)));
		// RegisterReferrerType sends the contents of Referrer.txt in the save folder as
		// referrerType and is expected to delete the file, which the wait below watches for.
		File.WriteAllText(Utility.SaveStorageDirectory + "Referrer.txt", "campaign");
		var referrer = Cross.Service.RegisterReferrerType();
		Run(() => !File.Exists(Utility.SaveStorageDirectory + "Referrer.txt"));
		Assert.Equal("5", Server.Received("history/insertCommonHistory", mark).Single().form["type"]);
		Assert.Equal("2", Server.Received("history/addStageHistoryPlay", mark).Single().form["resultType"]);
		Assert.Equal("campaign", Server.Received("referrer/registerGenerateId", mark).Single().form["referrerType"]);
		Assert.Single(Server.Received("history/updateStageHistoryContinue", mark));
		Assert.Single(Server.Received("history/updateUserDailyHistory", mark));
	}

	[Fact]
	public void CallsThatNeedAnIdFailAtOnceWithoutOne()
	{
		// Every call here gets a null id. Each must fail at once: it returns null, then calls
		// failure with null and then finally.
		int failures = 0, finals = 0;
		Action<JsonOperation> failure = jo => { Assert.Null(jo); failures++; };
		Action<JsonOperation> @finally = jo => finals++;
		Assert.Null(Cross.Service.LoadUserStatus(null, null, failure, @finally));
		Assert.Null(Cross.Service.UserLogin(null, 1, null, failure, @finally));
		Assert.Null(Cross.Service.UpdateUserName(null, "a", null, failure, @finally));
		Assert.Null(Cross.Service.UpdateCountryCode(null, "JP", null, failure, @finally));
		Assert.Null(Cross.Service.UpdateUserDailyHistory(null, null, failure, @finally));
		Assert.Null(Cross.Service.UpdateInt(1, null, 5, null, failure, @finally));
		// RegisterReferrerType takes no callbacks, so only six of the seven calls add to the
		// counts.
		Assert.Null(Cross.Service.RegisterReferrerType());
		Assert.Equal(6, failures);
		Assert.Equal(6, finals);
	}

	static string Outcome(JsonOperation operation)
	{
		string outcome = null;
		operation.Start();
		Run(() => outcome != null);
		return outcome;
	}

	/// <summary>
	/// Builds an operation through JsonManager.Create whose callbacks report "success", "failure "
	/// plus the error, or "finally" to set. The remaining arguments go through as the form.
	/// </summary>
	static JsonOperation Operation(string url, float? limit, Action<string> set, params object[] form) =>
		JsonManager.Create(url, limit, jo => set("success"), jo => set("failure " + jo.Error), jo => set("finally"), form);

	[Fact]
	public void ARequestFailsOnAnErrorReplyAStatusFalseAndATimeOut()
	{
		var results = new System.Collections.Generic.List<string>();
		Action<string> add = r => results.Add(r);
		// A path the server does not serve. The 404 reply must fail the operation, and failure
		// must run before finally.
		Operation("http://api.clicker.example:8080/missing", null, add).Start();
		Run(() => results.Count == 2);
		Assert.StartsWith("failure 404", results[0]);
		Assert.Equal("finally", results[1]);

		results.Clear();
		// With generateId null the server answers with a false status, which the operation reports
		// as the error "status false".
		Operation("http://api.clicker.example:8080/ClickerWeb/rest/history/updateUserDailyHistory", null, add, "generateId", null).Start();
		Run(() => results.Count == 2);
		Assert.Equal(new[] { "failure status false", "finally" }, results);

		results.Clear();
		// Port 0 takes a free port. The listener is started, but nothing ever reads from it or
		// replies, so with a 0.5 s limit the request must end as "failure timeout".
		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			var operation = new JsonOperation(JsonManager.MonoBehaviour, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/", 0.5f, jo => add("success"), jo => add("failure " + jo.Error), jo => add("finally"), new object[0]);
			operation.Start();
			Run(() => results.Count == 2);
			Assert.Equal(new[] { "failure timeout", "finally" }, results);
		}
		finally { silent.Stop(); }
	}
}
