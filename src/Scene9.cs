/*
 * Shows the end screen: an ad call, three buttons sliding in staggered by 0.1 s, and Kids5
 * toggling between local scale x -1 and 1 every half second. Home and Replay reset
 * GameManager.Instance.sceneRepeat to 1, the count Scene6 uses for its repeats, before loading
 * scene 0 or 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Scene9 : MonoBehaviour {
	iTweens ITween = new iTweens ();

	void Start() {
		TsAdsManager.ShowChartboost ();
		ITween.Moves ("HomeBtn",-3.693419f ,-2.34f , 1, 0.5f, iTween.EaseType.easeOutElastic, "", gameObject);
		ITween.Moves ("ReplayBtn",-0.9081202f ,-2.34f , 1, 0.6f, iTween.EaseType.easeOutElastic, "", gameObject);
		ITween.Moves ("RateBtn",-2.313785f ,-2.34f , 1, 0.7f, iTween.EaseType.easeOutElastic, "", gameObject);

		StartCoroutine (anim ());
	}
		
	IEnumerator anim() {
		yield return new WaitForSeconds (0.5f);
		ITween.LocalScale ("Kids5", -1, 1);

		yield return new WaitForSeconds (0.5f);
		ITween.LocalScale ("Kids5", 1, 1);    

		// Each pass starts a new coroutine, so the toggling continues for as long as this object
		// lives.
		StartCoroutine (anim ());
	}

	void Home() {
		GameManager.Instance.sceneRepeat = 1;
		SceneManager.LoadScene (0);
	}

	void Replay() {
		GameManager.Instance.sceneRepeat = 1;
		SceneManager.LoadScene (1);
	}

	void Rate() {
		TsAdsManager.RateUs ();
	}

	void Update() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
