/*
 * Runs a three-station dough scene in two rounds, each advanced by callbacks named as strings in
 * the iTweens calls and by button handlers. Start hides everything and moves StandsM, and its
 * callback MachineD unlocks the three machines. Each MachineBtn tap grows one dough and raises the
 * shared counter. At 3 the stand and camera move on and PressBtnsAL unlocks the pressers. A press
 * starts a countdown that FixedUpdate runs down; when it ends, the presser's TouchDown is
 * redirected to LidUp, and the sixth counted tap moves StandsM again and brings in NextBtn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene3 : MonoBehaviour {

	/// <summary>
	/// Shared tap count for both rounds. MachineBtn brings it to 3 and LidUp to 6. The checks use
	/// ==, so each step must add exactly one or the transition is skipped.
	/// </summary>
	public int counter;
	public int DoughPress;
	public int LiquidPress;
	/// <summary>
	/// Countdown switches. PressNShow sets each one, and FixedUpdate clears it once its timer
	/// reaches the threshold.
	/// </summary>
	public bool FirstTime;
	public bool SecondTime;
	public bool ThirdTime;
	/// <summary>
	/// Seconds left on each presser. Start sets them to 10, and FixedUpdate only lowers one while
	/// its matching flag is true.
	/// </summary>
	public float Times1;
	public float Times2;
	public float Times3;
	iTweens ITween = new iTweens ();
	// Use this for initialization
	void Start () {
		counter = 0;
		Times1 = 10;
		Times2 = 10;
		Times3 = 10;
		// Arrows start at 0 through ClrRendrer but already loop their scale, so they only need
		// ClrRendrer 1 in MachineD to appear.
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,0);
			ITween.ScalesLoop("Arrow"+i,1,1,0.5f,0,iTween.EaseType.easeOutElastic,iTween.LoopType.loop,"",this.gameObject);
		}
		// Doughs start at zero scale, and every button and time label (alpha 0) is off, so nothing
		// responds until the StandsM move ends.
		for (int i = 1; i <= 3; i++) {
			GameObject.Find("Dough"+i).transform.localScale = new Vector3(0,0,0);
			GameObject.Find ("Machine"+i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("Presser"+i).GetComponent<tk2dButton> ().enabled = false;
			ITween.ClrRendrer ("DoughPress"+i, 0);
			GameObject.Find ("Time"+i).GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 0);
		}
		// MachineD is named here with this object as target, which is how the machines get enabled
		// after the move.
		ITween.Moves ("StandsM", -2.23f, -1.51f, 2f, 0.5f, iTween.EaseType.linear, "MachineD", this.gameObject);
	}
	void MachineD()
	{
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,1);
		}
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Machine"+i).GetComponent<tk2dButton> ().enabled = true;

		}
	}
	/// <summary>
	/// num picks the machine (1 to 3). Any other value still raises counter without animating
	/// anything.
	/// </summary>
	void MachineBtn(int num)
	{
		counter++;
		if (num == 1) {
			ITween.ClrRendrer("Arrow1",0);
			// Disabling the tapped machine's button keeps a second tap on it from raising counter
			// again.
			GameObject.Find ("Machine"+num).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("P"+num).GetComponent<ParticleSystem> ().Play ();
			ITween.Scales ("Dough"+num, 1, 1, 2f, 0.2f, iTween.EaseType.linear, "Particle1Stops", this.gameObject);
		}
		if (num == 2) {
			ITween.ClrRendrer("Arrow2",0);
			GameObject.Find ("P"+num).GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Machine"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales ("Dough"+num,1,1, 2f, 0.2f, iTween.EaseType.linear,"Particle2Stops",this.gameObject);
		}
		if (num == 3) {
			ITween.ClrRendrer("Arrow3",0);
			GameObject.Find ("P"+num).GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Machine"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales ("Dough"+num, 1, 1, 2f, 0.2f, iTween.EaseType.linear,"Particle3Stops",this.gameObject);
		}
		// Reached on the third counted tap. The arrows are moved over the pressers and flipped by
		// 180 before PressBtnsAL shows them again.
		if (counter == 3) {

			// These x values (1.77, 4.54, 7.26) are the same ones FixedUpdate uses when it lowers
			// each arrow to y 0.11 at the end of a countdown.
			ITween.LocalPosition("Arrow1",1.77f,1.08f);
			ITween.LocalPosition ("Arrow2", 4.54f, 1.08f);
			ITween.LocalPosition ("Arrow3", 7.26f, 1.08f);
			for (int i = 1; i <= 3; i++) {
				ITween.LocalRotation ("Arrow"+i, 0, 0, 180);
			}
			// Stand and camera share the same time and delay values, but only the camera move
			// names PressBtnsAL.
			ITween.Moves ("StandsM", 7.27f, -1.51f, 2f, 3f, iTween.EaseType.linear);
			ITween.Moves ("tk2dCamera", 4.59f, 0, 2f, 3f, iTween.EaseType.linear, "PressBtnsAL", this.gameObject);

		} 
	}
	/// <summary>
	/// Int Random.Range excludes its maximum, so this picks TaskP1 to TaskP13, Front1 to Front7 and
	/// Task1 to Task7. It then stops P1, which MachineBtn started. Particle2Stops and
	/// Particle3Stops do the same for P2 and P3.
	/// </summary>
	void Particle1Stops()
	{
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("P1").GetComponent<ParticleSystem> ().Stop ();
	}
	void Particle2Stops()
	{
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("P2").GetComponent<ParticleSystem> ().Stop ();
		
	}
	void Particle3Stops()
	{
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("P3").GetComponent<ParticleSystem> ().Stop ();
		
	}
	/// <summary>
	/// Callback of the camera move. Enables all three pressers and shows the arrows.
	/// </summary>
	void PressBtnsAL()
	{
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Presser"+i).GetComponent<tk2dButton> ().enabled = true;
			
		}
		for (int i = 1; i <= 3; i++) {
			ITween.ClrRendrer("Arrow"+i,1);
		}
	}
	void PressBtn(int num)
	{
		// DoughPress keeps the number of the most recent press.
		DoughPress = num;

		if (num == 1) {
			ITween.ClrRendrer("Arrow1",0f);
			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;

			// Press1Show is the Scales callback here, so the timer starts only after the presser
			// animation ends.
			ITween.Scales("Presser"+num,1f,-0.32f,0.5f,0,iTween.EaseType.linear,"Press1Show",this.gameObject);
			ITween.Scales("Dough"+num,1,0,0.5f,0,iTween.EaseType.linear);
		}
		if (num == 2) {
			ITween.ClrRendrer("Arrow2",0f);
			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales("Presser"+num,1f,-0.32f,0.5f,0,iTween.EaseType.linear,"Press2Show",this.gameObject);
			ITween.Scales("Dough"+num,1,0,0.5f,0,iTween.EaseType.linear);
		}
		if (num == 3) {
			ITween.ClrRendrer("Arrow3",0f);
			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales("Presser"+num,1f,-0.32f,0.5f,0,iTween.EaseType.linear,"Press3Show",this.gameObject);
			ITween.Scales("Dough"+num,1,0,0.5f,0,iTween.EaseType.linear);
		}
	}
	/// <summary>
	/// Makes the Time1 label visible (alpha 1) showing the starting 10, shows DoughPress1, and sets
	/// FirstTime so FixedUpdate starts counting.
	/// </summary>
	void Press1Show()
	{
		GameObject.Find ("Time1").GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Time1").GetComponent<tk2dTextMesh> ().text = Times1.ToString();
		FirstTime = true;
		ITween.ClrRendrer ("DoughPress1", 1);
	}
	void Press2Show()
	{
		GameObject.Find ("Time2").GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Time2").GetComponent<tk2dTextMesh> ().text = Times2.ToString();

		SecondTime = true;
		ITween.ClrRendrer ("DoughPress2", 1);
	}
	void Press3Show()
	{
		GameObject.Find ("Time3").GetComponent<tk2dTextMesh> ().color = new Color (1, 1, 1, 1);

		ThirdTime = true;
		GameObject.Find ("Time3").GetComponent<tk2dTextMesh> ().text = Times3.ToString();

		ThirdTime = true;
		ITween.ClrRendrer ("DoughPress3", 1);
	}
	/// <summary>
	/// Screen.orientation is reapplied every step. Inside FixedUpdate, Time.deltaTime returns the
	/// fixed timestep, so the countdowns follow physics steps.
	/// </summary>
	void FixedUpdate()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (FirstTime == true) {
			Times1 -= Time.deltaTime;

			GameObject.Find ("Time1").GetComponent<tk2dTextMesh> ().text = Times1.ToString("F2");
			// The countdown stops at 1, not 0. Starting from 10 it runs about 9 seconds, then the
			// value is snapped to 0 so the label shows "0" instead of the last two-decimal value.
			if (Times1 <= 1) {
				Times1 = 0;
				ITween.ClrRendrer("Arrow1",1);
				ITween.LocalPosition("Arrow1",1.77f,0.11f);
				GameObject.Find("Presser1").GetComponent<tk2dButton>().enabled = true;
				// Redirecting TouchDown to LidUp means the next touch on this presser goes to
				// LidUp rather than the handler it used before.
				GameObject.Find("Presser1").GetComponent<tk2dButton>().TouchDown = "LidUp";
				GameObject.Find ("Time1").GetComponent<tk2dTextMesh> ().text = Times1.ToString();
				Debug.Log ("Stop");

				// Clearing the flag keeps this block from running again on later steps.
				FirstTime = false;
			}
		}
		if (SecondTime == true) {
			Times2 -= Time.deltaTime;
			
			GameObject.Find ("Time2").GetComponent<tk2dTextMesh> ().text = Times2.ToString("F2");
			if (Times2 <= 1) {
				Times2 = 0;
				ITween.ClrRendrer("Arrow2",1);
				ITween.LocalPosition("Arrow2",  4.54f, 0.11f);
				GameObject.Find("Presser2").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("Presser2").GetComponent<tk2dButton>().TouchDown = "LidUp";
				GameObject.Find ("Time2").GetComponent<tk2dTextMesh> ().text = Times2.ToString();
				Debug.Log ("Stop");
				
				SecondTime = false;
			}
		}
		if (ThirdTime == true) {
			Times3 -= Time.deltaTime;
			
			GameObject.Find ("Time3").GetComponent<tk2dTextMesh> ().text = Times3.ToString("F2");
			if (Times3 <= 1) {
				Times3 = 0;
				ITween.ClrRendrer("Arrow3",1);
				ITween.LocalPosition("Arrow3",  7.26f, 0.11f);
				GameObject.Find("Presser3").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("Presser3").GetComponent<tk2dButton>().TouchDown = "LidUp";
				GameObject.Find ("Time3").GetComponent<tk2dTextMesh> ().text = Times3.ToString();
				Debug.Log ("Stop");
				
				ThirdTime = false;
			}
		}
	}
	/// <summary>
	/// Second-round handler. After all three lids counter reaches 6, because MachineBtn already
	/// added 3. As in MachineBtn, a num outside 1 to 3 still counts.
	/// </summary>
	void LidUp(int num)
	{
		counter++;
		if (num == 1) {
			GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
			GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			ITween.ClrRendrer ("Arrow1", 0);

			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;
			// Scales the presser back to 1, 1, reversing the -0.32 applied in PressBtn.
			ITween.Scales ("Presser" + num, 1, 1, 0.5f, 0, iTween.EaseType.linear);
		}
		if (num == 2) {
			GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
			GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			ITween.ClrRendrer ("Arrow2", 0);

			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales ("Presser" + num, 1, 1, 0.5f, 0, iTween.EaseType.linear);
		}
		if (num == 3) {
			GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
			GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			ITween.ClrRendrer ("Arrow3", 0);
			GameObject.Find ("Presser"+num).GetComponent<tk2dButton> ().enabled = false;
			ITween.Scales ("Presser" + num, 1, 1, 0.5f, 0, iTween.EaseType.linear);
		}
		if (counter == 6) {
			// Only the sixth tap moves StandsM to x 16.95, and NextBtn is its callback.
			ITween.Moves("StandsM",16.95f,-1.51f,2f,0.5f,iTween.EaseType.linear,"NextBtn",this.gameObject);
		}
	}
	/// <summary>
	/// Plays random effects and sounds, then slides the NextBtn object into view with an elastic
	/// ease.
	/// </summary>
	void NextBtn()
	{
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		ITween.Moves("NextBtn",3.44f,-2.29f,1,0.2f,iTween.EaseType.easeOutElastic);
	}
	void NextScene()
	{
		// Loads the scene at build index 4.
		SceneManager.LoadScene(4);
	}
}
