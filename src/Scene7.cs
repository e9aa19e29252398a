/*
 * Drives a truck in, loads three bowls onto it one at a time, then drives it off. The tyres
 * loop-rotate while the truck moves and are stopped when it arrives. GameManager.Instance.Box
 * names the current bowl; BoxM sends that bowl to the truck and BowlAgainD moves on to the next.
 * The increment past 3 hides the bowls and lids and sends the truck on to NextBtn. leftArrow moves
 * the shared Arrow sprite and gives it a fresh LeftArrowEffect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Scene7 : MonoBehaviour {
	iTweens ITween = new iTweens ();

	public void leftArrow(float pX, float pY) {
		// The arrow is hidden and its tweens stopped before any old effect component is removed,
		// so the new LeftArrowEffect starts from (pX, pY).
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow"));

		// Each effect is checked separately because either one, both or neither may be attached.
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}

		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<LeftArrowEffect>();
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
	}

	void Start() {
		// Starts at 1, so the first bowl handled is Bowl1.
		GameManager.Instance.Box = 1;
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3(0, 0, 0));
			// A rotation to -1080 degrees on loop at speed 200 keeps the tyres turning until BowlM
			// stops them.
			iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}
		// The truck arrives at x 3.74724 after a 0.5 s delay and a 3 s move; BowlM then stops the
		// tyres.
		ITween.Moves ("Truck", 3.74724f, -0.31f, 3, 0.5f, iTween.EaseType.linear, "BowlM",  gameObject);
	}

	void BowlM() {
		for (int i = 1; i <= 3; i++) {
			iTween.Stop (GameObject.Find ("Tyre" + i));
		}
		ITween.Moves ("Bowl" + GameManager.Instance.Box, -4.15f, -1.44f, 1, 1, iTween.EaseType.linear, "BowlD", gameObject);
	}

	void BowlD() {
		// Makes the current bowl draggable and adds the ArrowEffect pulse to it.
		GameObject.Find ("Bowl" + GameManager.Instance.Box).AddComponent<DragBox> ();
		GameObject.Find ("Bowl" + GameManager.Instance.Box).AddComponent<ArrowEffect> ();
	}

	public void BoxM() {
		GameObject.Find ("TaskP" + UnityEngine.Random.Range(1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();

		// The bowl slides onto the truck at (2.42, 0.23), and BowlAgainD then advances the
		// counter.
		ITween.Moves ("Bowl" + GameManager.Instance.Box, 2.42f, 0.23f, 1, 0, iTween.EaseType.linear, "BowlAgainD", gameObject);
	}

	void BowlAgainD() {
		GameManager.Instance.Box++;

		// For example, after Bowl3 the counter becomes 4. The bowls and lids go fully transparent,
		// and the tyres restart with a 0.5 s delay that matches the truck's. The truck then drives
		// to x 12.9 and calls NextBtn.
		if (GameManager.Instance.Box > 3) {
			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("Bowl" + i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				GameObject.Find ("Lid" + i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			
			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3(0, 0, 0));
				// Negative angle turns the tyres clockwise, rolling with the truck as it drives right.
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash("z", -1080f, "delay", 0.5f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
			}
			ITween.Moves ("Truck", 12.9f, -0.31f, 3, 0.5f, iTween.EaseType.linear, "NextBtn",  gameObject);
		} else {
			ITween.Moves ("Bowl" + GameManager.Instance.Box, -4.15f, -1.44f, 1, 1, iTween.EaseType.linear, "BowlD", gameObject);
		}
	}

	void NextBtn() {
		GameObject.Find ("TaskP" + UnityEngine.Random.Range(1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		// Plays a random particle effect and two sounds, then slides the Next button in.
		ITween.Moves ("NextBtn", 3.44f, -2.29f, 1, 0.2f, iTween.EaseType.easeOutElastic, "", gameObject);
	}

	void NextScene() {
		SceneManager.LoadScene (8);
	}

	void Update() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
