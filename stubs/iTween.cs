// Replacement for the iTween tween library, written from its callers in this project (not the
// library's code): each tween is a component on the tweened object that moves, scales, rotates or
// fades it frame by frame and, when done, sends its oncomplete message.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutElastic, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Fade }

	Kind kind;
	Hashtable args;
	float elapsed, delay, duration;
	bool begun;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
		// Without an easetype key the tween is linear here, whereas iTween's default ease is
		// easeOutExpo; an ease name outside these four makes Enum.Parse throw, though iTween has
		// many more.
		tween.ease = tween.Choice("easetype", EaseType.linear);
		tween.loop = tween.Choice("looptype", LoopType.none);
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : otherwise;
	}

	T Choice<T>(string key, T otherwise) where T : struct
	{
		return args.ContainsKey(key) ? Enum.Parse<T>(args[key].ToString(), true) : otherwise;
	}

	Vector3 Current()
	{
		switch (kind) {
		case Kind.Move: return transform.position;
		case Kind.Scale: return transform.localScale;
		case Kind.Rotate: return transform.localEulerAngles;
		default: return new Vector3(GetComponent<Renderer>().material.color.a, 0, 0);
		}
	}

	void Apply(Vector3 value)
	{
		switch (kind) {
		case Kind.Move: transform.position = value; break;
		case Kind.Scale: transform.localScale = value; break;
		case Kind.Rotate: transform.localEulerAngles = value; break;
		default:
			var material = GetComponent<Renderer>().material;
			var color = material.color;
			material.color = new Color(color.r, color.g, color.b, value.x);
			break;
		}
	}

	/// <summary>Start values are read when the delay ends.</summary>
	void Begin()
	{
		begun = true;
		from = Current();
		if (kind == Kind.Fade) {
			to = new Vector3(Number("alpha", from.x), 0, 0);
		} else {
			to = args.ContainsKey("position") && kind == Kind.Move ? (Vector3)args["position"]
				: new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		var d = to - from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		duration = args.ContainsKey("time") ? Number("time", 1) : args.ContainsKey("speed") ? distance / Number("speed", 1) : 1;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!begun) {
			if (elapsed < delay) return;
			Begin();
		}
		float run = elapsed - delay;
		if (loop == LoopType.none && run >= duration || duration <= 0) {
			Apply(to);
			Destroy(this);
			string message = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : "";
			if (!string.IsNullOrEmpty(message)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
			return;
		}
		float cycles = run / duration, part = cycles - (float)Math.Floor(cycles);
		if (loop == LoopType.pingPong && ((int)Math.Floor(cycles)) % 2 == 1) part = 1 - part;
		float eased = Ease(ease, part);
		Apply(from + (to - from) * eased);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease) {
		case EaseType.easeOutSine:
			return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeOutElastic:
			return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		case EaseType.easeOutBounce:
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d) return n * t * t;
			if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		default:
			return t;
		}
	}
}
