/*
 * Exercises the shared Cross helpers one area at a time: string extensions, time and texture
 * conversion, message sending, camera letterboxing, the single-instance object, play-status
 * reporting, and the stored ids. Each test starts and ends with a fresh engine host, so objects,
 * scenes and screen state from one test never reach the next. The tests that write files point the
 * persistent data path at their own temporary folder first and delete it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cross;
using UnityEngine;
using Xunit;

/// <summary>The Cross helpers, and StringCustom's edge cases.</summary>
public class HelperTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so resetting the host here and again in Dispose
	/// isolates every test on both sides.
	/// </summary>
	public HelperTests() => EngineHost.Reset();
	public void Dispose() => EngineHost.Reset();

	/// <summary>
	/// Gives the XML deserializer a public field to fill; the element names in the string below
	/// must match the class and field names.
	/// </summary>
	public class Holder
	{
		public int value;
	}

	[Fact]
	public void StringCustomAppendsSubstringsAndReplacesByItsRules()
	{
		// Appending to an empty receiver yields empty rather than the appended text.
		Assert.Equal(string.Empty, "".Append("a"));
		// Null and empty pieces are skipped, so only "b" and "c" are added.
		Assert.Equal("abc", "a".Append(null, "b", "", "c"));
		Assert.Equal("a1", StringCustom.Append("a", null, 1));
		Assert.True("ABC".CompareLikeSize("abc"));
		Assert.Equal("ab", "abc".SubstringLeft(2));
		// A length past the end is clipped, so the whole string comes back.
		Assert.Equal("abc", "abc".SubstringLeft(9));
		// SubstringMiddle counts positions from 1, so position 2 of "abc" starts at 'b'.
		Assert.Equal("bc", "abc".SubstringMiddle(2));
		Assert.Equal(string.Empty, "abc".SubstringMiddle(4));
		// Starting at position 4 of "abcde" leaves "de", and the requested length of 5 is clipped
		// to what remains.
		Assert.Equal("de", "abcde".SubstringMiddle(4, 5));
		Assert.Equal("bc", "abcde".SubstringMiddle(2, 2));
		Assert.Equal("de", "abcde".SubstringRight(2));
		Assert.False("abc".HasString(""));
		Assert.True("abc".HasString("bc"));
		// Each "#n" takes the n-th argument, and a null argument leaves its placeholder as it is.
		Assert.Equal("x y #2", "#0 #1 #2".OrderReplace("x", "y", null));
		// With two arguments, the "#1" at the front of "#10" is replaced by "B" and the trailing 0
		// is kept.
		Assert.Equal("B0", "#10".OrderReplace("a", "B"));
		var replace = new StringCustom.Replace("a", "b");
		Assert.Equal("bbc", replace.ToReplace("abc"));
		// The reverse maps every "b" back to "a", so "bbc" becomes "aac", not the "abc" it came
		// from.
		Assert.Equal("aac", replace.ToReverseReplace("bbc"));
		Assert.Equal(string.Empty, replace.ToReplace(null));
		Assert.Equal(3, "<Holder><value>3</value></Holder>".ToXmlObject<Holder>().value);
	}

	[Fact]
	public void TimeAndTextureHelpersKeepTheirValues()
	{
		var ticks = TimeCustom.NowTicks;
		Assert.Equal(ticks, TimeCustom.TicksToDateTime(ticks).Ticks);
		var bytes = new byte[] { 1, 2, 3 };
		Assert.Equal(bytes, bytes.ToTexture2D().data);
		// An empty byte array gives no texture at all.
		Assert.Null(new byte[0].ToTexture2D());
		Assert.Equal(FilterMode.Point, TextureCustom.BytesToTexture2D(bytes, FilterMode.Point).filterMode);
		Assert.Null(TextureCustom.TextAssetToTexture2D(null, FilterMode.Point));
		// The pool holds a null entry, a plain Texture named "a" and a Texture2D named "a"; only
		// the last counts as a match.
		var pool = new Cross.ScriptableObject.ObjectPool { asset = new List<UnityEngine.Object> { null, new Texture { name = "a" }, new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = "a" } } };
		Assert.Same(pool.asset[2], pool.GetTexture2D("a"));
		Assert.Null(pool.GetTexture2D("b"));
		var texts = new Cross.ScriptableObject.TextAsset { asset = new List<UnityEngine.TextAsset> { new UnityEngine.TextAsset { name = "t", bytes = bytes } } };
		Assert.Equal(bytes, texts.GetTexture2D("t").data);
	}

	sealed class Receiver : MonoBehaviour
	{
		public object got;
		/// <summary>
		/// Private, so it can only be reached by sending a message by name.
		/// </summary>
		void Got(string value) => got = value;
	}

	[Fact]
	public void CallMethodSendsItsMessageAndAspectHelpersLetterbox()
	{
		Receiver receiver = null;
		Camera camera = null;
		EngineHost.Build(() =>
		{
			receiver = new GameObject("r").AddComponent<Receiver>();
			camera = new GameObject("c").AddComponent<Camera>();
		});
		new CallMethod(receiver.gameObject, "Got", "hello").Call();
		Assert.Equal("hello", receiver.got);
		// A null target must not throw; the test fails if this call raises.
		new CallMethod(null, "Got").Call();

		// On an 800 by 800 screen, a 9:16 target gives a viewport width of 9/16 = 0.5625, the full
		// height, and x = (1 - 0.5625) / 2 = 0.21875 to centre it.
		Screen.width = 800;
		Screen.height = 800;
		try
		{
			AdjustAspect.Adjust(camera, 9, 16);
			Assert.Equal(0.5625f, camera.rect.width, 4);
			Assert.Equal(1f, camera.rect.height, 4);
			Assert.Equal((1 - 0.5625f) / 2, camera.rect.x, 4);
			var adjust2d = camera.gameObject.AddComponent<Adjust2dCamera>();
			// Reset makes the camera orthographic with size 4 and keeps the same letterbox.
			adjust2d.Reset();
			Assert.True(camera.orthographic);
			Assert.Equal(4f, camera.orthographicSize);
			Assert.Equal(0.5625f, camera.rect.width, 4);
		}
		finally
		{
			// Runs even when an assertion fails, so the 800 by 800 screen never leaks into later
			// tests.
			Screen.width = 450;
			Screen.height = 800;
		}
	}

	[Fact]
	public void ASecondUniqueGameobjectIsDestroyedAndTheFirstOutlivesASceneLoad()
	{
		EngineHost.RegisterScene(7, () => new GameObject("unique").AddComponent<UniqueGameobject>());
		// Loading the scene a second time builds a second "unique" object. After one step it must
		// be destroyed, and the first must still be alive and still be the instance.
		EngineHost.LoadScene(7);
		var first = UniqueGameobject.Instance;
		EngineHost.LoadScene(7);
		EngineHost.Step(0.1f);
		Assert.True(first);
		Assert.Same(first, UniqueGameobject.Instance);
		Assert.Single(EngineHost.Objects, g => g.name == "unique");
	}

	sealed class Status : StagePlayStatus { }

	[Fact]
	public void PlayStatusCountsOnlyWhileNotPausedAndFinishesOnce()
	{
		// A folder unique to each run keeps saved files from colliding between tests.
		string folder = Path.Combine(Path.GetTempPath(), "clicker-status-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = folder;
		Utility.GenerateId = "abc";
		GameObject go = null;
		EngineHost.Build(() => go = new GameObject("status"));
		JsonManager.Initialize(go.AddComponent<Status>());
		var status = go.GetComponent<Status>();
		// The 3 and 1 passed here come back as int01 and int02 in the history form.
		status.Play(3, 1);
		// 31 steps of 0.1 s count about 3.1 s; the 3 s stepped while paused must not count, so
		// int05 reports 3.
		for (int i = 0; i < 31; i++) EngineHost.Step(0.1f);
		status.Pause();
		for (int i = 0; i < 30; i++) EngineHost.Step(0.1f);
		int mark = Server.Mark;
		bool done = false;
		status.Finish(Cross.Service.StageResultType.Success, null, null, 8, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, jo => done = true, null, null);
		// A second Finish with no callback must post nothing; Assert.Single below checks there is
		// only one history record.
		status.Finish(Cross.Service.StageResultType.Success, null, null, 8, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
		// Steps for up to 10 s until the first Finish's callback has run.
		for (int i = 0; i < 100 && !done; i++) EngineHost.Step(0.1f);
		var form = Assert.Single(Server.Received("history/insertCommonHistory", mark)).form;
		Assert.Equal("abc", form["string01"]);
		Assert.Equal("3", form["int01"]);
		Assert.Equal("1", form["int02"]);
		Assert.Equal("3", form["int05"]);
		Assert.Equal("8", form["int08"]);
		Directory.Delete(folder, true);
	}

	[Fact]
	public void UtilityKeepsTheGenerateIdInAFileAndTheDeviceIdInPrefs()
	{
		string folder = Path.Combine(Path.GetTempPath(), "clicker-utility-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = folder;
		// A fresh folder has no stored id yet.
		Assert.Null(Utility.GenerateId);
		Utility.GenerateId = "first";
		Utility.GenerateId = "id";
		Assert.Equal("id", Utility.GenerateId);
		// Setting null reads back as an empty string, not null.
		Utility.GenerateId = null;
		Assert.Equal(string.Empty, Utility.GenerateId);
		Utility.DeviceId = "device";
		Assert.Contains("device", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
		Assert.False(string.IsNullOrEmpty(Utility.DeviceId));
		// The directory ends with a separator, so file names can be appended directly.
		Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), Utility.SaveStorageDirectory);
		Directory.Delete(folder, true);
	}
}
