/*
 * Runs a cone-making sequence as a chain of tweens, each naming the method that carries the
 * sequence on once it ends. Three wheel taps each release a cone. Once all three cone flags are
 * set, Update plays a one-time celebration and pans the camera. The cones, tray cones and balls
 * are then made draggable one at a time, counted by GameManager.Instance.Cones, TrayCones and
 * Balls. Each public Next step raises its counter and either arms the next item or, past 3, starts
 * the next stage. After two timed press runs, a Next button slides in and NextScene loads scene 6.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour {
	public bool Cone1S;
	public bool Cone2S;
	public bool Cone3S;
	public bool ConeAllS;
	/// <summary>
	/// Seconds shown on the Timer text during a press run; each run counts it from 0 up to a cap of
	/// 7.8.
	/// </summary>
	public float Times;

	public Sprite ConeBreak;
	public Sprite ConeGood;

	/// <summary>
	/// Every move, colour, scale and position call goes through this helper by object name; the
	/// move calls also pass the name of the method that continues the chain.
	/// </summary>
	iTweens ITween = new iTweens ();

	void Start() {
		Times = 0;

		// All three arrows start visible and pulsing; each one is hidden again by the tap on its
		// own wheel.
		for (int i= 1; i<=3; i++) {
			ITween.ClrRendrer ("Arrow" + i, 1);
			ITween.ScalesLoop ("Arrow" + i, 1, 1, 0.5f, 0, iTween.EaseType.easeOutElastic, iTween.LoopType.loop, "", gameObject);
		}

		// The counters start at 1, so the first objects looked up are "Cone1", "Ball1" and
		// "Cone1Tray"; they live on GameManager, where other components can change them.
		GameManager.Instance.Cones = 1;
		GameManager.Instance.Balls = 1;
		GameManager.Instance.TrayCones = 1;
		Cone1S = false;
		Cone2S = false;
		Cone3S = false;
		ConeAllS = false;
		// These two buttons stay off until PressBtnAL and ConeAl turn them on, so they can't be
		// tapped out of order.
		GameObject.Find ("MachinePress").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("MachineCone2").GetComponent<tk2dButton>().enabled = false;

		// The value 0 is the same one used to hide an arrow on a wheel tap, and 1 the one used to
		// show it again.
		for (int i= 1; i<=3; i++) {
			ITween.ClrRendrer ("Cone" + i + "Tray", 0);
			ITween.ClrRendrer ("MachineCone" + i , 0);
			ITween.ClrRendrer ("Balls" + i , 0);
		}
	}

	/// <summary>
	/// The button is disabled before the spin so a second tap can't restart the chain. Each wheel
	/// runs the chain spin, then rod, then cone drop, then slide, and the slide sets that cone's
	/// flag.
	/// </summary>
	void Wheel1Btn() {
		ITween.ClrRendrer ("Arrow1", 0);
		GameObject.Find ("Wheel1").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel1", 71.68f, 1, 0, iTween.EaseType.linear, "Rod1ReleaseCone", gameObject);
	}

	void Wheel2Btn() {
		ITween.ClrRendrer ("Arrow2", 0);
		GameObject.Find ("Wheel2").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel2", 71.68f, 1, 0, iTween.EaseType.linear, "Rod2ReleaseCone", gameObject);
	}

	void Wheel3Btn() {
		ITween.ClrRendrer ("Arrow3", 0);
		GameObject.Find ("Wheel3").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel3", 71.68f, 1, 0, iTween.EaseType.linear, "Rod3ReleaseCone", gameObject);
	}

	void Rod1ReleaseCone() {
		// Each rod has its own x target (-7.52, -4.64 or -1.79), matching its lane.
		ITween.Moves ("RodCone1", -7.52f, 0.3f, 0.1f, 0, iTween.EaseType.linear, "FirstCone", gameObject);
	}

	void Rod2ReleaseCone() {
		ITween.Moves ("RodCone2", -4.64f, 0.3f, 0.1f, 0, iTween.EaseType.linear, "SecondCone", gameObject);
	}

	void Rod3ReleaseCone() {
		ITween.Moves ("RodCone3", -1.79f, 0.3f, 0.1f, 0, iTween.EaseType.linear, "ThirdCone", gameObject);
	}

	void FirstCone() {
		ITween.Moves ("Cone1",0 ,-1.66f , 0.5f , 0, iTween.EaseType.easeOutBounce, "Cone1M", gameObject);
	}
	void SecondCone() {
		ITween.Moves ("Cone2",0 ,-1.66f , 0.5f , 0, iTween.EaseType.easeOutBounce, "Cone2M", gameObject);
	}
	void ThirdCone() {
		ITween.Moves ("Cone3",0 ,-1.66f , 0.5f , 0, iTween.EaseType.easeOutBounce, "Cone3M", gameObject);
	}

	void Cone1M() {
		// The flag is set as the slide starts, not when it ends, so Update can fire while the last
		// cone is still moving.
		Cone1S = true;
		ITween.Moves ("Cone1",3.29f ,-1.66f , 1 , 0, iTween.EaseType.linear, "", gameObject);
	}
	void Cone2M() {
		Cone2S = true;
		ITween.Moves ("Cone2",1.83f ,-1.66f , 1 , 0, iTween.EaseType.linear, "", gameObject);
	}
	void Cone3M() {
		Cone3S = true;
		ITween.Moves ("Cone3",0.28f ,-1.66f , 1 , 0, iTween.EaseType.linear, "", gameObject);
	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// The ConeAllS guard makes this run once; without it, the particles and sounds would
		// restart on every frame once all three flags are true.
		if (ConeAllS == false && Cone1S == true && Cone2S == true && Cone3S == true) {
			// The integer Random.Range excludes its upper bound, so this picks TaskP1 to TaskP13,
			// Front1 to Front7 and Task1 to Task7.
			GameObject.Find ("TaskP" + UnityEngine.Random.Range(1, 14)).GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Front" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Task" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();

			ITween.Moves ("tk2dCamera", - 0.74f, 0, 2, 0.5f, iTween.EaseType.linear, "ConeD", gameObject);

			ConeAllS = true;
		}
	}

	void ConeD() {
		// The Cones counter only grows, so each cone gets DragCone and ArrowEffect once.
		GameObject.Find ("Cone" + GameManager.Instance.Cones).AddComponent<DragCone> ();
		GameObject.Find ("Cone" + GameManager.Instance.Cones).AddComponent<ArrowEffect> ();
	}

	public void NextCone() {
		// For example, after Cone3 the counter becomes 4, so the tray slides in, the camera pans
		// to x 4.82, and TrayConeD arms Cone1Tray, since TrayCones is still 1.
		GameManager.Instance.Cones++;

		if (GameManager.Instance.Cones > 3) {
			ITween.Moves ("Tray1", 2.33f, -1.41f, 2, 0.5f, iTween.EaseType.linear, "", gameObject);
			ITween.Moves ("tk2dCamera", 4.82f, 0, 2, 0.5f, iTween.EaseType.linear, "TrayConeD", gameObject);
		} else {
			ConeD ();
		}
	}

	void TrayConeD() {
		GameObject.Find ("Cone" + GameManager.Instance.TrayCones + "Tray").AddComponent<DragCone> ();
		GameObject.Find ("Cone" + GameManager.Instance.TrayCones + "Tray").AddComponent<ArrowEffect> ();
	}

	public void NextConeM() {
		GameManager.Instance.TrayCones++;

		// Past the third tray cone, Ball1 slides in and BallD arms it; before that, the next tray
		// cone is armed.
		if (GameManager.Instance.TrayCones > 3) {
			ITween.Moves ("Ball" + GameManager.Instance.Balls,4.28f ,-1.57f , 1, 0, iTween.EaseType.easeOutElastic, "BallD", gameObject);
		} else {
			TrayConeD ();
		}
	}

	void BallD() {
		GameObject.Find ("Ball" + GameManager.Instance.Balls).AddComponent<DragCone> ();
		GameObject.Find ("Ball" + GameManager.Instance.Balls).AddComponent<ArrowEffect> ();
	}

	public void ConeBalls() {
		// Balls 2 and 3 are each brought in the same way; when the counter reaches 4, the press
		// button is armed instead.
		GameManager.Instance.Balls++;
		if (GameManager.Instance.Balls > 3) {
			PressBtnAL ();
		} else {
			ITween.Moves ("Ball" + GameManager.Instance.Balls,4.28f ,-1.57f , 1, 0, iTween.EaseType.easeOutElastic, "BallD", gameObject);
		}
	}

	void PressBtnAL() {
		// Arrow1 is reused as a pointer by moving it next to the press.
		ITween.ClrRendrer ("Arrow1", 1);
		ITween.LocalPosition ("Arrow1", 4.72f, 1.22f);
		GameObject.Find ("MachinePress").GetComponent<tk2dButton>().enabled = true;
	}

	void PressBtn() {
		ITween.ClrRendrer ("Arrow1", 0);
		// The button is disabled so a second tap can't start another timers coroutine, which would
		// add to the same Times.
		GameObject.Find ("MachinePress").GetComponent<tk2dButton> ().enabled = false;
		ITween.Moves ("MachinePress", 7.51f, 1.51f, 2, 0, iTween.EaseType.linear, "", gameObject);
		StartCoroutine (timers ());
	}

	/// <summary>
	/// After 1.5 s the lights run and Times grows by each frame's duration, shown with two
	/// decimals. The loop ends on the first frame Times passes 7.8 (for example 7.79 + 0.02 =
	/// 7.81). Times is then capped to 7.8, so the text reads "7.80". After that the cone shows as
	/// broken and the press lifts, ending in ConeAl.
	/// </summary>
	IEnumerator timers() {
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Lights").GetComponent<tk2dSpriteAnimator> ().Play ();
		while(Times <= 7.8f) {
			Times += Time.deltaTime;
			GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().text = Times.ToString("F2");
			// A 0.001 s wait resumes no sooner than the next frame, so the loop runs about once
			// per frame and the deltaTime sum tracks elapsed time.
			yield return new WaitForSeconds (0.001f);
		}
		Times = 7.8f;
		GameObject.Find ("Lights").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().text = Times.ToString("F2");
		GameObject.Find ("MachineCone2").GetComponent<SpriteRenderer> ().sprite = ConeBreak;
		ITween.Moves ("MachinePress", 7.51f, 2.34f, 2, 0.1f, iTween.EaseType.linear, "ConeAl", gameObject);
	}

	void ConeAl() {
		ITween.ClrRendrer ("Arrow1", 1);
		ITween.LocalPosition ("Arrow1", 6.61f, -0.67f);
		GameObject.Find ("MachineCone2").GetComponent<tk2dButton>().enabled = true;
	}

	void ConeBack() {
		ITween.ClrRendrer ("Arrow1", 0);
		GameObject.Find ("MachineCone2").GetComponent<tk2dButton>().enabled = false;
		// Sorting order 50 draws the cone and balls in front while they drop; both 0.5 s moves run
		// together, and only the Balls2 move goes on to AgainConeSet.
		GameObject.Find ("MachineCone2").GetComponent<SpriteRenderer> ().sortingOrder = 50;
		GameObject.Find ("Balls2").GetComponent<SpriteRenderer> ().sortingOrder = 50;
		ITween.Moves ("MachineCone2",0.6f ,-4.11f , 0.5f , 0, iTween.EaseType.linear, "", gameObject);
		ITween.Moves ("Balls2",0.6f ,-4.11f , 0.5f , 0, iTween.EaseType.linear, "AgainConeSet", gameObject);
	}

	void AgainConeSet() {
		// This puts the machine back as it started: the timer hidden, the good cone sprite
		// restored, both objects hidden at their start positions, and the cone drawn over the
		// balls (11 over 10).
		GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("MachineCone2").GetComponent<SpriteRenderer> ().sprite = ConeGood;
		ITween.ClrRendrer ("MachineCone2", 0);
		ITween.ClrRendrer ("Balls2", 0);
		ITween.LocalPosition ("MachineCone2", 0.6f, 0);
		ITween.LocalPosition ("Balls2", 0.6f, 0.88f);
		GameObject.Find ("Balls2").GetComponent<SpriteRenderer> ().sortingOrder = 10;
		GameObject.Find ("MachineCone2").GetComponent<SpriteRenderer> ().sortingOrder = 11;
		ITween.Moves ("BigCone",3.8f ,-0.52f , 1, 0, iTween.EaseType.easeOutElastic, "BigConeD", gameObject);
	}

	void BigConeD() {
		GameObject.Find ("BigCone").AddComponent<DragCone> ();
		GameObject.Find ("BigCone").AddComponent<ArrowEffect> ();
	}

	public void LastBallM() {
		ITween.Moves ("BigBall",4.28f ,-1.57f , 1, 0, iTween.EaseType.easeOutElastic, "BigBallD", gameObject);
	}

	void BigBallD() {
		GameObject.Find ("BigBall").AddComponent<DragCone> ();
		GameObject.Find ("BigBall").AddComponent<ArrowEffect> ();
	}

	public void AgainWeight() {
		ITween.ClrRendrer ("Arrow1", 1);
		ITween.LocalPosition ("Arrow1", 4.72f, 1.22f);
		GameObject.Find ("MachinePress").GetComponent<tk2dButton> ().enabled = true;
		// The button's TouchDown is pointed at MachineAgainWork, so the second press runs timers2
		// instead of the first press path.
		GameObject.Find ("MachinePress").GetComponent<tk2dButton> ().TouchDown = "MachineAgainWork";
	}

	void MachineAgainWork() {
		ITween.ClrRendrer ("Arrow1", 0);
		GameObject.Find ("MachinePress").GetComponent<tk2dButton> ().enabled = false;
		// Times still holds 7.8 from timers; without this reset the loop would pass its 7.8 test
		// once and end after a single frame.
		Times = 0;
		ITween.Moves ("MachinePress", 7.51f, 1.51f, 2, 0, iTween.EaseType.linear, "", gameObject);
		StartCoroutine (timers2 ());
	}

	/// <summary>
	/// Same counting as timers, but it shows the Timer text again (AgainConeSet hid it), leaves the
	/// cone sprite alone and ends in ConeBoxM.
	/// </summary>
	IEnumerator timers2() {
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Lights").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 1);
		while(Times <= 7.8f) {
			Times += Time.deltaTime;
			GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().text = Times.ToString("F2");
			yield return new WaitForSeconds (0.001f);
		}
		Times = 7.8f;
		GameObject.Find ("Lights").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().text = Times.ToString("F2");
		ITween.Moves ("MachinePress", 7.51f, 2.34f, 2, 0.1f, iTween.EaseType.linear, "ConeBoxM", gameObject);
	}

	void ConeBoxM() {
		// NextBtn is reached only after this second tween finishes.
		ITween.Moves ("MachinePress", 7.51f, 2.34f, 2, 0.1f, iTween.EaseType.linear, "NextBtn", gameObject);
	}

	void NextBtn() {
		GameObject.Find ("TaskP" + UnityEngine.Random.Range(1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource> ().Play ();
		ITween.Moves ("NextBtn", 3.44f, -2.29f, 1, 0.2f, iTween.EaseType.easeOutElastic, "", gameObject);
	}

	void NextScene() {
		// Shows an ad and then loads build index 6.
		TsAdsManager.ShowUnityAd ();
		SceneManager.LoadScene (6);
	}
}
