/*
 * Drives the main menu canvas. Each button handler hides one panel and shows the next, from main
 * menu to mode select, character and bike selection, level lists, the objective screen and the
 * loading screen. Choices reach the game scene through static fields: race, timeAttack, the level
 * index fields on careerlevels and racelevels, and ModeHandler's mode flags. The back buttons read
 * those mode flags to pick which level list to return to. On load, static flags left by other
 * screens decide whether the menu opens on the main menu or on mode select, and most handlers play
 * the button clip and request an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;
using Heyzap;
public class MinCanvasHandler : MonoBehaviour {

    public GameObject mainMenu;
    public GameObject modeSelect;
    public GameObject bikeSelect;
    public GameObject levelSelect;
    public GameObject raceLevelSelect;
    public GameObject characterselection;
    public GameObject objectiveScreen;
    public GameObject settings;
    public GameObject loadingScreen;
    /// <summary>
    /// Static, so the mode chosen in the menu can still be read after the game scene loads.
    /// ModeHandler writes it, PauseHandler reads it, and RaceScreenHandler reads it and clears it.
    /// </summary>
    public static bool race;
    public static bool timeAttack;
    public static int raceLevelIndex;
    public static int levelIndex;
    public GameObject[] careerlevels;
    public GameObject[] raceLevels;
    public GameObject exitScreen;
    public AudioClip buttonClip;
    public static bool freeRun = false;
    public string str;

    void Awake()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        HZInterstitialAd.Show();
        ScreenActivation();
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run this holds and 1000
        // cash is granted. The marker value 2 stops the grant from happening again.
        if (PlayerPrefs.GetInt("FirstTime") != 2)
        {
            PlayerPrefs.SetInt("TotalCash", 1000);
            PlayerPrefs.SetInt("FirstTime", 2);
        }
    }

    /// <summary>
    /// Chooses the opening panel from flags left by the previous scene. With neither
    /// LevelCompleteHandler.levelSelectLoad nor RaceScreenHandler.raceLevelLoad set, the main menu
    /// shows; if either is set, the player returns straight to mode select.
    /// </summary>
    void ScreenActivation()
    {
        if (!LevelCompleteHandler.levelSelectLoad && !RaceScreenHandler.raceLevelLoad)
        {
            mainMenu.SetActive(true);
        }
        else if (LevelCompleteHandler.levelSelectLoad)
        {
            modeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (RaceScreenHandler.raceLevelLoad)
        {
            modeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
    }

	/// <summary>
	/// Dispatches on the string passed from the UI event; a string matching no case does nothing.
	/// </summary>
	public void setting(string mode)
	{
        switch(mode)
        {
            case "setting":
            settings.SetActive(true);
            HZInterstitialAd.Show();
                break;

            case "moregames":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
                break;

            case "exit":
                settings.SetActive(false);
                break;
        }
	}

    /// <summary>
    /// All three open whatever address the button passes in, and their bodies are identical.
    /// </summary>
    public void OnGame1(string str)
    {
        Application.OpenURL(str);
    }
    public void OnGame2(string str)
    {
        Application.OpenURL(str);
    }
    public void OnGame3(string str)
    {
        Application.OpenURL(str);
    }

    public void OnMoreGames()
    {
        // Find looks the camera up by name on every click. If no active object is named Main
        // Camera, or it has no AudioSource, this line throws before the URL opens.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void OnRateUs()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.superheroes_moto_bike_racing");
    }

    public void OnExitClick()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exitScreen.SetActive(true);
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void OnYesExit()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.Quit();
    }

    public void OnNoExit()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exitScreen.SetActive(false);
        HZInterstitialAd.Show();
    }

    public void OnPlayClick()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        mainMenu.SetActive(false);
        modeSelect.SetActive(true);
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// Returns to mode select and clears both ModeHandler flags, so the next mode choice starts
    /// with neither race nor career set.
    /// </summary>
    public void OnBackClick()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        modeSelect.SetActive(true);
        bikeSelect.SetActive(false);
        mainMenu.SetActive(false);
        ModeHandler.isRace = false;
        ModeHandler.isTimeMode = false;
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// Lets the player leave character selection only for an owned character. Index 0 always
    /// passes, and indexes 1 to 9 each need their own PlayerPrefs key set to 1. For example,
    /// bikeselected 2 passes only when thirdcharacter is 1. A locked character, or any index
    /// outside 0 to 9, leaves every panel unchanged.
    /// </summary>
    public void OnNextClick()
    {
        Debug.Log("nextpressed");
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (BikeScreenHandler.bikeselected == 0)
        {           
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 1 && PlayerPrefs.GetInt("secondcharacter")==1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 2 && PlayerPrefs.GetInt("thirdcharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 3 && PlayerPrefs.GetInt("fourthcharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 4 && PlayerPrefs.GetInt("fifthcharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 5 && PlayerPrefs.GetInt("sixcharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 6 && PlayerPrefs.GetInt("sevencharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 7 && PlayerPrefs.GetInt("eightcharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 8 && PlayerPrefs.GetInt("ninecharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
        else if (BikeScreenHandler.bikeselected == 9 && PlayerPrefs.GetInt("tencharacter") == 1)
        {
            characterselection.SetActive(false);
            bikeSelect.SetActive(true);
            HZInterstitialAd.Show();
        }
    }

    /// <summary>
    /// Uses the ModeHandler flags to know which level list is open. When neither flag is set, mode
    /// select is turned on and no list is hidden.
    /// </summary>
    public void OnBackLevelClick()
    {
        modeSelect.SetActive(true);
        if(ModeHandler.isTimeMode)
        {
            levelSelect.SetActive(false);
        }
        else if(ModeHandler.isRace)
        {
            raceLevelSelect.SetActive(false);
        }
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// Unlocks the first UnlockLevels entries by hiding child 1 and showing child 0 of each. The
    /// stored count must not exceed careerlevels.Length, or the indexing throws.
    /// </summary>
    void LevelState()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("UnlockLevels"); i++)
        {
            careerlevels[i].transform.GetChild(1).gameObject.SetActive(false);
            careerlevels[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same as LevelState, for the race list and driven by UnlockRaceLevels.
    /// </summary>
    void RaceLevelState()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("UnlockRaceLevels"); i++)
        {
            raceLevels[i].transform.GetChild(1).gameObject.SetActive(false);
            raceLevels[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void LevelHandler(int levelNumber)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // global:: is needed because this class's field careerlevels hides the careerlevels type.
        // The number stored here is 1-based, since ObjectiveHandler subtracts one from it.
        global::careerlevels.careerlevelindex = levelNumber;
        levelSelect.SetActive(false);
        objectiveScreen.SetActive(true);
    }

    public void RaceLevelHandler(int levelNumber)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        racelevels.racelevelindex = levelNumber;
        raceLevelSelect.SetActive(false);
        objectiveScreen.SetActive(true);
    }

    public void OnBackRaceLevel()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        bikeSelect.SetActive(true);
        raceLevelSelect.SetActive(false);
        HZInterstitialAd.Show();
    }

    public void OnBackObjClick()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (ModeHandler.isRace)
        {
            raceLevelSelect.SetActive(true);
        }
        else if (ModeHandler.isTimeMode)
        {
            levelSelect.SetActive(true);
        }
        characterselection.SetActive(false);
        objectiveScreen.SetActive(false);
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// Only swaps the objective screen for the loading screen; this method makes no scene change
    /// itself.
    /// </summary>
    public void OnOkClick()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        objectiveScreen.SetActive(false);

        loadingScreen.SetActive(true);
    }
}
