using UnityEngine;

/// <summary>
/// Drags the cones, tray cones and balls of Scene5; each is placed as soon as it comes within 1 unit
/// of its target, and goes back to its start when released anywhere else.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class DragCone : MonoBehaviour {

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

		Scene5 scene = GameObject.Find ("Scene5").GetComponent<Scene5> ();
		GameManager game = GameManager.Instance;
		if (transform.name == "Cone" + game.Cones && Place ("Cone" + game.Cones + "Tray")) {
			scene.NextCone ();
		} else if (transform.name == "Cone" + game.TrayCones + "Tray" && Place ("MachineCone" + game.TrayCones)) {
			scene.NextConeM ();
		} else if (transform.name == "Ball" + game.Balls && Place ("Balls" + game.Balls)) {
			scene.ConeBalls ();
		} else if (transform.name == "BigCone" && Place ("MachineCone2")) {
			scene.LastBallM ();
		} else if (transform.name == "BigBall" && Place ("Balls2")) {
			scene.AgainWeight ();
		}
	}

	/// <summary>
	/// Within 1 unit of the target, the dragged item is hidden and the target shown in its place.
	/// </summary>
	bool Place (string target) {
		Vector3 to = GameObject.Find (target).transform.position;
		if (Mathf.Abs (transform.position.x - to.x) > 1 || Mathf.Abs (transform.position.y - to.y) > 1) {
			return false;
		}
		iTween.Stop (gameObject);
		Destroy (this);
		Destroy (gameObject.GetComponent<ArrowEffect> ());
		Destroy (gameObject.GetComponent<BoxCollider> ());
		ITween.ClrRendrer (transform.name, 0);
		ITween.ClrRendrer (target, 1);
		return true;
	}

	void OnMouseUp () {
		gameObject.transform.localPosition = Pos;
	}
}
