/*
 * Lets the player drag one bowl toward the truck. On mouse down it records the grab offset and
 * asks Scene7 to point the arrow at the truck. Once the bowl comes within 1 unit of the truck on
 * both axes, it removes its drag components and reports to Scene7.BoxM. A release anywhere else
 * snaps it back and hides the arrow.
 */
using UnityEngine;

/// <summary>
/// Drags Scene7's bowls onto the truck, with the shared arrow pointing at the truck meanwhile; a
/// bowl released away from the truck goes back to its start.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class DragBox : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;

	void Start () {
		Pos = gameObject.transform.localPosition;
	}

	void OnMouseDown () {
		// The offset keeps the grabbed point under the pointer, so the bowl does not jump to
		// centre on it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Vector3 truck = GameObject.Find ("Truck").transform.position;
		GameObject.Find ("Scene7").GetComponent<Scene7> ().leftArrow (truck.x, truck.y);
	}

	void OnMouseDrag () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)) + offset;
		gameObject.transform.position = new Vector3 (worldPoint.x, worldPoint.y, -1);

		Vector3 truck = GameObject.Find ("Truck").transform.position;
		// This is a square test, not a distance: a bowl at (-11.5, -0.5) passes against the truck
		// at (-12, -0.31).
		if (Mathf.Abs (transform.position.x - truck.x) <= 1 && Mathf.Abs (transform.position.y - truck.y) <= 1) {
			iTween.Stop (gameObject);
			// Removing this script and the collider makes the placed bowl impossible to drag or
			// hit again.
			Destroy (this);
			Destroy (gameObject.GetComponent<ArrowEffect> ());
			Destroy (gameObject.GetComponent<BoxCollider> ());
			GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Scene7").GetComponent<Scene7> ().BoxM ();
		}
	}

	void OnMouseUp () {
		gameObject.transform.localPosition = Pos;
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
	}
}
