/*
 * Pauses and resumes the race, and leaves it for the main menu or a restart. Pausing sets the
 * static BikeUIHandler.bikeStopped flag, mutes the player's AudioSource, hides the HUD and sets
 * Time.timeScale to 0; every other button undoes those steps. Time.timeScale is global and
 * survives scene loads, so both scene-changing buttons set it back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using Heyzap;
public class PauseHandler : MonoBehaviour {

    public GameObject pauseMenu;
    public GameObject lapText;
    public GameObject positionText;
    public GameObject bikeUI;
    public GameObject coins;
    public AudioClip buttonClip;
	void Start () {
        Time.timeScale = 1f;
	}

    public void OnResumeClickPause()
    {
        // bikeStopped is true only while the pause menu is open; every exit path clears
        // it.
        BikeUIHandler.bikeStopped = false;
        GameObject.FindGameObjectWithTag("Player Master").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        pauseMenu.SetActive(false);
        // Lap and position texts belong to race mode only, so career runs resume without them.
        if(MinCanvasHandler.race)
        {
            lapText.SetActive(true);
            positionText.SetActive(true);
        }
        bikeUI.SetActive(true);
        coins.SetActive(true);
        Time.timeScale = 1f;      
    }

    public void OnMainMenuClickPause()
    {
        BikeUIHandler.bikeStopped = false;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Time.timeScale = 1f;       
        // Clearing both load flags makes the main menu open on its main panel rather than mode
        // select. Clearing raceStart lets the countdown run in the next race.
        LevelCompleteHandler.levelSelectLoad = false;
        RaceTimerHandler.raceStart = false;
        RaceScreenHandler.raceLevelLoad = false;
        SceneManager.LoadScene("Main Menu");
        HZInterstitialAd.Show();
    }
    public void OnRestartClickPause()
    {
        BikeUIHandler.bikeStopped = false;
        GameObject.FindGameObjectWithTag("Player Master").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Time.timeScale = 1f;
        RaceTimerHandler.raceStart = false;
        SceneManager.LoadScene("Game");
    }


    public void OnPauseClick()
    {
        BikeUIHandler.bikeStopped = true;
        GameObject.FindGameObjectWithTag("Player Master").GetComponent<AudioSource>().enabled = false;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        pauseMenu.SetActive(true);
        bikeUI.SetActive(false);
        coins.SetActive(false);
        Time.timeScale = 0f;
        HZInterstitialAd.Show();
    }

}
