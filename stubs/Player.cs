// Stand-in for the Unity engine's player loop: not the engine. A frame is 0.02 s; input is given by
// Click and Drag, and each scene's objects are built through the Layout hook that the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 0.02f;

		/// <summary>Builds the objects of the scene with this index; set by the host.</summary>
		public static Action<int> Layout;
		/// <summary>The index of the scene loaded last.</summary>
		public static int Scene = -1;

		internal static int? pending;
		static int frame;
		static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> started = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int wakeFrame)> routines =
			new List<(MonoBehaviour, IEnumerator, int)>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A method of that name, private or public, declared on the type or a base type.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		static void Call(MonoBehaviour b, string name)
		{
			if (!b.destroyed) Method(b.GetType(), name)?.Invoke(b, null);
		}

		internal static void Added(MonoBehaviour b)
		{
			unstarted.Add(b);
			Call(b, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Resume(owner, routine);
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.destroyed || !routine.MoveNext()) return;
			int frames = routine.Current is WaitForSeconds w ? Math.Max(1, (int)Math.Ceiling(w.seconds / FrameTime - 0.001)) : 1;
			routines.Add((owner, routine, frame + frames));
		}

		/// <summary>Destroys every object, kept ones too, and forgets pending work.</summary>
		public static void Reset()
		{
			foreach (var go in GameObject.all.ToArray()) Object.Destroy(go);
			unstarted.Clear();
			started.Clear();
			routines.Clear();
			touching.Clear();
			pending = null;
		}

		public static void Frame()
		{
			if (pending is int scene) {
				pending = null;
				foreach (var go in GameObject.all.Where(g => !g.kept).ToArray()) Object.Destroy(go);
				Scene = scene;
				Layout?.Invoke(scene);
			}
			while (unstarted.Count > 0) {
				var batch = unstarted.ToArray();
				unstarted.Clear();
				foreach (var b in batch) {
					if (b.destroyed) continue;
					started.Add(b);
					Call(b, "Start");
				}
			}
			started.RemoveAll(b => b.destroyed);
			foreach (var b in started.ToArray()) if (b.enabled) Call(b, "FixedUpdate");
			Triggers();
			foreach (var b in started.ToArray()) if (b.enabled) Call(b, "Update");
			var due = routines.Where(r => r.wakeFrame <= frame).ToArray();
			routines.RemoveAll(r => r.wakeFrame <= frame);
			foreach (var r in due) Resume(r.owner, r.routine);
			frame++;
			Time.time = frame * FrameTime;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		/// <summary>Two enabled box colliders that begin to overlap each get OnTriggerEnter(other).</summary>
		static void Triggers()
		{
			var boxes = GameObject.all.SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.destroyed || b.destroyed || !a.enabled || !b.enabled || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					if (!b.destroyed) b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
		}

		static bool Touchable(GameObject target)
		{
			return target != null && target.GetComponents<Collider>().Any(c => c.enabled);
		}

		static Vector3 ScreenPoint(float x, float y)
		{
			var camera = Camera.main.transform.position;
			return new Vector3(x - camera.x, y - camera.y, 0);
		}

		/// <summary>OnMouseDown then OnMouseUp, where the object has an enabled collider.</summary>
		public static void Click(GameObject target)
		{
			if (!Touchable(target)) return;
			Input.mousePosition = ScreenPoint(target.transform.position.x, target.transform.position.y);
			target.SendMessage("OnMouseDown");
			if (target != null) target.SendMessage("OnMouseUp");
		}

		/// <summary>Grabs the object, moves the mouse to world (x, y) over 10 frames, and lets go.</summary>
		public static void Drag(GameObject target, float x, float y)
		{
			if (!Touchable(target)) return;
			Vector3 from = target.transform.position;
			Input.mousePosition = ScreenPoint(from.x, from.y);
			target.SendMessage("OnMouseDown");
			for (int i = 1; i <= 10; i++) {
				Input.mousePosition = ScreenPoint(from.x + (x - from.x) * i / 10, from.y + (y - from.y) * i / 10);
				if (target != null) target.SendMessage("OnMouseDrag");
				Frame();
			}
			if (target != null) target.SendMessage("OnMouseUp");
		}
	}
}
