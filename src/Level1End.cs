/*
 * Acts as a finish trigger. When an object tagged "Player" enters, a coroutine silences the
 * player, shows the win display, freezes time, advances the unlock counter for the current mode
 * and adds 100 coins. After 3 real seconds it hides the effects and HUD, makes the player's
 * Rigidbody kinematic and shows the interstitial cached in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class Level1End : MonoBehaviour {


    public GameObject levelFinish, pauseButton,timer,bikeUI,winText,fireworks;
    GameObject player;
    public static bool gamewon = false;

    // Use this for initialization
    void Start () {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            player = GameObject.FindWithTag("Player Master");
            StartCoroutine(WaitAfterFinish());
        }

    }

    IEnumerator WaitAfterFinish()
    {
        GameObject.FindGameObjectWithTag("Player Master").GetComponent<AudioSource>().enabled = false;
        levelFinish.SetActive(true);
        BikeUIHandler.bikeStopped = true;
        winText.SetActive(true);
        timer.SetActive(false);
        fireworks.SetActive(true);

        // With timeScale at 0, scaled waits would never end, which is why the pause below uses
        // WaitForSecondsRealtime.
        Time.timeScale = 0;
        gamewon = true;



        // The counter only rises when it is at most the level just played, so replaying an earlier
        // level grants nothing. For example, with UnlockLevels 3 and careerlevelindex 3 it becomes
        // 4, while with careerlevelindex 2 it stays 3.
        if (ModeHandler.isTimeMode && PlayerPrefs.GetInt("UnlockLevels") <= careerlevels.careerlevelindex)
        {
            Debug.Log("Timeattack");
            Debug.Log(PlayerPrefs.GetInt("UnlockLevels"));
            PlayerPrefs.SetInt("UnlockLevels", PlayerPrefs.GetInt("UnlockLevels") + 1);
        }
        else if (ModeHandler.isRace && PlayerPrefs.GetInt("UnlockRaceLevels") <= racelevels.racelevelindex)
        {
            Debug.Log("racinglevels");
            Debug.Log(PlayerPrefs.GetInt("UnlockRaceLevels"));

            PlayerPrefs.SetInt("UnlockRaceLevels", PlayerPrefs.GetInt("UnlockRaceLevels") + 1);
        }

        Time.timeScale = 0;
        // The 100 coin reward is added on every finish, whether or not any unlock counter changed.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);


        yield return new WaitForSecondsRealtime(3);
        winText.SetActive(false);
        fireworks.SetActive(false);
        bikeUI.SetActive(false);
        pauseButton.SetActive(false);
        player.GetComponent<Rigidbody>().isKinematic = true;

        Time.timeScale = 0;
        Chartboost.showInterstitial(CBLocation.Default);

    }
}
