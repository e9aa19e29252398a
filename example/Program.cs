/*
 * Runs a scene from the command line. It reads one scene number, installs the layout hook, and
 * loads that scene. Then it reads standard input line by line and splits each line into words. It
 * dispatches each line to Run inside Try, so an error in one command prints a line and the loop
 * goes on. The commands drive Player's clicks, drags and frames, print an object's state, and
 * attach scripts through reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: `dotnet run --project example -- N` builds scene N, then runs one command a line from
/// standard input until it ends (see README.md, "Start").
/// </summary>
static class Program {
	/// <summary>
	/// Invariant culture makes "1.5" parse and print the same on every machine, whatever its
	/// regional number format.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	static int Main(string[] args) {
		int scene;
		if (args.Length != 1 || !int.TryParse(args[0], NumberStyles.Integer, Inv, out scene)) {
			Console.WriteLine("usage: dotnet run --project example -- N   (then commands on standard input)");
			return 1;
		}
		// Player.Frame calls Player.Layout when a scene is pending, so this hook must be set
		// before the first Load, or the loaded scene gets no objects.
		Layouts.Install();
		Try(() => Load(scene));
		string line;
		while ((line = Console.ReadLine()) != null) {
			// A null separator splits on any whitespace, and RemoveEmptyEntries drops runs of it,
			// so a blank line yields no words and is skipped.
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				Try(() => Run(words));
			}
		}
		return 0;
	}

	static void Load(int scene) {
		SceneManager.LoadScene(scene);
		// One frame builds the pending scene's objects and runs their Start, so the first command
		// can already find them.
		Player.Frame();
	}

	/// <summary>
	/// Runs one command; a mistake in it prints one line saying so.
	/// </summary>
	static void Run(string[] w) {
		GameObject go;
		float x, y;
		int n;
		switch (w[0]) {
		case "tap":
			// Click does nothing unless the object has an enabled collider; the frame after it
			// lets Start run on anything the tap added.
			if (Usage(w, 2, "tap NAME") && Find(w[1], out go)) {
				Player.Click(go);
				Player.Frame();
			}
			break;
		case "drag":
			// No extra frame is needed here, since Player.Drag runs ten frames itself.
			if (Usage(w, 4, "drag NAME X Y") && Find(w[1], out go) && Number(w[2], out x) && Number(w[3], out y)) {
				Player.Drag(go, x, y);
			}
			break;
		case "wait":
			// Player.Run rounds seconds / 0.02 to whole frames: 0.5 gives 25 frames, and anything
			// under 0.01 or negative gives none.
			if (Usage(w, 2, "wait SECONDS") && Number(w[1], out x)) {
				Player.Run(x);
			}
			break;
		case "show":
			if (Usage(w, 2, "show NAME") && Find(w[1], out go)) {
				Console.WriteLine(Show(go, w[1]));
			}
			break;
		case "add":
			if (w.Length < 3) {
				Console.WriteLine("usage: add NAME TYPE [field=value ...]");
			} else {
				Add(w);
			}
			break;
		case "scene":
			if (Usage(w, 2, "scene N")) {
				if (int.TryParse(w[1], NumberStyles.Integer, Inv, out n)) {
					Load(n);
				} else {
					Console.WriteLine("bad number: " + w[1]);
				}
			}
			break;
		default:
			Console.WriteLine("unknown command: " + w[0] + " (commands: tap, drag, wait, show, add, scene)");
			break;
		}
	}

	/// <summary>
	/// Runs an action; an exception thrown by a script prints one line instead of ending the run.
	/// </summary>
	static void Try(Action action) {
		try {
			action();
		} catch (Exception e) {
			// Player invokes script methods by reflection, which wraps their exceptions, so the
			// innermost exception is unwrapped to report the script's own error and method.
			while (e is TargetInvocationException && e.InnerException != null) {
				e = e.InnerException;
			}
			MethodBase where = e.TargetSite;
			string place = where != null && where.DeclaringType != null ? " (in " + where.DeclaringType.Name + "." + where.Name + ")" : "";
			Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + place);
		}
	}

	static bool Usage(string[] w, int count, string usage) {
		if (w.Length == count) {
			return true;
		}
		Console.WriteLine("usage: " + usage);
		return false;
	}

	static bool Find(string name, out GameObject go) {
		go = GameObject.Find(name);
		if (go != null) {
			return true;
		}
		Console.WriteLine("no object named " + name);
		return false;
	}

	static bool Number(string text, out float value) {
		// float.TryParse accepts "NaN", "Infinity" and overflowing input such as "1e40", so
		// IsFinite is what rejects them.
		if (float.TryParse(text, NumberStyles.Float, Inv, out value) && float.IsFinite(value)) {
			return true;
		}
		Console.WriteLine("bad number: " + text);
		return false;
	}

	/// <summary>
	/// Two decimals, invariant; -0.00 shows as 0.00.
	/// </summary>
	static string F(float value) {
		// For example, -0.001 formats as "-0.00", which this shows as "0.00".
		string text = value.ToString("F2", Inv);
		return text == "-0.00" ? "0.00" : text;
	}

	static string V(Vector3 v) {
		return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
	}

	static string OnOff(bool on) {
		return on ? "on" : "off";
	}

	static string Playing(bool playing) {
		return playing ? "playing" : "stopped";
	}

	/// <summary>
	/// One line: position, scale, z rotation, then each component's state, separated by "; ".
	/// </summary>
	static string Show(GameObject go, string name) {
		Transform t = go.transform;
		StringBuilder line = new StringBuilder();
		line.Append(name).Append(" pos ").Append(V(t.position)).Append(" scale ").Append(V(t.localScale));
		line.Append(" rot ").Append(F(t.localEulerAngles.z));
		foreach (Component c in go.GetComponents<Component>()) {
			if (!(c is Transform)) {
				line.Append("; ").Append(c.GetType().Name).Append(State(c));
			}
		}
		return line.ToString();
	}

	static string State(Component c) {
		// SpriteRenderer is a Renderer, so it must be tested first or it would lose its alpha and
		// sprite details.
		if (c is SpriteRenderer sr) {
			return " alpha " + F(sr.color.a) + RendererState(sr) + (sr.sprite != null ? " sprite " + sr.sprite.name : "");
		}
		if (c is Renderer r) {
			return RendererState(r);
		}
		if (c is tk2dSprite sprite) {
			return " alpha " + F(sprite.color.a);
		}
		if (c is tk2dTextMesh text) {
			return " text \"" + text.text + "\" alpha " + F(text.color.a);
		}
		if (c is tk2dButton button) {
			return " " + OnOff(button.enabled) + " " + button.TouchDown;
		}
		if (c is tk2dSpriteAnimator animator) {
			return " " + Playing(animator.Playing);
		}
		if (c is ParticleSystem particles) {
			return " " + Playing(particles.isPlaying);
		}
		if (c is AudioSource audio) {
			return " " + Playing(audio.isPlaying);
		}
		if (c is Animator anim) {
			return " speed " + F(anim.speed);
		}
		if (c is Collider collider) {
			return " " + OnOff(collider.enabled);
		}
		return "";
	}

	static string RendererState(Renderer r) {
		// The material's alpha is reported separately from the sprite color's alpha, since
		// iTweens.ClrRendrerMaterial sets only the material's.
		return " order " + r.sortingOrder.ToString(Inv) + " material " + F(r.material.color.a);
	}

	/// <summary>
	/// add NAME TYPE [field=value ...]: attaches a script of src/ and sets its public fields, as
	/// the editor would. Everything is checked before anything is made.
	/// </summary>
	static void Add(string[] w) {
		// The lookup uses the full type name, searched only in the assembly that holds the scene
		// scripts.
		Type type = typeof(Scene3).Assembly.GetType(w[2]);
		if (type == null || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) {
			Console.WriteLine("unknown type: " + w[2] + " (not a component in src/)");
			return;
		}
		FieldInfo[] fields = new FieldInfo[w.Length - 3];
		object[] values = new object[w.Length - 3];
		for (int i = 0; i < fields.Length; i++) {
			string setting = w[i + 3];
			int eq = setting.IndexOf('=');
			// A result of -1 means there is no '=', and 0 means the field name is empty; both are
			// rejected.
			if (eq <= 0) {
				Console.WriteLine("bad setting: " + setting + " (want field=value)");
				return;
			}
			string field = setting.Substring(0, eq);
			fields[i] = type.GetField(field, BindingFlags.Public | BindingFlags.Instance);
			if (fields[i] == null) {
				Console.WriteLine("unknown field: " + type.Name + "." + field);
				return;
			}
			if (!Convert(setting.Substring(eq + 1), fields[i], out values[i])) {
				return;
			}
		}
		// The object is looked up or created only after every setting has parsed, so a bad setting
		// leaves the scene unchanged.
		GameObject go = GameObject.Find(w[1]);
		if (go == null) {
			go = new GameObject(w[1]);
		}
		Component c = go.AddComponent(type);
		for (int i = 0; i < fields.Length; i++) {
			fields[i].SetValue(c, values[i]);
		}
		Console.WriteLine("added " + type.Name + " to " + w[1]);
	}

	/// <summary>
	/// Converts text to the field's type (float, int, bool or string); false, with a line saying
	/// why, when it cannot.
	/// </summary>
	static bool Convert(string text, FieldInfo field, out object value) {
		// Each successful branch stores a boxed value, and even an empty string is non-null, so
		// null here means failure; "name=" succeeds with "".
		value = null;
		Type type = field.FieldType;
		if (type == typeof(string)) {
			value = text;
		} else if (type == typeof(float)) {
			float f;
			if (Number(text, out f)) {
				value = f;
			}
		} else if (type == typeof(int)) {
			int n;
			if (int.TryParse(text, NumberStyles.Integer, Inv, out n)) {
				value = n;
			} else {
				Console.WriteLine("bad number: " + text);
			}
		} else if (type == typeof(bool)) {
			bool b;
			if (bool.TryParse(text, out b)) {
				value = b;
			} else {
				Console.WriteLine("bad value for " + field.Name + ": " + text + " (want true or false)");
			}
		} else {
			Console.WriteLine("cannot set " + field.Name + ": its type " + type.Name + " is not float, int, bool or string");
		}
		return value != null;
	}
}
