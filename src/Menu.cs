using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using PaperPlaneTools;
using UnityEngine.Purchasing;
using Random = System.Random;

/// <summary>
/// Main menu controller. Start reads the saved keys Sound, Ctrl, SoundBar and LevelLock; the
/// buttons write CarNum and Level for the next scene.
/// </summary>
public class Menu : MonoBehaviour
{
	public GameObject MainButtons; // buttons on first screen
	public GameObject MenuObj; // menu object GUI
	public GameObject StartObj; // Start game object GUI
	public GameObject EnvObj; // Environment object GUI
    public GameObject ExitDialog; // Exit dialog GUI
    public GameObject PrivacyPolicy;
    public GameObject LockObj; // Locked car sprite
    public GameObject LevelSelection; // Level Selection  
    public GameObject SoundOn; // Sound ON object GUI
    public GameObject SoundOff; // Sound OFF object GUI
    public GameObject Modes; // Modes object For Control
	public GameObject SettingDialog; // Setiings dialog GUI
	public GameObject [] Cars; // Car objects for swapping
	public GameObject [] LevelLocks;
	/// <summary>
	/// One-based and cycled within 1..3 by BtnLeft and BtnRight; the matching entry in Cars is
	/// carNum - 1.
	/// </summary>
	public static int carNum = 1; // Picked car number (static for all scripts can see it)
	public AudioSource SoundManger;
	/* Control Buttons Context
	 ******************************
	 * 1 = Buttons
	 * 2 = Titling
	 * 3 = SteeringWheel
	*******************************/
	public Sprite[] CtrlPressed;
	public Sprite[] CtrlNormal;
	public Image[] Ctrl;
	public Slider Steering;
	void Awake ()
	{
		
	}

