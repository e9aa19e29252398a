/*
 * Fills a bowl from six tray cones, then closes it under the lid machine.
 * GameManager.Instance.ConeSet picks which ConeTray object is armed, and ConeAgainD advances it.
 * Each tween names the next step, running through coneF, BtnAL, LidSet, Bowl2M and NextBtn.
 * NextBtn reloads this scene until the repeat count passes 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Scene6 : MonoBehaviour {
	iTweens ITween = new iTweens ();

	public int RepeatScene = 1;

	void Start() {
		// Reset on every load, since NextBtn reloads this same scene.
		GameManager.Instance.ConeSet = 1;
		GameObject.Find ("LidMachine").GetComponent<tk2dButton> ().enabled = false;
		ITween.ClrRendrer ("Lid", 0);
		for (int i= 1; i<=6; i++) {
			ITween.ClrRendrer ("C" + i, 0);
		}

		ITween.ClrRendrer ("Arrow1", 0);
		ITween.ScalesLoop ("Arrow1", 1, 1, 0.5f, 0, iTween.EaseType.easeOutElastic, iTween.LoopType.loop, "", gameObject);

		ITween.Moves("Tray1", -6.39f, -1.41f, 1, 1, iTween.EaseType.linear, "coneF", gameObject);
		ITween.Moves("Bowl", -1.39f, -1.26f, 1, 0.5f, iTween.EaseType.linear, "", gameObject);
	}

	void coneF() {
		GameObject.Find ("ConeTray" + GameManager.Instance.ConeSet).AddComponent<DragConeSet>();
		GameObject.Find ("ConeTray" + GameManager.Instance.ConeSet).AddComponent<ArrowEffect>();
	}

	public void ConeAgainD() {
		GameManager.Instance.ConeSet++;

		// For example, ConeSet 2 and 3 arm the next cone directly. At 4 the first tray leaves to x
		// -14.28, and Tray1s comes in before ConeTray4 is armed. At 7 the camera and bowl move on,
		// and BtnAL arms the lid.
		if (GameManager.Instance.ConeSet > 6) {
			ITween.Moves("tk2dCamera", 4.84f, 0, 1, 0.5f, iTween.EaseType.linear, "", gameObject);
			ITween.Moves("Bowl", 6.27f, -1.26f, 1, 0.5f, iTween.EaseType.linear, "BtnAL", gameObject);
		} else if (GameManager.Instance.ConeSet == 4) {
			ITween.Moves("Tray1", -14.28f, -1.41f, 1, 0.5f, iTween.EaseType.linear, "", gameObject);
			ITween.Moves("Tray1s", -6.39f, -1.41f, 1, 0.5f, iTween.EaseType.linear, "coneF", gameObject);
		} else {
			coneF ();
		}
	}

	void BtnAL() {
		ITween.ClrRendrer ("Arrow1", 1);
		GameObject.Find ("LidMachine").GetComponent<tk2dButton> ().enabled = true;
	}

	void MachineBtn() {
		ITween.ClrRendrer ("Arrow1", 0);
		GameObject.Find ("LidMachine").GetComponent<tk2dButton> ().enabled = false;
		ITween.Moves("LidMachine", 6.217256f, 0.63f, 1, 0.5f, iTween.EaseType.linear, "LidSet", gameObject);
	}

	void LidSet() {
		ITween.ClrRendrer ("Lid", 1);
		ITween.Moves("LidMachine", 6.217256f, 2.62f, 1, 0.5f, iTween.EaseType.linear, "Bowl2M", gameObject);
	}

	void Bowl2M() {
		ITween.Moves("Bowl", 13.27f, -1.26f, 1, 0.5f, iTween.EaseType.linear, "NextBtn", gameObject);
	}

	void NextBtn() {
		// If sceneRepeat starts at 1, as Scene9 sets it, the values 2 and 3 reload scene 6 and 4
		// shows the Next button, so the scene is played three times.
		GameManager.Instance.sceneRepeat++;
		if (GameManager.Instance.sceneRepeat > 3) {
			ITween.Moves("NextBtn", 3.44f, -2.29f, 1, 0.2f, iTween.EaseType.easeOutElastic, "", gameObject);
		} else {
			SceneManager.LoadScene (6);
		}
	}

	void NextScene() {
		SceneManager.LoadScene (7);
	}

	void Update() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
