/*
 * Handles the mode-select buttons: career opens the career level list, race opens the race list
 * only once five career levels are unlocked, and backtomenu returns to the main menu. It keeps the
 * static isRace and isTimeMode flags in step with MinCanvasHandler.race and timeAttack, which
 * later screens read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;
using ChartboostSDK;
public class ModeHandler : MonoBehaviour {
    public GameObject characterselect;
    public GameObject modeSelect;
    public GameObject careerlevel;
    public GameObject racelevel;
    public GameObject loadingScreen;
    public GameObject mainMenu;
    public GameObject unlockcareer;
    public static bool isRace = false;
    public static bool isTimeMode;
    public AudioClip buttonClip;
	/// <summary>
	/// Clears every mode flag when this object starts, so no choice from an earlier visit carries
	/// over.
	/// </summary>
	void Start () {
        MinCanvasHandler.freeRun = false;
        MinCanvasHandler.timeAttack = false;
        MinCanvasHandler.race = false;
        isRace = false;
        isTimeMode = false;
	}
	public void mode(string mode)
	{
		GameObject.Find ("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		switch (mode) {
        case "career":            
            MinCanvasHandler.timeAttack = true;
            MinCanvasHandler.race = false;
            modeSelect.SetActive(false);
            careerlevel.SetActive(true);           
            isTimeMode = true;
            isRace = false;
            HZInterstitialAd.Show();
            break;

		case "race":
			if(PlayerPrefs.GetInt("UnlockLevels") >= 5)
			{
                MinCanvasHandler.race = true;
                MinCanvasHandler.timeAttack = false;
				modeSelect.SetActive(false);
                racelevel.SetActive(true);
                isRace = true;
                isTimeMode = false;
               
            }
			else
			{                
                unlockcareer.SetActive(true);
                // Invoke finds hidelock by its name string, so renaming that method stops the
                // notice from hiding. The 3 seconds count scaled time.
                Invoke("hidelock", 3f);
            }
			
            HZInterstitialAd.Show();
            break;

		case "backtomenu":
			mainMenu.SetActive (true);
			modeSelect.SetActive (false);
            HZInterstitialAd.Show();
            break;

		}

	}

	void hidelock()
	{
		unlockcareer.SetActive (false);
	}
}
