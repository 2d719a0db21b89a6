// Stand-in for iTween (outside code, a small working replacement): tweens that really move,
// scale, turn and shake a transform over the simulated time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutBack, spring }

	enum Kind { Move, Scale, RotateAdd, Shake }

	Kind kind;
	Hashtable args;
	Vector3 from, to;
	float duration = 1f, delay, elapsed;
	bool local, paused;
	LoopType loop;
	/// <summary>
	/// Defaults to easeOutQuad, where iTween's own default is easeOutExpo.
	/// </summary>
	EaseType ease = EaseType.easeOutQuad;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLower()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);
	public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, Kind.RotateAdd, args);
	public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, Kind.Shake, args);
	public static void Stop(GameObject target) { foreach (var t in Of(target)) { t.Finish(false); t.paused = true; Destroy(t); } }
	public static void Pause(GameObject target) { foreach (var t in Of(target)) t.paused = true; }
	public static void Resume(GameObject target) { foreach (var t in Of(target)) t.paused = false; }
	static iTween[] Of(GameObject target) => target.GetComponentsInChildren<iTween>().Where(t => t.gameObject == target && t).ToArray();

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (!target) return;
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.local = args["islocal"] is bool b && b;
		t.duration = Num(args, "time", 1f);
		t.delay = Num(args, "delay", 0f);
		if (args["looptype"] is LoopType l) t.loop = l;
		if (args["easetype"] is EaseType e) t.ease = e;
		// RotateAdd always runs linear here and ignores any easetype given, which iTween would
		// apply.
		if (kind == Kind.Shake || kind == Kind.RotateAdd) t.ease = EaseType.linear;
		t.Begin();
	}

	static float Num(Hashtable h, string key, float fallback) => h.ContainsKey(key) ? Convert.ToSingle(h[key]) : fallback;

	Vector3 Current
	{
		get
		{
			switch (kind)
			{
				case Kind.Scale: return transform.localScale;
				case Kind.RotateAdd: return transform.localEulerAngles;
				default: return local ? transform.localPosition : transform.position;
			}
		}
		set
		{
			switch (kind)
			{
				case Kind.Scale: transform.localScale = value; break;
				case Kind.RotateAdd: transform.localRotation = Quaternion.Euler(value); break;
				default: if (local) transform.localPosition = value; else transform.position = value; break;
			}
		}
	}

	void Begin()
	{
		from = Current;
		to = from;
		if (args["position"] is Vector3 p) to = p;
		if (kind == Kind.RotateAdd || kind == Kind.Shake)
		{
			to = new Vector3(Num(args, "x", 0), Num(args, "y", 0), Num(args, "z", 0));
			if (kind == Kind.RotateAdd) to += from;
		}
		else
		{
			to.x = Num(args, "x", to.x);
			to.y = Num(args, "y", to.y);
			to.z = Num(args, "z", to.z);
		}
	}

	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = duration <= 0 ? 1 : (elapsed - delay) / duration;
		if (t >= 1 && loop != LoopType.none)
		{
			elapsed = delay;
			if (loop == LoopType.pingPong) { var f = from; from = to; to = f; }
			t = 1;
		}
		if (kind == Kind.Shake)
		{
			float k = 1 - Mathf.Clamp01(t);
			Current = from + new Vector3(to.x * (UnityEngine.Random.value * 2 - 1), to.y * (UnityEngine.Random.value * 2 - 1), to.z * (UnityEngine.Random.value * 2 - 1)) * k;
		}
		else Current = Vector3.Lerp(from, to, Ease(Mathf.Clamp01(t)));
		if (t >= 1 && loop == LoopType.none) { Finish(true); Destroy(this); }
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			// easeOutBack and spring fall to the easeOutQuad curve here, so nothing overshoots or
			// springs, unlike in iTween.
			default: return 1 - (1 - t) * (1 - t);
		}
	}

	void Finish(bool arrived)
	{
		if (kind == Kind.Shake) Current = from;
		else if (arrived) Current = to;
	}
}
