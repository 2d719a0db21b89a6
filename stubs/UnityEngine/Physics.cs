// Stand-in for the Unity engine (not a rebuilt engine): box colliders, rays, a falling
// Rigidbody2D, the camera's plain mapping, and the value-only components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract (Vector2 min, Vector2 max) Bounds { get; }
		internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.isPrefab;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		internal override (Vector2, Vector2) Bounds
		{
			get
			{
				var s = transform.lossyScale;
				var c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
				var h = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
				return (c - h, c + h);
			}
		}
	}

	public class Collider : Behaviour
	{
		internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.isPrefab;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
		public Transform transform => collider ? collider.transform : null;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider ? collider.transform : null;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject => collider.gameObject;
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1, drag, angularDrag, mass = 1;
		public Vector2 velocity;
		internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();
		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass * (mode == ForceMode2D.Force ? Physics2D.fixedStep : 1f);
	}

	public static class Physics2D
	{
		internal const float fixedStep = 0.02f;
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static IEnumerable<Collider2D> All => EngineHost.Objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => RaycastAll(origin, direction, distance).FirstOrDefault();
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			var hits = new List<RaycastHit2D>();
			foreach (var c in All)
			{
				var (min, max) = c.Bounds;
				// The direction is not normalized, so distance counts lengths of direction rather
				// than world units as in Unity; a direction of (2, 0) with distance 5 reaches 10
				// units.
				if (Slab(new[] { origin.x, origin.y }, new[] { direction.x, direction.y }, new[] { min.x, min.y }, new[] { max.x, max.y }, distance) is float d)
					hits.Add(new RaycastHit2D { collider = c, distance = d });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		internal static float? Slab(float[] o, float[] dir, float[] min, float[] max, float distance)
		{
			double t0 = 0, t1 = distance;
			for (int i = 0; i < o.Length; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < min[i] || o[i] > max[i]) return null; continue; }
				double a = (min[i] - o[i]) / dir[i], b = (max[i] - o[i]) / dir[i];
				t0 = Math.Max(t0, Math.Min(a, b));
				t1 = Math.Min(t1, Math.Max(a, b));
				if (t0 > t1) return null;
			}
			return (float)t0;
		}

		/// <summary>Bodies fall under gravity; meeting a solid collider stops them and sends OnCollisionEnter2D once.</summary>
		internal static void Simulate(float dt)
		{
			var solids = All.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
			foreach (var body in EngineHost.Objects.SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList())
			{
				body.velocity += gravity * body.gravityScale * dt;
				body.velocity *= 1f / (1f + body.drag * dt);
				var t = body.transform;
				var before = t.position;
				t.position = before + (Vector3)(body.velocity * dt);
				var own = body.GetComponent<Collider2D>();
				var (min, max) = own ? own.Bounds : ((Vector2)t.position, (Vector2)t.position);
				foreach (var s in solids)
				{
					var (smin, smax) = s.Bounds;
					bool overlap = min.x <= smax.x && max.x >= smin.x && min.y <= smax.y && max.y >= smin.y;
					if (!overlap) { body.touching.Remove(s); continue; }
					t.position = before;
					body.velocity = Vector2.zero;
					if (body.touching.Add(s)) body.SendMessage("OnCollisionEnter2D", new Collision2D { collider = s }, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public static class Physics
	{
		static IEnumerable<RaycastHit> Hits(Ray ray, float distance)
		{
			foreach (var c in EngineHost.Objects.SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.Live).ToList())
			{
				var s = c.transform.lossyScale;
				var center = c.transform.position + Vector3.Scale(c.center, s);
				var h = new Vector3(Math.Abs(c.size.x * s.x), Math.Abs(c.size.y * s.y), Math.Abs(c.size.z * s.z)) / 2;
				// A box that holds the ray origin is hit at distance 0, whereas Unity's 3D
				// raycasts skip colliders the origin starts inside; the direction is also not
				// normalized here.
				var d = Physics2D.Slab(new[] { ray.origin.x, ray.origin.y, ray.origin.z }, new[] { ray.direction.x, ray.direction.y, ray.direction.z },
					new[] { center.x - h.x, center.y - h.y, center.z - h.z }, new[] { center.x + h.x, center.y + h.y, center.z + h.z }, distance);
				if (d is float dist) yield return new RaycastHit { collider = c, distance = dist };
			}
		}
		public static RaycastHit[] RaycastAll(Ray ray) => Hits(ray, float.MaxValue).OrderBy(h => h.distance).ToArray();
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = Hits(ray, maxDistance).OrderBy(h => h.distance).FirstOrDefault();
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit, float.MaxValue);
	}

	/// <summary>Screen and world share x and y; a screen ray looks along +z from the camera.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Any active tagged object with a Camera counts, whether or not that Camera is enabled,
		/// while Unity's main takes the first enabled camera with that tag.
		/// </summary>
		public static Camera main => EngineHost.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
		public Rect rect = new Rect(0, 0, 1, 1);
		public bool orthographic;
		public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
		public Vector3 WorldToScreenPoint(Vector3 p) => p;
		public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward);
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	/// <summary>Keeps the state it was told to play; the host may set it.</summary>
	public class Animator : Behaviour
	{
		public int currentState = StringToHash("Base Layer.Idel");
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (var ch in name) h = (h ^ ch) * 16777619;
				return h;
			}
		}
		public void Play(int stateNameHash) => currentState = stateNameHash;
		public void Play(string stateName) => Play(StringToHash(stateName));
		public void SetBool(string name, bool value) => bools[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = currentState };
	}

	public class Animation : Behaviour { }
	public class ParticleSystem : Component
	{
		public float startSize = 1;
		public int emitted;
		public void Emit(int count) => emitted += count;
	}
	public class Light : Behaviour
	{
		public float range = 10;
		public Color color = Color.white;
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public int oneShots;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c) => oneShots++;
	}
	public class Material : Object
	{
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	}
	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
	}
	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}
	public class TextMesh : Component
	{
		public string text;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }
	public class Texture : Object
	{
		public FilterMode filterMode;
	}
	public class Texture2D : Texture
	{
		public byte[] data;
		/// <summary>
		/// Width, height, format and mipmap are ignored.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		/// <summary>
		/// Keeps the raw bytes and always reports success, unlike Unity, which decodes PNG or JPG
		/// data and returns false when it cannot.
		/// </summary>
		public bool LoadImage(byte[] bytes) { data = bytes; return true; }
	}
	public class TextAsset : Object
	{
		public string text;
		public byte[] bytes;
	}
}
