/*
 * Runs a two-round cone scene driven by iTweens callbacks and flags that Update polls. Start hides
 * the cone pieces and arrows, freezes the layer Animators and disables every button, then moves
 * ConeM and unlocks three walls in BtnsL. Each AirBtn opens a wall pair, and its callback chain
 * plays smoke, fades in the cone and sets a flag. Once all three flags are set, Update moves
 * camera and cones and WheelsAL unlocks the wheels. Each wheel's rotation callback starts a cone
 * animation and sets a Cone flag, and when all three are set Update brings in NextBtn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene4 : MonoBehaviour {
	/// <summary>
	/// FirstB to ThirdB are set by the matching PStop callbacks. AllB latches so the move to the
	/// wheel round starts once.
	/// </summary>
	public bool FirstB;
	public bool SecondB;
	public bool ThirdB;
	public bool AllB;

	/// <summary>
	/// Cone1 to Cone3 are set by the ConeAnim callbacks. ConeAll latches so NextBtn is brought in
	/// once.
	/// </summary>
	public bool Cone1;
	public bool Cone2;
	public bool Cone3;
	public bool ConeAll;
	iTweens ITween=new iTweens();

	// Use this for initialization
	void Start () {
		FirstB = false;
		SecondB = false;
		ThirdB = false;
		AllB = false;
		
		Cone1 = false;
		Cone2 = false;
		Cone3 = false;
		ConeAll = false;
		
		ITween.ClrRendrerMaterial ("ConeD1", 0);
		ITween.ClrRendrerMaterial ("ConeD2", 0);
		ITween.ClrRendrerMaterial ("ConeD3", 0);
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,0);
			ITween.ScalesLoop("Arrow"+i,1,1,0.5f,0,iTween.EaseType.easeOutElastic,iTween.LoopType.loop,"",this.gameObject);
		}
		// Animator speed 0 holds each cone layer still until ConeNAnim sets it to 1.
		GameObject.Find ("ConeLayer1").GetComponent<Animator> ().speed = 0;
		GameObject.Find ("ConeLayer2").GetComponent<Animator> ().speed = 0;
		GameObject.Find ("ConeLayer3").GetComponent<Animator> ().speed = 0;
		ITween.ClrRendrerMaterial ("ConeLayer1", 0);
		ITween.ClrRendrerMaterial ("ConeLayer2", 0);
		ITween.ClrRendrerMaterial ("ConeLayer3", 0);
		// Wheels and walls stay disabled until BtnsL and WheelsAL enable them.
		GameObject.Find ("Wheel1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Wheel2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Wheel3").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("First1Wall1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Second1Wall1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Third1Wall1").GetComponent<tk2dButton> ().enabled = false;
		// BtnsL runs as this move's callback, showing the arrows and enabling the three walls.
		ITween.Moves ("ConeM", 0, 0, 2f, 0.5f, iTween.EaseType.linear, "BtnsL", this.gameObject);




	}
	void BtnsL()
	{
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,1);
			
		}
		GameObject.Find ("First1Wall1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Second1Wall1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Third1Wall1").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// A num outside 1 to 3 does nothing. Each branch turns Sui to -82.02 and both walls to 71.68
	/// over 1 second. Only the Wall1 rotation names a callback, so the particle step starts once
	/// per pair.
	/// </summary>
	void AirBtn(int num)
	{

		if (num == 1) {
			ITween.Rotations("Sui1",-82.02f,1f,0f,iTween.EaseType.linear);
			ITween.ClrRendrer("Arrow1",0f);
			GameObject.Find ("First1Wall1").GetComponent<tk2dButton> ().enabled = false;
			ITween.Rotations ("First1Wall1", 71.68f, 1f, 0f, iTween.EaseType.linear,"Air1Particles",this.gameObject);
			ITween.Rotations ("First2Wall2", 71.68f, 1f, 0f, iTween.EaseType.linear,"");
		}
		if (num == 2) {
			ITween.Rotations("Sui2",-82.02f,1f,0f,iTween.EaseType.linear);
			ITween.ClrRendrer("Arrow2",0f);
			GameObject.Find ("Second1Wall1").GetComponent<tk2dButton> ().enabled = false;
			ITween.Rotations ("Second1Wall1", 71.68f, 1f, 0f, iTween.EaseType.linear,"Air2Particles",this.gameObject);
			ITween.Rotations ("Second2Wall2", 71.68f, 1f, 0f, iTween.EaseType.linear,"");
		}
		if (num == 3) {
			ITween.Rotations("Sui3",-82.02f,1f,0f,iTween.EaseType.linear);
			ITween.ClrRendrer("Arrow3",0f);
			GameObject.Find ("Third1Wall1").GetComponent<tk2dButton> ().enabled = false;
			ITween.Rotations ("Third1Wall1", 71.68f, 1f, 0f, iTween.EaseType.linear,"Air3Particles",this.gameObject);
			ITween.Rotations ("Third2Wall2", 71.68f, 1f, 0f, iTween.EaseType.linear,"");
		}
	}
	/// <summary>
	/// Starts Smoke1 and fades ConeD1 over 5 seconds. FirstPStop is the fade's callback, so the
	/// flag is set only after the fade. Air2Particles and Air3Particles mirror this for station 2
	/// and 3.
	/// </summary>
	void Air1Particles()
	{
		GameObject.Find ("Smoke1").GetComponent<ParticleSystem> ().Play ();
		ITween.FadeSlow ("ConeD1", 1, 5f, 1f, iTween.EaseType.linear, "FirstPStop", this.gameObject);
	}
	void Air2Particles()
	{
		GameObject.Find ("Smoke2").GetComponent<ParticleSystem> ().Play ();
		ITween.FadeSlow ("ConeD2", 1, 5f, 1f, iTween.EaseType.linear, "SecondPStop", this.gameObject);
	}
	void Air3Particles()
	{
		GameObject.Find ("Smoke3").GetComponent<ParticleSystem> ().Play ();
		ITween.FadeSlow ("ConeD3", 1, 5f, 1f, iTween.EaseType.linear, "ThirdPStop", this.gameObject);
	}
	/// <summary>
	/// Marks station 1 done for Update, plays random effects (TaskP1 to 13, Front1 to 7, Task1 to
	/// 7, since the maximum is excluded), stops the smoke, and turns both walls back to 0.
	/// SecondPStop and ThirdPStop do the same for their stations.
	/// </summary>
	void FirstPStop()
	{
		FirstB = true;
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Smoke1").GetComponent<ParticleSystem> ().Stop ();
		ITween.Rotations ("First1Wall1", 0, 1f, 0f, iTween.EaseType.linear);
		ITween.Rotations ("First2Wall2", 0, 1f, 0f, iTween.EaseType.linear);
	}
	void SecondPStop()
	{
		SecondB = true;
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Smoke2").GetComponent<ParticleSystem> ().Stop ();
		ITween.Rotations ("Second1Wall1", 0, 1f, 0f, iTween.EaseType.linear);
		ITween.Rotations ("Second2Wall2", 0, 1f, 0f, iTween.EaseType.linear);
	}
	void ThirdPStop()
	{
		ThirdB = true;
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Smoke3").GetComponent<ParticleSystem> ().Stop ();
		ITween.Rotations ("Third1Wall1", 0, 1f, 0f, iTween.EaseType.linear);
		ITween.Rotations ("Third2Wall2", 0, 1f, 0f, iTween.EaseType.linear);
	}
	/// <summary>
	/// Polled every frame. Both completion checks are guarded by latches, so each transition's
	/// tweens and sounds start only once.
	/// </summary>
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (AllB==false) {
			if(FirstB==true&&SecondB==true&&ThirdB==true)
			{

				// Camera goes to x 4.73 and ConeM to x 10.59 with the same timing. WheelsAL is
				// named only on the ConeM move.
				ITween.Moves("tk2dCamera",4.73f,0,2f,0.5f,iTween.EaseType.linear);
				ITween.Moves("ConeM",10.59f,0,2f,0.5f,iTween.EaseType.linear,"WheelsAL",this.gameObject);

				AllB=true;
			}
		}

		if (ConeAll == false) {
			if (Cone1 == true && Cone2 == true && Cone3 == true) {
				GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
				GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
				GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
				ITween.Moves("NextBtn",3.44f,-2.29f,1,0.2f,iTween.EaseType.easeOutElastic);
				ConeAll=true;
			}
		}
	
	}
	/// <summary>
	/// Places the arrows at x 2.15, 4.81 and 7.45 (y 1.57), shows them and enables all three
	/// wheels.
	/// </summary>
	void WheelsAL()
	{

		ITween.LocalPosition("Arrow1",2.15f,1.57f);
		ITween.LocalPosition("Arrow2",4.81f,1.57f);
		ITween.LocalPosition("Arrow3",7.45f,1.57f);
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,1);
			GameObject.Find ("Wheel"+i).GetComponent<tk2dButton> ().enabled = true;
		}
	}
	/// <summary>
	/// The wheel is disabled before it turns to -110.94, so it can start Cone1Anim only once.
	/// Wheel2B and Wheel3B mirror this.
	/// </summary>
	void Wheel1B()
	{
		ITween.ClrRendrer ("Arrow1", 0);
		GameObject.Find ("Wheel1").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel1", -110.94f, 1, 0, iTween.EaseType.linear, "Cone1Anim", this.gameObject);
	}
	void Wheel2B()
	{
		ITween.ClrRendrer("Arrow2",0);
		GameObject.Find ("Wheel2").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel2", -110.94f, 1, 0, iTween.EaseType.linear, "Cone2Anim", this.gameObject);
	}
	void Wheel3B()
	{
		ITween.ClrRendrer("Arrow3",0);
		GameObject.Find ("Wheel3").GetComponent<tk2dButton> ().enabled = false;
		ITween.Rotations ("Wheel3",-110.94f, 1, 0, iTween.EaseType.linear, "Cone3Anim", this.gameObject);
	}
	/// <summary>
	/// Sets Cone1 for Update, plays the ConeAn1 sprite animation, and restarts the frozen layer
	/// Animator. ConeD1 and Cone1 go to 0 and ConeLayer1 to 1, then ConeLayer1 is faded over 2
	/// seconds with no callback.
	/// </summary>
	void Cone1Anim()
	{
		Cone1 = true;
		GameObject.Find ("ConeAn1").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("ConeLayer1").GetComponent<Animator> ().speed = 1;
		ITween.ClrRendrerMaterial ("ConeD1", 0);
		ITween.ClrRendrerMaterial ("Cone1", 0);
		ITween.ClrRendrerMaterial ("ConeLayer1", 1);
		ITween.FadeSlow ("ConeLayer1", 1, 2, 1, iTween.EaseType.linear, "", this.gameObject);
	}
	void Cone2Anim()
	{
		Cone2 = true;
		GameObject.Find ("ConeAn2").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("ConeLayer2").GetComponent<Animator> ().speed = 1;
		ITween.ClrRendrerMaterial ("ConeD2", 0);
		ITween.ClrRendrerMaterial ("Cone2", 0);
		ITween.ClrRendrerMaterial ("ConeLayer2", 1);
		ITween.FadeSlow ("ConeLayer2", 1, 2, 1, iTween.EaseType.linear, "", this.gameObject);
	}
	void Cone3Anim()
	{
		Cone3 = true;
		GameObject.Find ("ConeAn3").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("ConeLayer3").GetComponent<Animator> ().speed = 1;
		ITween.ClrRendrerMaterial ("ConeD3", 0);
		ITween.ClrRendrerMaterial ("Cone3", 0);
		ITween.ClrRendrerMaterial ("ConeLayer3", 1);
		ITween.FadeSlow ("ConeLayer3", 1, 2, 1, iTween.EaseType.linear, "", this.gameObject);
	}
	void NextScene()
	{
		// Loads the scene at build index 5.
		SceneManager.LoadScene(5);
	}
}
