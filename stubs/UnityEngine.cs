// Stand-in for the Unity engine: what the scripts call, and what a host needs to run them. Not the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static readonly Vector2 zero;
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector2 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => a * d;
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3 { x = v.x, y = v.y };
	}

	public struct Vector3 { // z: no script reads it
		public float x, y;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector2(a.x + b.x, a.y + b.y);
	}

	public struct LayerMask {
		int mask;
		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localPosition => position;
	}

	public class GameObject {
		public static List<GameObject> scene = new();
		public int layer;
		public Transform transform = new();
		List<Component> components = new();
		public GameObject(float x, float y, int layer) { transform.position = new Vector2(x, y); this.layer = layer; scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
		// As the engine calls Awake and Update.
		public static void SendToAll(string method) {
			// Unlike Unity, adding a component here calls no Awake and adds no component that a
			// RequireComponent attribute names; Awake comes only from LoadScene.
			foreach (var o in scene.ToArray())
				foreach (var c in o.components)
					c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Rigidbody2D : Component { }
	public class Collider2D : Component { }
	public class SpriteRenderer : Component { public int sortingOrder; }
	public class CircleCollider2D : Collider2D { public Vector2 offset; public float radius = 0.5f; }
	public struct RaycastHit2D { public Collider2D collider; public Vector2 normal; }

	public static class Physics2D {
		// Sweeps against the scene's circle colliders; one overlapping at the start is hit with the normal -direction.
		public static int CircleCastNonAlloc(Vector2 origin, float radius, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask) {
			int count = 0;
			Vector2 d = direction.normalized;
			foreach (var o in GameObject.scene) {
				var c = o.GetComponent<CircleCollider2D>();
				if (c == null || (layerMask & 1 << o.layer) == 0 || count == results.Length) continue;
				Vector2 p = (Vector2)o.transform.position + c.offset - origin;
				float reach = radius + c.radius, b = Vector2.Dot(p, d);
				float t = b - (float)Math.Sqrt(b * b - p.sqrMagnitude + reach * reach);
				if (p.magnitude <= reach)
					results[count++] = new RaycastHit2D { collider = c, normal = d * -1 };
				else if (t >= 0 && t <= distance)
					results[count++] = new RaycastHit2D { collider = c, normal = (t * d - p).normalized };
			}
			return count;
		}
	}

	/// <summary>
	/// Set by the host, unlike Unity, where deltaTime is read-only and the engine sets it.
	/// </summary>
	public static class Time { public static float deltaTime; }

	// The host sets each frame's axes and held buttons.
	public static class Input {
		static float horizontal, vertical;
		static HashSet<string> held = new(), before = held;
		public static void SetFrame(float h, float v, IEnumerable<string> buttons) { horizontal = h; vertical = v; before = held; held = new(buttons); }
		/// <summary>
		/// An unknown axis name gives 0 here, unlike Unity, which throws for an axis that is not
		/// set up.
		/// </summary>
		public static float GetAxis(string name) => name == "Horizontal" ? horizontal : name == "Vertical" ? vertical : 0;
		public static bool GetButtonDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetButtonUp(string name) => before.Contains(name) && !held.Contains(name);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager {
		// Given by the host: scene i's builder.
		public static Action[] buildScenes;
		static int active;
		public static Scene GetActiveScene() => new Scene { buildIndex = active };
		/// <summary>
		/// Loads at once, Awake included, unlike Unity, where LoadScene completes in the next
		/// frame.
		/// </summary>
		public static void LoadScene(int index) {
			GameObject.scene.Clear();
			active = index;
			buildScenes[index]();
			GameObject.SendToAll("Awake");
		}
	}
}
