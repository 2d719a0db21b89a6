using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scene components on their own.</summary>
public class ComponentTests : IDisposable
{
	public ComponentTests() => EngineHost.Reset();
	public void Dispose() => EngineHost.Reset();

	/// <summary>
	/// Creates a GameObject named name carrying a T inside a build callback, then applies fields as
	/// alternating name and value pairs, as in Make&lt;EffectMove&gt;("effect", "destroyTime", 1f,
	/// ...). made is read only after Build returns, so this relies on Build having run the callback
	/// by then.
	/// </summary>
	static T Make<T>(string name, params object[] fields) where T : MonoBehaviour, new()
	{
		T made = null;
		EngineHost.Build(() =>
		{
			made = new GameObject(name).AddComponent<T>();
			Scenes.Set(made, fields);
		});
		return made;
	}

	/// <summary>
	/// Steps at 30 frames a second for the rounded frame count: Run(0.5f) makes 15 steps of 1/30 s
	/// and Run(0.9f) makes 27, so the total lands on the requested seconds.
	/// </summary>
	static void Run(float seconds)
	{
		for (int i = 0, n = (int)Math.Round(seconds * 30); i < n; i++) EngineHost.Step(1f / 30f);
	}

	/// <summary>
	/// Acts as the target object: TouchObjectGetter is pointed at it with targetFunctionName
	/// "Touched", and the GameObject that call delivers is kept in got for the asserts.
	/// </summary>
	sealed class Receiver : MonoBehaviour
	{
		public GameObject got;
		void Touched(GameObject g) => got = g;
	}

	[Fact]
	public void TouchObjectGetterSendsATapButNotADragOrATapOverNgui()
	{
		Camera camera = null;
		Receiver receiver = null;
		GameObject icon = null;
		EngineHost.Build(() =>
		{
			camera = new GameObject("camera").AddComponent<Camera>();
			camera.transform.position = new Vector3(0, 0, -50);
			receiver = new GameObject("receiver").AddComponent<Receiver>();
			// The icon carries the tag given as touchTargetTag and a collider, so a tap at the
			// origin is expected to find it through the camera.
			icon = new GameObject("icon") { tag = "skill" };
			icon.AddComponent<BoxCollider>();
		});
		// Cancel_DragMove_Distance is 20 while the first gesture moves 50. The same camera is also
		// listed under NGUICameras, which only matters once Cancel_NGUI is switched on below.
		var getter = Make<TouchObjectGetter>("getter", "targetObje", receiver.gameObject, "targetFunctionName", "Touched", "touchTargetTag", "skill",
			"touchTiming", 0, "Cancel_DragMove_Distance", 20f, "EnableCameras", new[] { camera }, "NGUICameras", new[] { camera });
		EngineHost.Step(0.03f);
		Input.Press(new Vector3(0, 0, 0));
		EngineHost.Step(0.03f);
		// The pointer is released 50 units from where it was pressed, past the 20 allowed, so this
		// press counts as a drag and nothing may be sent.
		Input.mousePosition = new Vector3(50, 0, 0);
		Input.Release();
		EngineHost.Step(0.03f);
		Assert.Null(receiver.got);
		// A press and release at one point is a tap, and the tagged icon must reach Touched.
		Input.Press(Vector3.zero);
		EngineHost.Step(0.03f);
		Input.Release();
		EngineHost.Step(0.03f);
		Assert.Same(icon, receiver.got);

		receiver.got = null;
		// With Cancel_NGUI on, the camera listed under NGUICameras claims the same tap, so the
		// receiver must stay empty.
		Scenes.Set(getter, "Cancel_NGUI", true);
		Input.Press(Vector3.zero);
		EngineHost.Step(0.03f);
		Input.Release();
		EngineHost.Step(0.03f);
		Assert.Null(receiver.got);
	}

