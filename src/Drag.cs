/*
 * Lets the player drag a flour or sugar sprite, with different reactions for the first and second
 * steps of the current item. Those steps are tracked by the GameManager index and the FirstFlour1,
 * SecondFlour1, FirstSugar1 and SecondSugar1 flags. On press, the arrow is pointed at a target and
 * sorting orders are raised so the item draws on top. While dragging, a second-step item inside a
 * fixed box is locked in place and Scene1 is told. On release, an item whose flag is still set
 * returns to its saved position and sort order. Each handler raises its event last.
 */
using UnityEngine;


/// <summary>
/// The BoxCollider is what lets Unity send the OnMouse messages below.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class Drag : MonoBehaviour {

	
	/// <summary>
	/// Never assigned here, so its z stays zero in both ScreenToWorldPoint calls.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Keeps the grab point under the pointer so the item does not jump to the cursor.
	/// </summary>
	private Vector3 offset;
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	/// <summary>
	/// Sort and Pos are captured in Start and restored by OnMouseUp on a rejected drop.
	/// </summary>
	public int Sort;
	public Vector3 Pos;
	void  Start (){
		Pos = gameObject.transform.localPosition;
		Sort = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
	}
	
	void OnMouseDown()
	{	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Indices 1 and 2 send the arrow to the same spot; any other index leaves it where it is.
		if (transform.name == "Flour"+GameManager.Instance.Flour && GameManager.Instance.FirstFlour1 == true){
			if(GameManager.Instance.Flour == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.221886f,-1.172258f,-1);
			}if(GameManager.Instance.Flour == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.221886f,-1.172258f,-1);
			}

			// The piece at 51 draws above the dragged item at 50.
			GameObject.Find ("Flourpiece"+GameManager.Instance.Flour).GetComponent<SpriteRenderer>().sortingOrder = 51;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
		}
		if (transform.name == "Flour"+GameManager.Instance.Flour && GameManager.Instance.SecondFlour1 == true){
			if(GameManager.Instance.Flour == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.21742f, 0.1602131f,-1);
			}if(GameManager.Instance.Flour == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.21742f, 0.1602131f,-1);
			}
			// In the second step the piece is hidden by setting its alpha to zero instead of
			// reordering it.
			GameObject.Find ("Flourpiece"+GameManager.Instance.Flour).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
		}
		if (transform.name == "Sugar"+GameManager.Instance.Sugar && GameManager.Instance.FirstSugar1 == true){
			
			if(GameManager.Instance.Sugar == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.221886f,-1.172258f,-1);
			}if(GameManager.Instance.Sugar == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.221886f,-1.172258f,-1);
			}
			// Layer 51 and F at 52 both stay above the dragged sugar at 50.
			GameObject.Find ("Sugars"+GameManager.Instance.Sugar+"Layer").GetComponent<SpriteRenderer>().sortingOrder = 51;
			GameObject.Find ("Sugar"+GameManager.Instance.Sugar+"F").GetComponent<SpriteRenderer>().sortingOrder = 52;

			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
		}
		if (transform.name == "Sugar"+GameManager.Instance.Sugar && GameManager.Instance.SecondSugar1 == true){
		
			if(GameManager.Instance.Sugar == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.21742f, 0.1602131f,-1);
			}if(GameManager.Instance.Sugar == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-4.21742f, 0.1602131f,-1);
			}
			GameObject.Find ("Sugars"+GameManager.Instance.Sugar+"Layer").GetComponent<SpriteRenderer>().sortingOrder = 51;
			GameObject.Find ("Sugar"+GameManager.Instance.Sugar+"F").GetComponent<SpriteRenderer>().sortingOrder = 52;

			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;}

		if (ActionDownEvent != null)
			ActionDownEvent();
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// z is forced to -1 so the item stays in front, whatever depth the camera returns.
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;	
		gameObject.transform.position = new Vector3(worldPoint.x, worldPoint.y, -1);
		
		if (transform.name == ("Flour"+GameManager.Instance.Flour)){
			// The drop zone is the open box -6.42 < x < -0.71, -1.72 < y < 1.53; for example, (-3,
			// 0) is inside and (-6.42, 0) is not.
			if (  gameObject.transform.position.x > -6.42f){
				if (  gameObject.transform.position.y > -1.72f){
					if (  gameObject.transform.position.x < -0.71f){
						if (  gameObject.transform.position.y < 1.53f){
							if (GameManager.Instance.SecondFlour1 == true){
								// Destroy takes effect at the end of the frame, so the rest of
								// this call, including ActionMoveEvent, still runs.
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.GetComponent<SpriteRenderer>().sortingOrder = 16;
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
								// Order 17 puts the FlourP object just above the locked item at
								// 16.
								GameObject.Find("FlourP"+GameManager.Instance.Flour).GetComponent<Renderer>().sortingOrder = 17;
								if(GameManager.Instance.Flour == 1){
									// Each index has its own resting spot; other indices keep the
									// item where it was dropped.
									gameObject.transform.localPosition = new Vector3(-5.84f,0.03f,-1);
								}if(GameManager.Instance.Flour == 2){
									gameObject.transform.localPosition = new Vector3(-3.73f,0.38f,-1);
								}
								GameObject.Find("Scene1").GetComponent<Scene1>().FlourFirstWork();
								// The flag is cleared after FlourFirstWork runs, so that call
								// still sees the step as open.
								GameManager.Instance.SecondFlour1 = false;
							}}}}}}
		if (transform.name == ("Sugar"+GameManager.Instance.Sugar)){
			if (  gameObject.transform.position.x > -6.42f){
				if (  gameObject.transform.position.y > -1.72f){
					if (  gameObject.transform.position.x < -0.71f){
						if (  gameObject.transform.position.y < 1.53f){
							if (GameManager.Instance.SecondSugar1 == true){
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
	
								// The item at 16, layer at 17, SugarP at 18 and F at 19 stack the
								// pieces over the placed sugar.
								GameObject.Find("SugarP"+GameManager.Instance.Sugar).GetComponent<Renderer>().sortingOrder = 18;
								GameObject.Find ("Sugars"+GameManager.Instance.Sugar+"Layer").GetComponent<SpriteRenderer>().sortingOrder = 17;
								GameObject.Find ("Sugar"+GameManager.Instance.Sugar+"F").GetComponent<SpriteRenderer>().sortingOrder = 19;
								gameObject.GetComponent<SpriteRenderer>().sortingOrder = 16;
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
						
								if(GameManager.Instance.Sugar == 1){
									gameObject.transform.localPosition = new Vector3(-5.84f,0.03f,-1);
								}if(GameManager.Instance.Sugar == 2){
									gameObject.transform.localPosition = new Vector3(-3.69f,0.03f,-1);
								}
								// As with flour, the flag is cleared only after Scene1 has been
								// called.
								GameObject.Find("Scene1").GetComponent<Scene1>().SugarFirstWork();
								GameManager.Instance.SecondSugar1 = false;
							}}}}}}
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp()
	{ 
		// Makes sure the cursor is shown again after every release.
		Cursor.visible = true;
		// A first-step item still flagged was not taken by the conveyor trigger, so it goes back
		// to Pos and its saved order; the piece drops to 3.
		if (transform.name == "Flour"+GameManager.Instance.Flour && GameManager.Instance.FirstFlour1 == true){
			if(GameManager.Instance.Flour == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-7.913529f,0.1597697f,-1);
			}if(GameManager.Instance.Flour == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-7.29f,0.1597697f,-1);
			}
			GameObject.Find("Flourpiece"+GameManager.Instance.Flour).GetComponent<SpriteRenderer>().sortingOrder = 3;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
			gameObject.transform.localPosition = Pos;
		}
		if (transform.name == "Flour"+GameManager.Instance.Flour && GameManager.Instance.SecondFlour1 == true) {
			
			if (GameManager.Instance.Flour == 1) {
					GameObject.Find ("Scene1").GetComponent<Scene1> ().downArrow (-8.64237f, -0.5585778f, -1);
			} if (GameManager.Instance.Flour == 2) {
					GameObject.Find ("Scene1").GetComponent<Scene1> ().downArrow (-8.64237f, -0.5585778f, -1);
			}
			// The piece stays hidden and the item returns home, with the arrow moved to a shared
			// spot.
			GameObject.Find ("Flourpiece" + GameManager.Instance.Flour).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = Sort;
				gameObject.transform.localPosition = Pos;

		}	
		
		// The layer and F drop back to 3 and 4 so they sit under the item again.
		if (transform.name == "Sugar"+GameManager.Instance.Sugar && GameManager.Instance.FirstSugar1 == true){
			
			if(GameManager.Instance.Sugar == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-7.954091f,0,-1);
			}if(GameManager.Instance.Sugar == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-7.31f,0,-1);
			}
			GameObject.Find("Sugars"+GameManager.Instance.Sugar+"Layer").GetComponent<SpriteRenderer>().sortingOrder = 3;
			GameObject.Find("Sugar"+GameManager.Instance.Sugar+"F").GetComponent<SpriteRenderer>().sortingOrder = 4;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
			gameObject.transform.localPosition = Pos;
			
			}
		// Unlike the first-step branch, the layer and F stay at 51 and 52 here.
		if (transform.name == "Sugar"+GameManager.Instance.Sugar && GameManager.Instance.SecondSugar1 == true){

			if(GameManager.Instance.Sugar == 1){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.64237f, -0.5585778f,-1);
			}if(GameManager.Instance.Sugar == 2){
				GameObject.Find("Scene1").GetComponent<Scene1>().downArrow(-8.64237f, -0.5585778f,-1);
			}
			GameObject.Find ("Sugars"+GameManager.Instance.Sugar+"Layer").GetComponent<SpriteRenderer>().sortingOrder = 51;
			GameObject.Find ("Sugar"+GameManager.Instance.Sugar+"F").GetComponent<SpriteRenderer>().sortingOrder = 52;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
			gameObject.transform.localPosition = Pos;
		}

		// Raised after the game logic, so subscribers see the updated flags and positions.
		if (ActionUpEvent != null)
			ActionUpEvent();
	}
}
