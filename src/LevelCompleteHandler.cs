/*
 * Handles the level-complete buttons. Each resets Time.timeScale to 1 after the finish freeze,
 * clears bikeStopped, plays the click through the AudioSource on the object named "Master", loads
 * a scene and then shows an ad. OnNext and OnMainMenu leave different static flags for the menu
 * scene to read.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompleteHandler : MonoBehaviour {

    public static bool levelSelectLoad = false;
    public AudioClip buttonClip;

    public void OnNext()
    {
        Time.timeScale = 1;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // OnNext sets levelSelectLoad to true and clears raceLevelLoad, while OnMainMenu sets
        // levelSelectLoad to false and clears the race and time-attack flags.
        levelSelectLoad = true;
        RaceScreenHandler.raceLevelLoad = false;
        SceneManager.LoadScene("Main Menu");
        BikeUIHandler.bikeStopped = false;
        HZIncentivizedAd.Show();
    }

    public void OnMainMenu()
    {
        BikeUIHandler.bikeStopped = false;
        Time.timeScale = 1;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        levelSelectLoad = false;
        MinCanvasHandler.race = false;
        MinCanvasHandler.timeAttack = false;
        SceneManager.LoadScene("Main Menu");
      
      
        HZIncentivizedAd.Show();
    }

    public void OnRestart()
    {
        BikeUIHandler.bikeStopped = false;
         Time.timeScale = 1;
        GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Game");
        HZInterstitialAd.Show();
    }
}
