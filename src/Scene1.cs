using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the flour and sugar step: two flour packs, then two sugar packs, each dragged first onto
/// the conveyor, which takes it to the lift, then from the lift into the mixer.
/// </summary>
public class Scene1 : MonoBehaviour {
	iTweens ITween = new iTweens ();

	void Start () {
		GameManager.Instance.Flour = 1;
		GameManager.Instance.Sugar = 1;
		GameManager.Instance.FirstFlour1 = true;
		GameManager.Instance.SecondFlour1 = false;
		GameManager.Instance.FirstSugar1 = false;
		GameManager.Instance.SecondSugar1 = false;
		GameObject.Find ("Flour1").AddComponent<Drag> ();
		downArrow (-7.913529f, 0.1597697f, -1);
	}

	/// <summary>
	/// Points the single shared arrow down at (pX, pY); its old effects go first so two never tween it.
	/// </summary>
	public void downArrow (float pX, float pY, float pZ) {
		GameObject arrow = GameObject.Find ("Arrow");
		arrow.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (arrow);
		Destroy (arrow.GetComponent<DownArrowEffect> ());
		Destroy (arrow.GetComponent<LeftArrowEffect> ());
		arrow.transform.position = new Vector3 (pX, pY, pZ);
		arrow.AddComponent<DownArrowEffect> ();
		arrow.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
	}

	/// <summary>
	/// The flour pack reached the lift: it can be dragged again, this time into the mixer.
	/// </summary>
	public void AgainFlourD () {
		GameManager.Instance.SecondFlour1 = true;
		GameObject.Find ("Flour" + GameManager.Instance.Flour).AddComponent<Drag> ();
		downArrow (-8.64237f, -0.5585778f, -1);
	}

	/// <summary>
	/// The flour pack is in the mixer: the second pack follows, and after it the sugar begins.
	/// </summary>
	public void FlourFirstWork () {
		GameManager.Instance.Flour++;
		GameObject.Find ("Convear").GetComponent<BoxCollider> ().enabled = true;
		if (GameManager.Instance.Flour == 2) {
			GameManager.Instance.FirstFlour1 = true;
			GameObject.Find ("Flour2").AddComponent<Drag> ();
			downArrow (-7.29f, 0.1597697f, -1);
		} else {
			GameManager.Instance.FirstSugar1 = true;
			GameObject.Find ("Sugar1").AddComponent<Drag> ();
			downArrow (-7.954091f, 0, -1);
		}
	}

	public void AgainSugarD () {
		GameManager.Instance.SecondSugar1 = true;
		GameObject.Find ("Sugar" + GameManager.Instance.Sugar).AddComponent<Drag> ();
		downArrow (-8.64237f, -0.5585778f, -1);
	}

	public void SugarFirstWork () {
		GameManager.Instance.Sugar++;
		GameObject.Find ("Convear").GetComponent<BoxCollider> ().enabled = true;
		if (GameManager.Instance.Sugar == 2) {
			GameManager.Instance.FirstSugar1 = true;
			GameObject.Find ("Sugar2").AddComponent<Drag> ();
			downArrow (-7.31f, 0, -1);
		} else {
			GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			ITween.Moves ("NextBtn", 3.44f, -2.29f, 1, 0.2f, iTween.EaseType.easeOutElastic);
		}
	}

	void NextScene () {
		SceneManager.LoadScene (2);
	}
}
