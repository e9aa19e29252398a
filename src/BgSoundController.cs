/*
 * Keeps one background-sound object alive across scene loads, while any later copy destroys itself
 * in Awake so the first stays in place.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

	private static BgSoundController instance = null;
	public static BgSoundController Instance
	{
		get {
			return instance;
		}
	}

	void Awake ()
	{
		if(instance !=null && instance !=this)
		{
			Destroy (this.gameObject);
			return;
		}
		else
		{
			instance =this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
}
