/*
 * Counts down the level's time limit on screen and ends the run when time runs out or when the
 * bike crashes. Start picks the limit from the static career or race level index. Update subtracts
 * frame time, redraws the m:ss text and starts one of two coroutines that show the game-over
 * panel. The crash path also shows a rewarded ad, which OnYes and OnNo answer. OnRestart and
 * OnMainMenu clear static flags in other scripts before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerHandler : MonoBehaviour {

	private GameObject player;

	float timeLimit;
	private float timeRemaining;
	public GameObject timeText;
	public GameObject gameOver;
	public GameObject pauseButton;
	public GameObject bikeUI;

	bool isCalled;

	bool isVideo;

	bool adCalled;

	bool timeOverCalled;

	public GameObject loading;

	public AudioClip buttonClip;
	

	void Start ()
	{
		if (careerlevels.careerlevelindex == 1) {
			timeLimit = 120f;
		} 
		if (careerlevels.careerlevelindex == 2) {
			timeLimit = 90f;
		}
		if (careerlevels.careerlevelindex == 3) {
			timeLimit = 90f;
		}
		if (careerlevels.careerlevelindex == 4) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 5) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 6) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 7) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 8) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 9) {
			timeLimit = 70f;
		}
		if (careerlevels.careerlevelindex == 10) {
			timeLimit = 70f;
		}
		// The race checks run after the career ones, so a nonzero race index wins. If neither
		// index is in 1 to 10, timeLimit stays 0 and the time-out path starts on the first frame.
		if (racelevels.racelevelindex == 1) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 2) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 3) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 4) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 5) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 6) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 7) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 8) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 9) {
			timeLimit = 80f;
		}
		if (racelevels.racelevelindex == 10) {
			timeLimit = 80f;
		}
		// Restores normal speed, since GameEndWait may have frozen time at 0 in an earlier run.
		Time.timeScale = 1f;
		isCalled = false;
		isVideo = false;
		timeOverCalled = false;
		adCalled = false;
		timeText.SetActive (true);
		timeRemaining = timeLimit;
		// Child 1 of timeText holds the digits, so a 90-second limit first shows as 1:30.
		timeText.transform.GetChild (1).gameObject.GetComponent<Text> ().text = Mathf.Floor (timeRemaining / 60).ToString ("0") + ":" +
		(timeRemaining % 60).ToString ("00");
	}
		

	void Update ()
	{
		
		timeRemaining -= Time.deltaTime;

		// With 75.4 seconds left, Floor(75.4 / 60) gives 1 and 75.4 % 60 gives 15.4, which shows
		// as 1:15.
		timeText.transform.GetChild(1).gameObject.GetComponent<Text>().text = Mathf.Floor(timeRemaining / 60).ToString("0") + ":" +
			(timeRemaining % 60).ToString("00");						

		if (timeRemaining <= 0f && !timeOverCalled)
		{
			StartCoroutine (GameEndWait());
		} else if (BikeAnimation.crashed && timeRemaining > 0f && !isCalled){
			isCalled = true;
			StartCoroutine (CrashWait ());
		} else{
		}
	}

	public void OnYes()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Time.timeScale = 1f;
		BikeAnimation.watched = true;
		GameObject.Find ("Video Master").transform.GetChild (0).gameObject.SetActive (false);
		// The coin reward is registered only when an ad can be shown; otherwise the prompt just
		// closes.
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {
			Heyzap.HZIncentivizedAd.Show ();
			addcoins ();
		} else {
		}	
	}

	void addcoins ()
	{
		// Only a completed view adds 100 to the saved TotalCash; an incomplete view changes
		// nothing.
		Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") ) {
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 100);
			}
			if ( adState.Equals("incentivized_result_incomplete") ) {
			}
		};
		Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }


	public void OnNo()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Time.timeScale = 1f;
		GameObject.Find ("Video Master").transform.GetChild (0).gameObject.SetActive (false);
		// Declining leaves the run in the crashed state that Update checks.
		BikeAnimation.crashed = true;
	}
		

	IEnumerator CrashWait()
	{
		// adCalled limits the game-over panel and the rewarded ad to a single showing per scene
		// load.
		if (adCalled == false) {
			// The one-second delay is in scaled time, so it follows the game clock.
			yield return new WaitForSeconds (1f);
			gameOver.SetActive (true);
			pauseButton.SetActive (false);
			bikeUI.SetActive (false);
			adCalled = true;					
			Heyzap.HZIncentivizedAd.Show ();
		}	
	}

	IEnumerator GameEndWait()
	{
		if (timeOverCalled == false) {
			player = GameObject.FindWithTag("Player Master");
			// A kinematic rigidbody is no longer moved by physics, so the player stops while the
			// panel waits.
			player.GetComponent<Rigidbody>().isKinematic = true;
			timeText.transform.GetChild(1).gameObject.GetComponent<Text>().text = string.Empty;
			// Two seconds of scaled time pass before the panel appears; setting timeScale to 0
			// afterwards freezes the scene and makes deltaTime 0.
			yield return new WaitForSeconds (2f);					
			pauseButton.SetActive (false);					
			gameOver.SetActive (true);				
			timeOverCalled = true;
			Time.timeScale = 0f;
		}
	}

	public void OnRestart ()
	{
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		Time.timeScale = 1f;
		// Static flags outlive the scene, so they are cleared before Game reloads.
		BikeUIHandler.bikeStopped = false;
		RaceTimerHandler.raceStart = false;
		gameOver.SetActive (false);
		loading.SetActive (true);
		Invoke ("hideloading", 5f);

		SceneManager.LoadScene ("Game");
	}

	public void OnMainMenu ()
	{
		BikeUIHandler.bikeStopped = false;
		Time.timeScale = 1f;
		GameObject.Find("Master").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		RaceTimerHandler.raceStart = false;
		loading.SetActive (true);
		SceneManager.LoadScene ("Main Menu");
	}

	void hideloading ()
	{
		loading.SetActive (false);
	}

}
