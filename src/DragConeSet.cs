/*
 * Lets the player drag Scene6's tray cones into the bowl, one at a time. Only the tray cone whose
 * number matches GameManager.Instance.ConeSet can be placed. When that cone comes within 1 unit of
 * the bowl on both axes, its drag parts are removed, it is hidden, and "C" plus that number is
 * shown. Scene6.ConeAgainD is then called. A release anywhere else snaps the cone back.
 */
using UnityEngine;

/// <summary>
/// Drags Scene6's tray cones into the bowl; placed within 1 unit of it, back to the start when
/// released anywhere else.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class DragConeSet : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;
	iTweens ITween = new iTweens ();

	void Start () {
		Pos = gameObject.transform.localPosition;
	}

	void OnMouseDown () {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	void OnMouseDrag () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)) + offset;
		gameObject.transform.position = new Vector3 (worldPoint.x, worldPoint.y, -1);

		Vector3 bowl = GameObject.Find ("Bowl").transform.position;
		// Any other tray cone can move freely but is never accepted, even over the bowl.
		if (transform.name == "ConeTray" + GameManager.Instance.ConeSet
		    && Mathf.Abs (transform.position.x - bowl.x) <= 1 && Mathf.Abs (transform.position.y - bowl.y) <= 1) {
			iTween.Stop (gameObject);
			Destroy (this);
			Destroy (gameObject.GetComponent<ArrowEffect> ());
			Destroy (gameObject.GetComponent<BoxCollider> ());
			ITween.ClrRendrer (transform.name, 0);
			// This uses the same ConeSet number as the name check above: ConeTray2 reveals C2.
			ITween.ClrRendrer ("C" + GameManager.Instance.ConeSet, 1);
			GameObject.Find ("Scene6").GetComponent<Scene6> ().ConeAgainD ();
		}
	}

	void OnMouseUp () {
		gameObject.transform.localPosition = Pos;
	}
}
