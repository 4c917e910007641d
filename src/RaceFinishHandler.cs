/*
 * Acts as the finish-line trigger. Opponent bikes tagged Opponent1 to Opponent10 stop when they
 * enter, because their SplineController is disabled. The player's arrival marks the race finished,
 * hides the position display, clears raceStart and starts a coroutine. That coroutine asks the
 * PositionCalculation on lastPoint for the player's place. First place shows fireworks and the
 * finish screen, then after three seconds unlocks the next race level, adds cash and shows an
 * interstitial; any other place shows the game-over panel after two seconds.
 */
using UnityEngine;
using System.Collections;
using FluffyUnderware.Curvy.Controllers;
using ChartboostSDK;

public class RaceFinishHandler : MonoBehaviour {


    public static bool raceFinished;
    public GameObject RaceFinishScreen;
    public GameObject winText;
    public GameObject position;
    public GameObject pauseButton;
    public GameObject gameOver;
    public GameObject lastPoint;
    public GameObject bikeUI;
    public GameObject fireworks;



    void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        // Static, so it is reset each time this object starts in a new scene.
        raceFinished = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Opponent1")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent2")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent3")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent4")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent5")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent6")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent7")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent8")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent9")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Opponent10")
        {
            other.gameObject.GetComponent<SplineController>().enabled = false;
        }
        if (other.gameObject.tag == "Player")
        {
            raceFinished = true;
            position.SetActive(false);
            RaceTimerHandler.raceStart = false;
            StartCoroutine(Waiting());
        }
    }

    IEnumerator Waiting()
    {
        // GetPosition returns the value PositionCalculation stored when the player or Opponent1
        // reached its trigger; only 1 counts as a win.
        if(lastPoint.GetComponent<PositionCalculation>().GetPosition() == 1)
        {
            fireworks.SetActive(true);
            RaceFinishScreen.SetActive(true);
            yield return new WaitForSeconds(3f);
            fireworks.SetActive(true);
            LevelUnlocker();
            bikeUI.SetActive(false);
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            yield return new WaitForSeconds(2f);
            gameOver.SetActive(true);
            pauseButton.SetActive(false);
        }
    }

  

    /// <summary>
    /// Unlocks the race after the one just won when it is not already unlocked and the current
    /// index is below 10, and adds 100 cash on every win. For example, stored 3 with index 3 gives
    /// 4. Replaying index 2 with stored 3 changes nothing, and index 10 never unlocks an eleventh.
    /// </summary>
    void LevelUnlocker()
    {
        if (PlayerPrefs.GetInt("UnlockRaceLevels") <= racelevels.racelevelindex && racelevels.racelevelindex < 10)
        {
            PlayerPrefs.SetInt("UnlockRaceLevels", racelevels.racelevelindex + 1);
        }

        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash")+100);
        
    }
}