	[Fact]
	public void OneShotTextShowsMovesFadesAndGoes()
	{
		var label = Make<UILabel>("text");
		label.fontSize = 20;
		var text = label.gameObject.AddComponent<OneShotText>();
		Scenes.Set(text, "UIlabel", label);
		// MoveText takes these in order: duration 1 s, start, end, text, colour, a font scale of
		// 1.5 (20 becomes the asserted 30), and a vector whose x of 2 the label is expected to
		// keep while it moves.
		label.SendMessage("MoveText", new object[] { 1f, Vector3.zero, new Vector3(0, 1, 0), "12", Color.red, 1.5f, new Vector3(2, 0, 0) });
		Assert.Equal("12", label.text);
		Assert.Equal(30, label.fontSize);
		// Half the duration puts y about halfway from 0 to 1.
		Run(0.5f);
		Assert.InRange(label.transform.position.y, 0.4f, 0.6f);
		Assert.Equal(2f, label.transform.position.x, 3);
		// 0.6 s more passes the 1 s duration, so the label must have been destroyed.
		Run(0.6f);
		Assert.False(label);

		var lerped = Make<UILabel>("lerped");
		Scenes.Set(lerped.gameObject.AddComponent<OneShotText>(), "UIlabel", lerped);
		// Start and end are swapped here: y falls from 1 toward 0, so at half time it is still
		// well above 0.1, while x stays at 2.
		lerped.SendMessage("MoveText", new object[] { 1f, new Vector3(0, 1, 0), Vector3.zero, "3", Color.red, 1f, new Vector3(2, 0, 0) });
		Run(0.5f);
		Assert.Equal(2f, lerped.transform.position.x, 3);
		Assert.True(lerped.transform.position.y > 0.1f);
	}

