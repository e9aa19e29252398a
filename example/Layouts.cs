using System;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the engine would load them from the scene file.
/// Objects given no position sit at (0, 0).
/// </summary>
public static class Layouts {
	static readonly Type Sr = typeof(SpriteRenderer);
	static readonly Type Particles = typeof(ParticleSystem);

	/// <summary>
	/// Sets the player's load hook, so every scene load builds that scene's objects and says so.
	/// </summary>
	public static void Install() {
		Player.Layout = n => Console.WriteLine(Build(n) ? $"scene {n} loaded" : $"scene {n} has no layout here");
	}

	/// <summary>
	/// Builds scene n's objects; false (and nothing built) when this code has no script for n.
	/// </summary>
	public static bool Build(int n) {
		switch (n) {
		case 1: Layout1(); return true;
		case 3: Layout3(); return true;
		case 4: Layout4(); return true;
		case 5: Layout5(); return true;
		case 6: Layout6(); return true;
		case 7: Layout7(); return true;
		case 8: Layout8(); return true;
		case 9: Layout9(); return true;
		default: return false;
		}
	}

	/// <summary>
	/// Makes a named object at (x, y, 0) holding the given components.
	/// </summary>
	static GameObject Make(string name, float x, float y, params Type[] types) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type type in types) {
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// Adds a tk2dButton to go that sends message (with value, where the method takes one) to
	/// target.
	/// </summary>
	static tk2dButton Button(GameObject go, GameObject target, string message, int value) {
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.TouchDown = message;
		button.value = value;
		return button;
	}

	/// <summary>
	/// What every scene has: the script's object, the camera and the hidden next button. Returns
	/// the script's object, the target of the scene's buttons.
	/// </summary>
	static GameObject Common(Type script) {
		GameObject scene = Make(script.Name, 0, 0, script);
		Make("tk2dCamera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		Button(Make("NextBtn", 3.44f, -5), scene, "NextScene", 0);
		return scene;
	}

	/// <summary>
	/// The celebration effects the scripts pick at random: TaskP1-13, Front1-7 and Task1-7.
	/// </summary>
	static void Fx() {
		for (int i = 1; i <= 13; i++) {
			Make("TaskP" + i, 0, 0, Particles);
		}
		for (int i = 1; i <= 7; i++) {
			Make("Front" + i, 0, 0, typeof(AudioSource));
			Make("Task" + i, 0, 0, typeof(AudioSource));
		}
	}

	static void Layout1() {
		Common(typeof(Scene1));
		// The packs get no collider here; the scene adds Drag (which requires one) when their
		// turn comes.
		Make("Flour1", -7.91f, -0.45f, Sr);
		Make("Flour2", -7.29f, -0.45f, Sr);
		Make("Sugar1", -7.95f, -0.6f, Sr);
		Make("Sugar2", -7.31f, -0.6f, Sr);
		for (int i = 1; i <= 2; i++) {
			Make("Flourpiece" + i, 0, 0, Sr);
			Make("FlourP" + i, 0, 0, Sr);
			Make("Sugars" + i + "Layer", 0, 0, Sr);
			Make("Sugar" + i + "F", 0, 0, Sr);
			Make("SugarP" + i, 0, 0, Sr);
			Make("LiftDoor" + i, 0, 0);
		}
		Make("Arrow", 0, 0, typeof(tk2dSprite));
		// Scaled before the collider goes on, so the box is its final size from the start.
		GameObject convear = Make("Convear", -8.22f, -1.75f);
		convear.transform.localScale = new Vector3(1, 0.5f, 1);
		convear.AddComponent<BoxCollider>();
		convear.AddComponent<CollisionScript>();
		Make("Convear2", 0, 0, typeof(tk2dSpriteAnimator));
	}

	static void Layout3() {
		GameObject scene = Common(typeof(Scene3));
		for (int i = 1; i <= 3; i++) {
			Make("Arrow" + i, 0, 0, Sr);
			Make("Dough" + i, 0, 0);
			Button(Make("Machine" + i, 0, 0), scene, "MachineBtn", i);
			Button(Make("Presser" + i, 0, 0), scene, "PressBtn", i);
			Make("DoughPress" + i, 0, 0, Sr);
			Make("Time" + i, 0, 0, typeof(tk2dTextMesh));
			Make("P" + i, 0, 0, Particles);
		}
		Make("StandsM", 0, 0);
		Fx();
	}

	static void Layout4() {
		GameObject scene = Common(typeof(Scene4));
		string[] walls = { "First", "Second", "Third" };
		for (int i = 1; i <= 3; i++) {
			Make("Arrow" + i, 0, 0, Sr);
			Make("ConeD" + i, 0, 0, Sr);
			Make("Cone" + i, 0, 0, Sr);
			Make("ConeLayer" + i, 0, 0, Sr, typeof(Animator));
			Button(Make("Wheel" + i, 0, 0), scene, "Wheel" + i + "B", 0);
			Button(Make(walls[i - 1] + "1Wall1", 0, 0), scene, "AirBtn", i);
			Make(walls[i - 1] + "2Wall2", 0, 0);
			Make("Sui" + i, 0, 0);
			Make("Smoke" + i, 0, 0, Particles);
			Make("ConeAn" + i, 0, 0, typeof(tk2dSpriteAnimator));
		}
		Make("ConeM", 0, 0);
		Fx();
	}

	static void Layout5() {
		GameObject scene = Common(typeof(Scene5));
		Scene5 script = scene.GetComponent<Scene5>();
		script.ConeBreak = new Sprite { name = "ConeBreak" };
		script.ConeGood = new Sprite { name = "ConeGood" };
		float[] coneX = { -7.52f, -4.64f, -1.79f };
		float[] trayX = { -4.5f, -3.5f, -2.5f };
		float[] machineX = { -0.9f, 0.6f, 2.1f };
		for (int i = 1; i <= 3; i++) {
			Make("Arrow" + i, 0, 0, Sr);
			Button(Make("Wheel" + i, 0, 0), scene, "Wheel" + i + "Btn", 0);
			Make("RodCone" + i, 0, 0);
			Make("Cone" + i, coneX[i - 1], 1, Sr);
			Make("Cone" + i + "Tray", trayX[i - 1], -1.2f, Sr);
			Make("MachineCone" + i, machineX[i - 1], 0, Sr);
			Make("Balls" + i, machineX[i - 1], 0.88f, Sr);
			Make("Ball" + i, 9, -1.57f, Sr);
		}
		Button(GameObject.Find("MachineCone2"), scene, "ConeBack", 0);
		Button(Make("MachinePress", 7.51f, 2.34f), scene, "PressBtn", 0);
		Make("Tray1", 0, 0);
		Make("BigCone", 9, -1.57f, Sr);
		Make("BigBall", 9, -1.57f, Sr);
		Make("Lights", 0, 0, typeof(tk2dSpriteAnimator));
		Make("Timer", 0, 0, typeof(tk2dTextMesh));
		Fx();
	}

	static void Layout6() {
		GameObject scene = Common(typeof(Scene6));
		Button(Make("LidMachine", 6.22f, 2.62f), scene, "MachineBtn", 0);
		Make("Lid", 0, 0, Sr);
		Make("Arrow1", 0, 0, Sr);
		for (int i = 1; i <= 6; i++) {
			Make("C" + i, 0, 0, Sr);
			Make("ConeTray" + i, -7.4f + 0.5f * ((i - 1) % 3), -1.1f, Sr);
		}
		Make("Tray1", 0, 0);
		Make("Tray1s", 0, 0);
		Make("Bowl", -12, -1.26f);
	}

	static void Layout7() {
		Common(typeof(Scene7));
		Make("Arrow", 0, 0, typeof(tk2dSprite));
		for (int i = 1; i <= 3; i++) {
			Make("Tyre" + i, 0, 0);
			Make("Bowl" + i, -12, -1.44f, Sr);
			Make("Lid" + i, 0, 0, Sr);
		}
		Make("Truck", -12, -0.31f);
		Fx();
	}

	static void Layout8() {
		Common(typeof(Scene8));
		for (int i = 1; i <= 3; i++) {
			Make("Tyre" + i, 0, 0);
		}
		Make("Truck", -12, -1.55f);
		Fx();
	}

	static void Layout9() {
		GameObject scene = Common(typeof(Scene9));
		// Out of sight below the screen, each at the x the scene slides it up to.
		Button(Make("HomeBtn", -3.693419f, -5), scene, "Home", 0);
		Button(Make("ReplayBtn", -0.9081202f, -5), scene, "Replay", 0);
		Button(Make("RateBtn", -2.313785f, -5), scene, "Rate", 0);
		Make("Kids5", 0, 0);
	}
}