	// Use this for initialization
	void Start ()
    {
        // Time.timeScale carries across scene loads, so this keeps a value of 0 left by an earlier
        // scene from freezing the menu.
        Time.timeScale = 1;
        // Takes whichever AudioSource is found first; the click sounds below expect it to carry a
        // SoundMng.
        SoundManger = FindObjectOfType<AudioSource>();
		// When keys are missing, the defaults are sound on, control code 1, volume 1 and one
		// unlocked level.
		if (!PlayerPrefs.HasKey ("Sound"))
			PlayerPrefs.SetInt ("Sound", 1);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			SoundOn.SetActive (false);
			SoundManger.GetComponent<AudioSource> ().mute = true;
		} else {
			SoundOff.SetActive (false);
			SoundManger.GetComponent<AudioSource> ().mute = false;
		}
		if (!PlayerPrefs.HasKey ("Ctrl"))
			PlayerPrefs.SetInt ("Ctrl", 1);
		// Any stored value other than 1, 2 or 3 leaves the control sprites as they are.
		if (PlayerPrefs.GetInt ("Ctrl") == 2) {
			Ctrl [2].sprite = CtrlNormal [2];
			Ctrl [0].sprite = CtrlPressed [0];
			Ctrl [1].sprite = CtrlNormal [1];
		} else if (PlayerPrefs.GetInt ("Ctrl") == 1) {
			Ctrl [2].sprite = CtrlNormal [2];
			Ctrl [0].sprite = CtrlNormal [0];
			Ctrl [1].sprite = CtrlPressed [1];
		} else if (PlayerPrefs.GetInt ("Ctrl") == 3) {
			Ctrl [2].sprite = CtrlPressed [2];
			Ctrl [0].sprite = CtrlNormal [0];
			Ctrl [1].sprite = CtrlNormal [1];
		}
		if (!PlayerPrefs.HasKey ("SoundBar"))
			PlayerPrefs.SetFloat ("SoundBar", 1);
		SoundManger.volume = PlayerPrefs.GetFloat ("SoundBar");
		if (!PlayerPrefs.HasKey ("LevelLock"))
			PlayerPrefs.SetInt ("LevelLock", 1);
		// LevelLock counts unlocked levels: with 3 stored, locks 0 to 2 are hidden and locks from
		// 3 on are shown.
		for (int i = 0; i < LevelLocks.Length; i++) {
			if (PlayerPrefs.GetInt ("LevelLock") - 1 >= i)
				LevelLocks [i].SetActive (false);
			else
				LevelLocks [i].SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
	public void BtnPlay () { // Button to go StartUp Game
		MenuObj.SetActive (false);
        // The source is left at 0.7 afterwards, not at the saved SoundBar volume.
        SoundManger.volume = 1f;
        SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
		SoundManger.volume = 0.7f; 
	}
	public void BtnLvlBack () { // Button to go Back To MainMenu
		LevelSelection.SetActive (false);
	}
	public void BtnBack () { // Button to go Back To MainMenu
		MainButtons.SetActive (true);
        SoundManger.volume = 1f;
        SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
		SoundManger.volume = 0.7f; 
	}
	public void BtnLeft () { // Button to show previous Car in Startup game
		// Wraps 1 round to 3; the fixed 3 assumes Cars holds three cars.
		carNum--;
		if (carNum <= 0)
			carNum = 3;
		for (int i = 0; i < Cars.Length; i++) {
			if (carNum - 1 == i) {
				Cars [i].SetActive (true);
			} else
				Cars [i].SetActive (false);
		}
	}
	public void BtnRight () { // Button to show next Car in Startup game
		// Wraps 3 round to 1, the mirror of BtnLeft.
		carNum++;
        if (carNum >= 4)
            carNum = 1;
        for (int i = 0; i < Cars.Length; i++)
        {
            if (carNum - 1 == i)
            {
                Cars[i].SetActive(true);
            }
            else
                Cars[i].SetActive(false);
        }
        SoundManger.volume = 1f;
        SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
		SoundManger.volume = 0.7f; 
	}
	public void BtnStart () { // Start Game
		// The car is saved here because BtnLevel saves only the level.
		PlayerPrefs.SetInt ("CarNum", carNum); // Set the Player Car
		LevelSelection.SetActive (true);
	}
	public void BtnLevel (int LvlNum) {
		PlayerPrefs.SetInt ("Level", LvlNum); // Set the Level
		// LoadScene finishes on the next frame, so the lines after it still run.
		SceneManager.LoadScene ("Loading"); // Load Loading Screen
		SoundManger.volume = 1f;
		SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
		SoundManger.volume = 0.7f; 
		SceneManager.LoadScene ("Loading");
	}
	public void BtnExit () { // call exit function
        ExitDialog.SetActive(true);
		SoundManger.volume = 1f;
		SoundManger.volume = 0.7f;
        AdCalling.showAd(AdsMainManagerController.AdType.EXIT);
	}

    public void BtnYes () { // Button To exit from game
		Application.Quit();
		SoundManger.volume = 1f;
		SoundManger.volume = 0.7f; 
	}

    public void BtnMore () { // Button To More Apps
        AGameUtils.moreAppsLink();
		SoundManger.volume = 1f;
		SoundManger.volume = 0.7f;
    }
    public void BtnNo () { // Button To cancel from Exit
		ExitDialog.SetActive(false);
		SoundManger.volume = 1f;
        // Closing the exit dialog hides the big banner and asks for a smart banner again.
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        AdsManagerMainMenu.instance.request_smart_banner();
		SoundManger.volume = 0.7f; 
	}
	public void BtnPrivcy () { // Privacy Policy
		PrivacyPolicy.SetActive (true);
		SoundManger.volume = 1f;
		SoundManger.volume = 0.7f;
	}
	public void BtnClose () { // Privacy Policy
		PrivacyPolicy.SetActive (false);
	}
	public void BtnMenuBack () { // Button To go Back To Main Menu
		MenuObj.SetActive (true);
		SoundManger.volume = 1f;
		SoundManger.volume = 0.7f; 
	}
	/// <summary>
	/// The name gives the current state: this is pressed while sound is on, and it mutes.
	/// </summary>
	public void BtnSoundOn () { // Button To Turn Off Music & Sound of game
		SoundManger.GetComponent<AudioSource> ().mute = true;
		SoundOn.SetActive (false);
		SoundOff.SetActive (true);
		PlayerPrefs.SetInt ("Sound", 0);
	}
	/// <summary>
	/// Pressed while muted; it unmutes and saves 1.
	/// </summary>
	public void BtnSoundOff () { //Button to turn on music and sound
		SoundManger.GetComponent<AudioSource> ().mute = false;
		SoundOff.SetActive (false);
		SoundOn.SetActive (true);
		PlayerPrefs.SetInt ("Sound", 1);
	}
	public void BtnSettings () { // Button To go Setting Dialog
		SettingDialog.SetActive (true);
	}
	public void BtnSoundBar () { // Button To Change the volume of music and sound
		// Saves the source's current volume, which Start applies again on the next launch.
		PlayerPrefs.SetFloat ("SoundBar", SoundManger.volume);
	}
	public void BtnSettingBack () { // Button To go Back from Setting Dialog
		SettingDialog.SetActive (false);
	}
	public void BtnSteering () { // Button to control by Steering Wheel
		// The wheel and accelerometer flags are always set as a pair; both false means button
		// steering.
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		Ctrl [2].sprite = CtrlPressed [2];
		Ctrl [0].sprite = CtrlNormal [0];
		Ctrl [1].sprite = CtrlNormal [1];
		// Stored codes are 1 for buttons, 2 for tilt and 3 for wheel, as read by Start.
		PlayerPrefs.SetInt ("Ctrl", 3); // 3
		SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
	}
	public void BtnTilting () { // Button To control By Tilting
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		Ctrl [0].sprite = CtrlPressed [0];
		Ctrl [2].sprite = CtrlNormal [2];
		Ctrl [1].sprite = CtrlNormal [1];
		PlayerPrefs.SetInt ("Ctrl", 2); // 2
		SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
	}
	public void BtnButtons () { // Button To control By Buttons
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		Ctrl [1].sprite = CtrlPressed [1];
		Ctrl [0].sprite = CtrlNormal [0];
		Ctrl [2].sprite = CtrlNormal [2];
		PlayerPrefs.SetInt ("Ctrl", 1); // 1
		SoundManger.PlayOneShot (SoundManger.GetComponent<SoundMng> ().BtnSound);
	}
}
