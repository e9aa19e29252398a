/*
 * Plays a short truck drive that needs no input until the end. The tyres spin while the truck
 * rolls in. The camera and truck then move right together, and the truck continues alone to x
 * 18.13. The last step plays a random celebration and slides the Next button in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Scene8 : MonoBehaviour {
	iTweens ITween = new iTweens ();

	void Start() {
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3(0, 0, 0));
			iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}
		ITween.Moves ("Truck", 0, -1.55f, 3, 0.5f, iTween.EaseType.linear, "NextM", gameObject);
	}

	void NextM() {
		// The camera and truck both reach x 9.6 in 3 s with no delay, so the truck stays in frame.
		ITween.Moves ("tk2dCamera", 9.6f, 0, 3, 0, iTween.EaseType.linear, "", gameObject);
		ITween.Moves ("Truck", 9.6f, -1.55f, 3, 0, iTween.EaseType.linear, "TruckFinalM", gameObject);
	}

	void TruckFinalM() {
		ITween.Moves ("Truck", 18.13f, -1.55f, 3, 0, iTween.EaseType.linear, "NextBtnM", gameObject);
	}

	void NextBtnM() {
		GameObject.Find ("TaskP" + UnityEngine.Random.Range(1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		ITween.Moves ("NextBtn", 3.44f, -2.29f, 1, 0.2f, iTween.EaseType.easeOutElastic, "", gameObject);
	}

	void NextScene() {
		SceneManager.LoadScene (9);
	}

	void Update() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
