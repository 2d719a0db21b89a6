// Stand-in for the Unity engine (not a rebuilt engine): objects, components, transforms and the
// lifecycle that the host drives through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nameValue;
		public virtual string name { get => nameValue; set => nameValue = value; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives only the name; Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() => name;

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (obj) EngineHost.destroyQueue.Add((obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of any object passed in, whereas Unity keeps only root objects and
			// just warns when given a child.
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original) => Instantiate(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (Vector3?)position, rotation);
		static Object Instantiate(Object original, Vector3? position, Quaternion rotation = default)
		{
			var go = original as GameObject ?? ((Component)original).gameObject;
			var clone = EngineHost.Clone(go, position, rotation);
			return original is Component c ? clone.GetComponent(c.GetType()) : clone;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		/// <summary>
		/// A plain field, so any string is accepted; Unity's tag setter rejects tags not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelfValue = true;
		internal bool keepOnLoad, isPrefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObjectValue = this });
			EngineHost.Register(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) EngineHost.ActiveChanged(this, activeInHierarchy);
		}

		public T GetComponent<T>() where T : class => components.FirstOrDefault(c => c is T && !c.destroyed) as T;
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		/// <summary>
		/// Includes inactive objects and destroyed components, whereas Unity's overload without
		/// includeInactive returns only components on active objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class => transform.Walk().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && EngineHost.Call(c, methodName, value, true)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the name only; Unity's GameObject.Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => EngineHost.scene.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.scene.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;
		public GameObject gameObject => gameObjectValue;
		public override string name { get => gameObjectValue.name; set => gameObjectValue.name = value; }
		public Transform transform => gameObjectValue.transform;
		public string tag { get => gameObjectValue.tag; set => gameObjectValue.tag = value; }
		public T GetComponent<T>() where T : class => gameObjectValue.GetComponent<T>();
		public Component GetComponent(Type type) => gameObjectValue.GetComponent(type);
		public T[] GetComponentsInChildren<T>() where T : class => gameObjectValue.GetComponentsInChildren<T>();
		public void SendMessage(string methodName) => gameObjectValue.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObjectValue.SendMessage(methodName, value);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObjectValue.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) EngineHost.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// World position and rotation are kept, but localScale is left as it is; Unity also
		/// adjusts localScale so the world scale is kept.
		/// </summary>
		public Transform parent
		{
			get => parentValue;
			set
			{
				var world = position;
				var rot = rotation;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = world;
				rotation = rot;
			}
		}
		public Transform root => parentValue == null ? this : parentValue.root;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		internal IEnumerable<Transform> Walk() => new[] { this }.Concat(children.SelectMany(c => c.Walk()));

		public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
			set
			{
				if (parentValue == null) { localPosition = value; return; }
				var p = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				var s = parentValue.lossyScale;
				localPosition = new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
			}
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		/// <summary>
		/// Looks only at direct children by name; Unity's Transform.Find also accepts a path with
		/// slashes.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, value, true);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return EngineHost.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) => EngineHost.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		public void Invoke(string methodName, float time) => EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, name = methodName, due = Time.time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
	}

	public class ScriptableObject : Object { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Always true here, while in Unity it is false until the operation finishes.
		/// </summary>
		public bool isDone => true;
	}

	/// <summary>
	/// What Unity's player loop does, driven by the host: scenes, frames, the clock, messages.
	/// </summary>
	public static class EngineHost
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static int building;
		static int? levelToLoad;

		internal class Invocation { public MonoBehaviour owner; public string name; public float due, rate; }

		/// <summary>Registers what a scene file would hold: the builder creates its objects.</summary>
		public static void RegisterScene(int index, Action builder) => builders[index] = builder;

		/// <summary>Builds a scene: objects made in the builder wake only when it has filled them.</summary>
		public static void LoadScene(int index)
		{
			foreach (var go in scene.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
			Build(builders[index]);
		}

		/// <summary>Runs a builder the way a scene loads: Awake and OnEnable after every field is set.</summary>
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building == 0) FlushAwake();
		}

		/// <summary>Ends the world: every object, kept ones too, everything scheduled, and the clock.</summary>
		public static void Reset()
		{
			foreach (var go in scene.ToArray()) DestroyNow(go);
			Time.Reset();
			routines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			pendingAwake.Clear();
			levelToLoad = null;
		}

		/// <summary>Makes an object a prefab: kept out of the scene, only cloned.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			var go = obj as GameObject ?? (obj as Component).gameObject;
			foreach (var t in go.transform.Walk())
			{
				t.gameObject.isPrefab = true;
				scene.Remove(t.gameObject);
				pendingAwake.RemoveAll(m => m.gameObject == t.gameObject);
			}
			return obj;
		}

		public static IEnumerable<GameObject> Objects => scene.Where(g => !g.destroyed);

		internal static void Register(GameObject go) => scene.Add(go);

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour m)) return;
			if (building > 0) pendingAwake.Add(m);
			else if (!c.gameObject.isPrefab && c.gameObject.activeInHierarchy) Wake(m);
		}

		static void FlushAwake()
		{
			var list = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (var m in list)
				if (!m.destroyed && m.gameObject.activeInHierarchy && !m.awoken) Wake(m);
		}

		static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake", null, false);
			if (m.enabled && !m.destroyed) Call(m, "OnEnable", null, false);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (var t in go.transform.Walk())
				foreach (var m in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					if (t.gameObject.isPrefab || !ActiveUpTo(t, go)) continue;
					if (active)
					{
						if (!m.awoken) Wake(m);
						else if (m.enabled) Call(m, "OnEnable", null, false);
					}
					else
					{
						routines.RemoveAll(r => r.owner == m);
						if (m.enabled && m.awoken) Call(m, "OnDisable", null, false);
					}
				}
		}

		/// <summary>Whether every object from t up to, not including, root is active itself.</summary>
		static bool ActiveUpTo(Transform t, GameObject root) => t.gameObject == root || t.gameObject.activeSelf && ActiveUpTo(t.parent, root);

		/// <summary>Calls a message on every behaviour of the scene (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string method, object value = null)
		{
			foreach (var m in Behaviours().ToArray()) Call(m, method, value, value != null);
		}

		/// <summary>Calls OnValidate on a component, as the Inspector does after an edit.</summary>
		public static void Validate(MonoBehaviour m) => Call(m, "OnValidate", null, false);

		static IEnumerable<MonoBehaviour> Behaviours() => scene.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed);

		/// <summary>One frame of the player loop on the simulated clock.</summary>
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (var m in Behaviours().ToArray())
				if (m.enabled && !m.started && !m.destroyed) { m.started = true; Call(m, "Start", null, false); }
			foreach (var m in Behaviours().ToArray())
				if (m.enabled && m.started && !m.destroyed) Call(m, "Update", null, false);
			// Physics runs after Update in this loop, while Unity steps physics, with FixedUpdate,
			// before Update.
			Physics2D.Simulate(deltaTime);
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && Ready(r)) Resume(r);
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time + 1e-4f < i.due || !invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
				Call(i.owner, i.name, null, false);
			}
			if (levelToLoad is int level) { levelToLoad = null; LoadScene(level); }
			foreach (var d in destroyQueue.ToArray())
				if (d.due <= Time.time + 1e-4f) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
		}

		internal static void RequestLoad(int index) => levelToLoad = index;

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var t in go.transform.Walk().ToArray())
				{
					t.gameObject.destroyed = true;
					foreach (var c in t.gameObject.components) c.destroyed = true;
					scene.Remove(t.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, name = name };
			c.stack.Push(routine);
			routines.Add(c);
			Resume(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.waiting)
			{
				case float due: return Time.time + 1e-4f >= due;
				case Coroutine other: return other.done;
				case WWW www: return www.isDone;
				default: return true;
			}
		}

		static void Resume(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				if (!routines.Contains(c)) return;
				if (!top.MoveNext()) { c.stack.Pop(); continue; }
				var y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waiting = y is WaitForSeconds w ? Time.time + w.seconds : y;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}

		static readonly Dictionary<(Type, string, Type, bool), MethodInfo> methods = new Dictionary<(Type, string, Type, bool), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, object value, bool withValue)
		{
			var key = (type, name, value?.GetType(), withValue);
			if (!methods.TryGetValue(key, out var found)) methods[key] = found = Lookup(type, name, value, withValue);
			return found;
		}

		static MethodInfo Lookup(Type type, string name, object value, bool withValue)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
				var match = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && withValue && Accepts(m.GetParameters()[0].ParameterType, value))
					?? ms.FirstOrDefault(m => m.GetParameters().Length == 0)
					?? ms.FirstOrDefault(m => m.GetParameters().Length == 1 && !withValue);
				if (match != null) return match;
			}
			return null;
		}

		static bool Accepts(Type t, object value) => value == null ? !t.IsValueType : t.IsInstanceOfType(value);

		internal static bool Call(Component c, string name, object value, bool withValue)
		{
			var m = FindMethod(c.GetType(), name, value, withValue);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject root;
			try
			{
				root = CloneTree(original, null, map);
				root.name = original.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			}
			finally { building--; }
			if (position is Vector3 p) { root.transform.position = p; root.transform.rotation = rotation; }
			if (building == 0) FlushAwake();
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfValue = src.activeSelfValue };
			map[src] = go;
			map[src.transform] = go.transform;
			var t = go.transform;
			if (parent != null) { t.parent = parent; }
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (var c in src.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObjectValue = go;
				go.components.Add(copy);
				map[c] = copy;
				if (copy is MonoBehaviour m) pendingAwake.Add(m);
			}
			foreach (var child in src.transform.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		static readonly HashSet<Type> engineTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(Transform) };

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (var t = src.GetType(); t != null && !engineTypes.Contains(t); t = t.BaseType)
			{
				if (t == typeof(Behaviour)) { ((Behaviour)dst).enabledValue = ((Behaviour)src).enabledValue; continue; }
				// Copies every field, including private unserialized ones, and shares any
				// referenced object other than arrays and mapped engine objects. Unity's
				// Instantiate copies only serialized fields and clones serializable classes.
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a && !(v is string))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}
	}
}
