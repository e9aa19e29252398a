/*
 * Handles flour and sugar items entering the trigger on the object named "Convear". An item counts
 * only if its name matches the current GameManager index and its first-step flag is still set. It
 * is then made non-draggable and snapped into place, and this trigger is switched off.
 * ITween.Moves receives the item's name, this gameObject and the name of Flour1AgainD or
 * Sugar1AgainD. Those two methods stop the Convear2 animation and call into Scene1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour {

	iTweens ITween = new iTweens();

	// Use this for initialization
	void Start () {
	
	}
	void  OnTriggerEnter (Collider other)
		
	{
		// Only the instance named "Convear" reacts; on any other object this trigger does nothing.
		if (transform.name == "Convear"){
			if(other.name == "Flour"+GameManager.Instance.Flour && GameManager.Instance.FirstFlour1 == true){
			
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
			
			GameObject.Find("Convear2").GetComponent<tk2dSpriteAnimator> ().Play ();
			Destroy(other.gameObject.GetComponent<Drag>());
			Destroy(other.gameObject.GetComponent<BoxCollider>());
			// Disabling this collider and clearing the flag below make each item pass through only
			// once.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.transform.localPosition = new Vector3(-7.957f,-1.067f,-1);
			other.gameObject.transform.localScale = new Vector3(1,1,1);
			// Only the second flour item also sends the LiftDoor1 and LiftDoor2 objects through
			// ITween.Moves.
			if (GameManager.Instance.Flour == 2 ){
			ITween.Moves("LiftDoor1",-8.02f,0.11f,1,0.5f,iTween.EaseType.linear,"",gameObject);
			ITween.Moves("LiftDoor2",-7.33f,0.11f,1,0.5f,iTween.EaseType.linear,"",gameObject);
			}
			ITween.Moves("Flour"+GameManager.Instance.Flour,-8.681f,-1.771f,2,0,iTween.EaseType.linear,"Flour1AgainD",gameObject);
			GameManager.Instance.FirstFlour1 = false;
			}
	
	if(other.name == "Sugar"+GameManager.Instance.Sugar && GameManager.Instance.FirstSugar1 == true){

			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);

			GameObject.Find("Convear2").GetComponent<tk2dSpriteAnimator> ().Play ();
			Destroy(other.gameObject.GetComponent<Drag>());
			Destroy(other.gameObject.GetComponent<BoxCollider>());
			gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.transform.localPosition = new Vector3(-7.953f,-1.292f,-1);
			other.gameObject.transform.localScale = new Vector3(1,1,1);
			ITween.Moves("Sugar"+GameManager.Instance.Sugar,-8.681f,-1.771f,2,0,iTween.EaseType.linear,"Sugar1AgainD",gameObject);
			GameManager.Instance.FirstSugar1 = false;
			}
		}
	}
	void Flour1AgainD(){

		GameObject.Find("Convear2").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find("Scene1").GetComponent<Scene1>().AgainFlourD();

	}
	void Sugar1AgainD(){
		GameObject.Find("Convear2").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find("Scene1").GetComponent<Scene1>().AgainSugarD();
	}
	// Update is called once per frame
	void Update () {
	}
}
