/*
 * Every method finds its object by name with GameObject.Find, so names must be present and unique
 * in the scene. A missing name returns null and the following member access throws.
 */
using UnityEngine;

/// <summary>
/// Plain helper the scenes create with new: each call finds its object by name and sets it, or
/// tweens it through iTween, calling oncomplete on target when the tween ends.
/// </summary>
public class iTweens {

	/// <summary>
	/// The color is set to white with this alpha, which replaces any tint as well as the
	/// transparency.
	/// </summary>
	public void ClrRendrer (string name, float alpha) {
		GameObject.Find (name).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, alpha);
	}

	/// <summary>
	/// This sets the renderer material's color rather than a sprite color; the host prints it as
	/// "material".
	/// </summary>
	public void ClrRendrerMaterial (string name, float alpha) {
		GameObject.Find (name).GetComponent<Renderer> ().material.color = new Color (1, 1, 1, alpha);
	}

	public void LocalPosition (string name, float x, float y) {
		Transform t = GameObject.Find (name).transform;
		// Only x and y change; the current local z is kept, which preserves the draw depth.
		t.localPosition = new Vector3 (x, y, t.localPosition.z);
	}

	public void LocalRotation (string name, float x, float y, float z) {
		GameObject.Find (name).transform.localEulerAngles = new Vector3 (x, y, z);
	}

	public void LocalScale (string name, float x, float y) {
		// Scale z is always reset to 1.
		GameObject.Find (name).transform.localScale = new Vector3 (x, y, 1);
	}

	public void Moves (string name, float x, float y, float time, float delay, iTween.EaseType easeType, string oncomplete = "", GameObject target = null) {
		// The oncomplete method name is sent to target when the move ends; the defaults are an
		// empty name and no target.
		iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", target));
	}

	public void Scales (string name, float x, float y, float time, float delay, iTween.EaseType easeType, string oncomplete = "", GameObject target = null) {
		iTween.ScaleTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", target));
	}

	public void ScalesLoop (string name, float x, float y, float time, float delay, iTween.EaseType easeType, iTween.LoopType loopType, string oncomplete, GameObject target) {
		// Same as Scales, but adds loopType so the scaling repeats.
		iTween.ScaleTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easeType", easeType, "loopType", loopType, "oncomplete", oncomplete, "oncompletetarget", target));
	}

	public void Rotations (string name, float z, float time, float delay, iTween.EaseType easeType, string oncomplete = "", GameObject target = null) {
		// Only the z angle is given, which fits sprites that turn in the screen plane.
		iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", z, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", target));
	}

	public void FadeSlow (string name, float alpha, float time, float delay, iTween.EaseType easeType, string oncomplete, GameObject target) {
		iTween.FadeTo (GameObject.Find (name), iTween.Hash ("alpha", alpha, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", target));
	}
}
