using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		gameObject.transform.Rotate(new Vector3(0,0,0));
		// Aims at -1080 degrees at 45 degrees per second, so each loop takes 24 seconds and then
		// restarts.
		iTween.RotateTo(gameObject, iTween.Hash("z",-360f*3, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
