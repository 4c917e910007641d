/*
 * Handles the level-complete and game-over buttons: next level, main menu and restart. Each clears
 * BikeUIHandler.bikeStopped, shows the loading panel and loads a scene, then hides the panel five
 * seconds later with Invoke. SceneManager.LoadScene finishes on the next frame, so the lines after
 * it still run in this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;
using ChartboostSDK;
public class RaceScreenHandler : MonoBehaviour {

    public static bool raceLevelLoad;
    public GameObject bikeUI;
    public GameObject loading;
    public GameObject levelcomplete;
    public GameObject[] careerattack;
    public GameObject[] raceattack;
    public AudioClip buttonClip;
	// Use this for initialization
	void Start () {
        raceLevelLoad = false;
	}
	
    public void OnNext()
    {
        BikeUIHandler.bikeStopped = false;
        GameObject.FindGameObjectWithTag("Player Master").GetComponent<AudioSource>().enabled = true;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        raceLevelLoad = true;
        SceneManager.LoadScene("Game");
        loading.SetActive(true);
        // careerlevelindex is a 1-based level number, so element [index] is the next level. After
        // level 3, element 3 (the fourth) is shown and the index becomes 4. Both arrays need at
        // least ten entries for the loop.
        if (MinCanvasHandler.timeAttack)
        {
            for (int i = 0; i <= 9; i++)
            {
                careerattack[i].SetActive(false);
            }
            careerattack[careerlevels.careerlevelindex].SetActive(true);
            careerlevels.careerlevelindex++;
        }
        else if (MinCanvasHandler.race)
        {
            for (int i = 0; i <= 9; i++)
            {
                raceattack[i].SetActive(false);
            }
            raceattack[racelevels.racelevelindex].SetActive(true);
            racelevels.racelevelindex++;
        }
        LevelCompleteHandler.levelSelectLoad = false;
        Invoke ("hideloading", 5f);
    }

    public void OnMainMenu()
    {
        BikeUIHandler.bikeStopped = false;
        loading.SetActive(true);
        Time.timeScale = 1f;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Main Menu");
        // Clearing raceLevelLoad and the mode statics leaves no race flag set for the main menu to
        // read.
        raceLevelLoad = false;
        MinCanvasHandler.race = false;
        MinCanvasHandler.timeAttack = false;
        Invoke("hideloading", 5f);
        HZIncentivizedAd.Show();
    }
    public void OnRestart()
    {
        BikeUIHandler.bikeStopped = false;
        loading.SetActive(true);
        Time.timeScale = 1f;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        bikeUI.SetActive(true);
        SceneManager.LoadScene("Game");
        levelcomplete.SetActive(false);
        Invoke("hideloading", 5f);
    }

    void hideloading()
    {
        loading.SetActive(false);
    }
}
