using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Rocks the object between +5 and -5 degrees to draw attention to a button.
/// </summary>
public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate (new Vector3(0, 0, 5));
		iTween.RotateTo (gameObject, iTween.Hash("z", -5f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {
	}
}
