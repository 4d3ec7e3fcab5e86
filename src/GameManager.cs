/*
 * Runs one race. Start enables the car and level chosen in PlayerPrefs CarNum and Level, and
 * Update watches two end conditions. The static FinishLine.Finished ends the race as a win, while
 * a RopeBreak count of two or more calls GameOverFnc. GameOverFnc disables driving, and its Wait
 * coroutine later shows the game-over dialog. LCAD and GOAD make each end screen's effects run
 * once, and LCAD also blocks a game over after a win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool AltAd = false;
    public GameObject[] Car;
    public GameObject[] Levels;
    public GameObject PauseDialog;
    public GameObject GamePlay;
    public GameObject ControlDialog;
    public GameObject GODialog;
    public GameObject LCDialog;
    public GameObject MissionDialog;
    public GameObject Neon;
    public bool LCAD = false;
    public bool GOAD = false;
    public bool GameOver = false;
    public GameObject[] Fire;
    public GameObject[] Flares;
    public SoundMng SoundManager;
    public AudioClip CarBlast;
    public AudioClip FireWorks;
    public float Distance;
    public GameObject[] Chain;
	public int RopeBreak;
	void Awake(){

    }
	// Use this for initialization
	void Start ()
    {
        SoundManager = FindObjectOfType<SoundMng>();
        Time.timeScale = 1;
        // Car needs at least three entries. Example: CarNum 2 enables only Car[1]. If the key is
        // unset it reads 0, so every car stays off.
        for (int i = 1; i <= 3; i++)
        {
            if (PlayerPrefs.GetInt("CarNum") == i)
            {
                Car[i-1].SetActive(true);
                Debug.Log(Car[i - 1].tag);
            }
            else
            {
                Car[i - 1].SetActive(false);
            }
        }
        // Only the values 1 to 10 enable a level. For example, Level 11 leaves every entry of
        // Levels disabled.
        for (int i = 1; i <= 10; i++)
        {
            if (PlayerPrefs.GetInt("Level") == i)
            {
                Levels[i - 1].SetActive(true);
            }
            else
            {
                Levels[i - 1].SetActive(false);
            }
        }
    }
	void Update() {
		if (RopeBreak >= 2) {
            GameOverFnc();
		}
        // Checked every frame. GameOver keeps the win screen from appearing once the loss sequence
        // has started.
        if (FinishLine.Finished == true && GameOver == false)
        {
            Debug.Log("Finished");
            GamePlay.SetActive(false);
            LCDialog.SetActive(true);
            for (int i = 0; i < Flares.Length; i++)
            {
                Flares[i].SetActive(true);
            }
            Neon.SetActive(true);
            FindObjectOfType<RCC_Camera>().enabled = false;

			// The scene needs one object tagged Player and one tagged AI, each with a Rigidbody.
			GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			GameObject.FindWithTag("AI").GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;

			// LCAD limits the fireworks, ad and unlock to the first finished frame.
			if (!LCAD) {

				SoundManager.GetComponent<AudioSource> ().volume = 1f;
				SoundManager.GetComponent<AudioSource> ().PlayOneShot (FireWorks);
				SoundManager.GetComponent<AudioSource> ().volume = 0.7f;
				LCAD = true;
                // AltAd flips on every ad shown here and in Wait. Both branches request the GP
                // type.
                if (AltAd)
                {
                    AltAd = false;
                    AdCalling.showAd(AdsMainManagerController.AdType.GP);

                }
                else
                {
                    AltAd = true;
                    AdCalling.showAd(AdsMainManagerController.AdType.GP);

                }
                // Unlocks one more level only when the current level is at or past the unlock
                // mark. Example: LevelLock 3 with Level 3 gives 4, while replaying Level 2 with
                // LevelLock 4 changes nothing.
                if ((PlayerPrefs.GetInt("LevelLock")) <= PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("LevelLock", PlayerPrefs.GetInt("LevelLock") + 1);
                }
            }


        }

    }

	public void BtnPause()
    {
        PauseDialog.SetActive(true);
        GamePlay.SetActive(false);
        Time.timeScale = 0;
        AdCalling.showAd(AdsMainManagerController.AdType.SELECTION);
    }
    public void BtnResume()
    {
        PauseDialog.SetActive(false);
        GamePlay.SetActive(true);
        Time.timeScale = 1;
        FindObjectOfType<AudioListener>().enabled = true;
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        AdsManagerMainMenu.instance.request_smart_banner();
    }
    public void BtnMenu()
    {
        SceneManager.LoadScene("Menu");
        // The flag is static and survives the scene load, so it is cleared here or the next race
        // would start already finished.
        FinishLine.Finished = false;
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
    }
    public void BtnRestart()
    {
        Time.timeScale = 1;
        FinishLine.Finished = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();

    }
    public void BtnNext()
    {
        Time.timeScale = 1;
        FinishLine.Finished = false;
        // Reloads the same scene, whose Start then activates the level matching the new value.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
    }

    public void GameOverFnc()
    {
        if (LCAD == false)
        {
            GameOver = true;
			GameObject.FindWithTag ("Player").GetComponent<RCC_CarControllerV3> ().enabled = false;
			GameObject.FindWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = false;
			GameObject.FindWithTag ("MainCamera").GetComponent<RCC_CameraOrbit> ().enabled = true;
            StartCoroutine(Wait());
        }
    }
    public void BtnOk()
    {
        MissionDialog.SetActive(false);
        GamePlay.SetActive(true);
    }

    /// <summary>
    /// After 0.5 s it lights the fire object for the selected car, so Fire needs three entries. One
    /// second later, if the race was not finished meanwhile, it swaps the gameplay UI for the
    /// game-over dialog and shows one ad, guarded by GOAD.
    /// </summary>
    IEnumerator Wait()
    {
		yield return new WaitForSeconds (0.5f);
		for (int i = 1; i <= 3; i++) {
			if (PlayerPrefs.GetInt ("CarNum") == i) {
				Fire [i - 1].SetActive (true);
			}
		}
        
        yield return new WaitForSeconds(1f);
        if (LCAD == false)
        {

            GamePlay.SetActive(false);
            GODialog.SetActive(true);
            if (GOAD == false)
            {
                GOAD = true;
                if (AltAd)
                {
                    AltAd = false;
                    AdCalling.showAd(AdsMainManagerController.AdType.GP);

                }
                else
                {
                    AltAd = true;
                    AdCalling.showAd(AdsMainManagerController.AdType.GP);

                }
            }
        }
    }
}
