/*
 * Makes the object's tk2dSprite blink forever: hidden, then shown, each for a random 0 to 1
 * seconds, with every cycle starting a fresh coroutine.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
	private float time;

	void Start () {
		StartCoroutine (blinkEffect());
	}

	void Update () {
	}

	IEnumerator blinkEffect() {
		GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds (time);
		GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds (time);
		StartCoroutine (blinkEffect());
	}
}
