/*
 * Keeps the game's shared state in one object that callers reach through the static Instance
 * property, which builds it on first read. Every field is public and mutable, so separate screens
 * share their selections, step flags and counters by reading and writing them directly. Nothing in
 * this class resets or saves these values.
 */
using UnityEngine;
public class GameManager
{
	/// <summary>
	/// Stays null until Instance is first read, and from then on holds the one shared object.
	/// </summary>
	private static GameManager instance = null;
	/// <summary>
	/// 0 = Empty; 1 = Add On; 2 = Bow; 3 = Hat;
	/// 0 = Empty; 1 = Disco; 2 = Wanted; 3 = FireMan;
	/// </summary>
    public int i_SelectedSticker = 0;
    public int i_SelectedAddon = 0;
    public int i_SelectedLight = 0;


	/// <summary>
	/// Car and color selections start at 1, while the sticker, add-on and light selections above
	/// start at 0.
	/// </summary>
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;

	//0=Empty;1=Sms;2=Tattoos;3=Smiley
	public int i_SelectedSmiley = 0;
	public int i_SelectedBg = 0;

	public float f_StickerX, f_StickerY, f_SmileyX, f_SmileyY, f_AddonX, f_AddonY;


	// Color Level 
	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;

	// Tyre Level
	public int i_SelectedTyre = 1;

	// Clean Truck Level
	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public float f_SoapDummyValue;
	public bool b_SoapUpdateStopper;
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public float f_ShowerDummyValue;
	public bool b_WaterCompleted;
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;
	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;
	public GameObject HandObject;

	// Customization Level
	public bool b_BtnEnabled;
	// Ice Cream Level

	public bool b_FirstTimeGame;

	public bool isCarrotEnabled;

	//Ask Year Dialog popup
	public bool b_IsFirstTime;

	public bool b_ratingDialogShown = false;

	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

	//Dirt To Wheel
	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;

	public bool b_DirstCompleted;

	//Wheel Color
	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;

	public bool b_AllTyreDone;
	//For Ice Cream

	public int Flour = 1; //Flour Amount
	public bool FirstFlour1 = false;
	public bool SecondFlour1 = false;

	public int Sugar = 1; //Sugar Amount
	public bool FirstSugar1 = false;
	public bool SecondSugar1 = false;

	public int Cones = 1; //Cones Amount
	public int TrayCones = 1;

	public int Balls = 1; //Balls Amount

	public int ConeSet = 1;
	public int Box = 1;

	public string s_DialogObjectName = string.Empty;

	public bool b_ExitDialogEnable;

	public int sceneRepeat = 1;


	/// <summary>
	/// Private, so code outside the class can't make a second object and Instance is the only way
	/// in.
	/// </summary>
	private GameManager ()
	{
	}

	public static GameManager Instance {
		get {
			// Creates the object on the first call only, so every later call returns that same
			// object with whatever values earlier callers left in it.
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}
}
