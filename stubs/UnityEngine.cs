// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that src/ and the
// example call, written so the game's scripts can build and run here. Player.cs holds its loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Removes a component, or a whole object with its components, at once.</summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			// Unity waits until the end of the frame to destroy an object; here the object leaves
			// the scene list and its components count as destroyed at once.
			if (obj is GameObject go) {
				GameObject.all.Remove(go);
				foreach (var c in go.components) c.destroyed = true;
				go.components.Clear();
			} else if (obj is Component c && !(c is Transform)) {
				c.gameObject.components.Remove(c);
			} else {
				// Destroying a Transform does nothing here; Unity refuses it and logs an error.
				return;
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.kept = true;
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public static GameObject Find(string name) { return all.Find(g => g.name == name); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Player.Added(b);
			return c;
		}

		public void SendMessage(string methodName) { Send(methodName, null, false); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		/// <summary>
		/// A message that no component answers is skipped silently here, while Unity's SendMessage
		/// by default logs an error when there is no receiver.
		/// </summary>
		void Send(string methodName, object value, bool hasValue)
		{
			foreach (var c in components.ToArray()) {
				if (c.destroyed) continue;
				var m = Player.Method(c.GetType(), methodName);
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 0 || !hasValue ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
	}

	/// <summary>No parenting here: localPosition is position.</summary>
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles { get; set; }
		public void Rotate(Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }

		public static float Repeat(float t, float length)
		{
			return Math.Clamp(t - (float)Math.Floor(t / length) * length, 0, length);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// max is excluded here, as NextDouble is below 1, while Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Player.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			// Any object's first Camera counts here, in creation order; Unity's Camera.main is the
			// first enabled camera tagged MainCamera.
			get { return GameObject.all.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>Screen units are world units, measured from the camera's x and y.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position + transform.position; }
	}

	public class Material : Object
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public int sortingOrder { get; set; }
		public Material material { get { return ownMaterial ??= new Material(); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Sprite sprite { get; set; }
	}

	public class Sprite : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>A 1×1 box times the object's scale, centred on its position.</summary>
	public class BoxCollider : Collider
	{
		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			return Math.Abs(a.x - b.x) < (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2
				&& Math.Abs(a.y - b.y) < (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only the flag changes; no particles are emitted.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only the flag changes; unlike Unity, no clip is played.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The load happens at the start of the next frame.</summary>
		public static void LoadScene(int sceneBuildIndex) { Player.pending = sceneBuildIndex; }
	}
}

namespace UnityEngine.UI
{
	internal class Namespace { }
}

namespace UnityEngine.EventSystems
{
	internal class Namespace { }
}