	[Fact]
	public void SlideFedeTextSlidesALetterPerCharacterAndRemovesThem()
	{
		GameObject letter = null, parent = null;
		EngineHost.Build(() =>
		{
			letter = new GameObject("letter");
			letter.AddComponent<UISprite>();
			parent = new GameObject("parent");
		});
		// Registering letter as a prefab makes its copies appear as "letter(Clone)", which is how
		// the asserts find them.
		EngineHost.Prefab(letter);
		var slide = Make<SlideFedeText>("slide", "LabelPrefab", letter, "parent", parent.transform, "slideTime", 0.3f, "waitingTime", 0.5f, "nextCharaSlideTime", 0.1f, "StartEndX", 400f);
		// One letter sprite per character, named in lower case as text_b, text_o and so on. Taking
		// the 65 as the gap between letters, four letters centred on 0 sit at -97.5, -32.5, 32.5
		// and 97.5, hence the asserted minimum.
		slide.OneAtTimeSliderText("BOSS", new Vector3(0, 124, 0), Vector3.one, 65);
		Run(0.9f);
		var letters = EngineHost.Objects.Where(g => g.name == "letter(Clone)").ToArray();
		Assert.Equal(4, letters.Length);
		Assert.Equal(new[] { "text_b", "text_o", "text_s", "text_s" }, letters.OrderBy(l => l.transform.localPosition.x).Select(l => l.GetComponent<UISprite>().spriteName));
		Assert.Equal(-97.5f, letters.Min(l => l.transform.localPosition.x), 1);
		// Three more seconds must be enough for every letter copy to be removed.
		Run(3);
		Assert.DoesNotContain(EngineHost.Objects, g => g.name == "letter(Clone)");

		// Reusing the same component checks that a second, five-letter word lays out its own
		// letters after the first set is gone.
		slide.OneAtTimeSliderText("STAGE", Vector3.zero, Vector3.one, 65);
		Run(0.9f);
		Assert.Equal(new[] { "text_s", "text_t", "text_a", "text_g", "text_e" }, EngineHost.Objects.Where(g => g.name == "letter(Clone)")
			.OrderBy(l => l.transform.localPosition.x).Select(l => l.GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void EffectMoveTravelsThenLeavesItsEndEffect()
	{
		GameObject end = null;
		EngineHost.Build(() => end = new GameObject("end"));
		EngineHost.Prefab(end);
		// Moving along +x for destroyTime 1 s, the effect should be near x 0.5 at half time.
		var effect = Make<EffectMove>("effect", "destroyTime", 1f, "translateDirection", new Vector3(1, 0, 0), "endEffect", end);
		Run(0.5f);
		Assert.InRange(effect.transform.position.x, 0.4f, 0.55f);
		// Past 1 s the effect is destroyed, and a copy of the end prefab, "end(Clone)", must
		// exist.
		Run(0.6f);
		Assert.False(effect);
		Assert.Contains(EngineHost.Objects, g => g.name == "end(Clone)");
	}

	[Fact]
	public void TheTreasureWalksInWaitsAndWalksBackOut()
	{
		// With maxFrontX 1 and walkSpeed 1, the walk in takes about a second. So after 1.2 s x
		// sits between 1 and 1.1, and the animator shows the hash of "Base Layer.Idel".
		var treasure = Make<TreasureMonster>("treasure", "maxFrontX", 1f, "maxWaitTime", 1f);
		Scenes.Set(treasure, "animator", treasure.gameObject.AddComponent<Animator>(), "walkSpeed", 1f);
		Run(1.2f);
		Assert.InRange(treasure.transform.position.x, 1f, 1.1f);
		Assert.Equal(Animator.StringToHash("Base Layer.Idel"), treasure.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash);
		// After the 1 s wait set by maxWaitTime the walk state is back, and 1.5 s more are
		// expected to take the treasure out and destroy it.
		Run(1f);
		Assert.Equal(Animator.StringToHash("Base Layer.Walk"), treasure.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash);
		Run(1.5f);
		Assert.False(treasure);
	}

	[Fact]
	public void TheTreasureBoxStopsOnTheGroundAndGoes()
	{
		TreasureBox box = null;
		EngineHost.Build(() =>
		{
			var ground = new GameObject("GroundCollider");
			ground.transform.position = new Vector3(0, -1, 0);
			// The ground is centred at y -1 and is 0.2 high, so its top is at -0.9. A box 0.2 high
			// resting on it has its centre at -0.8, the low end of the asserted range.
			ground.AddComponent<BoxCollider2D>().size = new Vector2(10, 0.2f);
			box = new GameObject("box").AddComponent<TreasureBox>();
			box.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			// Gravity is off on the box, so any fall has to come from DropDown itself.
			box.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		});
		box.SendMessage("DropDown");
		Run(1.5f);
		Assert.True(box);
		Assert.InRange(box.transform.position.y, -0.8f, -0.7f);
		// Once at rest, the box is expected to remove itself within another second.
		Run(1);
		Assert.False(box);
	}

	[Fact]
	public void BackgroundScrollScaleLoopAndGridWrap()
	{
		var renderer = Make<UIPanel>("bg").gameObject.AddComponent<Renderer>();
		var background = renderer.gameObject.AddComponent<BackGroundTest>();
		Scenes.Set(background, "renderer", renderer);
		background.StartMove();
		Run(1);
		// After 1 s the texture offset is about -0.1, so it scrolls at roughly 0.1 per second
		// toward negative x.
		Assert.InRange(renderer.sharedMaterial.offsets["_MainTex"].x, -0.11f, -0.09f);
		Run(2);
		// The offset must stop changing once 3 s have passed: the value read at 3 s must equal the
		// one at 4 s.
		var last = renderer.sharedMaterial.offsets["_MainTex"].x;
		Run(1);
		Assert.Equal(last, renderer.sharedMaterial.offsets["_MainTex"].x);

		var scale = Make<scaleTest>("scale");
		Run(0.5f);
		Assert.InRange(scale.transform.localScale.x, 1.1f, 1.9f);

		var panel = Make<UIPanel>("panel");
		var cycler = panel.gameObject.AddComponent<UIGridScroolScycler>();
		// Field names are written as the component spells them. A y below appaerPosi (0) jumps to
		// underPosi (10) with clip offset underClipPosi (2). A y above underPosi (11 here) jumps
		// back to appaerPosi with clip offset appaerClipPosi (1).
		Scenes.Set(cycler, "uipanel", panel, "appaerPosi", 0f, "underPosi", 10f, "appaerClipPosi", 1f, "underClipPosi", 2f, "enabel", true);
		panel.transform.localPosition = new Vector3(0, -1, 0);
		cycler.SendMessage("CyecleCheck");
		Assert.Equal(10f, panel.transform.localPosition.y);
		Assert.Equal(2f, panel.clipOffset.y);
		panel.transform.localPosition = new Vector3(0, 11, 0);
		cycler.SendMessage("CyecleCheck");
		Assert.Equal(0f, panel.transform.localPosition.y);
		Assert.Equal(1f, panel.clipOffset.y);
	}

	[Fact]
	public void SoundManagerFollowsTheSeAndBgmSettings()
	{
		// SettingOn[0] starts false, so the first SEPlay must play nothing. Setting it true lets
		// the next one through, counted as one one-shot.
		var setting = Make<SettingManager>("setting", "SettingOn", new[] { false, true, true, true, false, false });
		var sound = Make<SoundManager>("sound");
		var audio = sound.gameObject.AddComponent<AudioSource>();
		Scenes.Set(sound, "settingManager", setting, "audioSourse", audio, "seClip", new[] { new AudioClip() }, "bgmClip", new[] { new AudioClip() });
		sound.SEPlay(0);
		Assert.Equal(0, audio.oneShots);
		setting.SettingOn[0] = true;
		sound.SEPlay(0);
		Assert.Equal(1, audio.oneShots);
		// BGMPlay(true) must start the audio source, and BGMPlay(false) must stop it again.
		sound.BGMPlay(true, 0);
		Assert.True(audio.isPlaying);
		sound.BGMPlay(false, 0);
		Assert.False(audio.isPlaying);
	}
}
