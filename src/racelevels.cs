/*
 * Runs the race level-select screen. It hides one lock for each step of the saved UnlockRaceLevels
 * count, and a pick stores racelevelindex, zeroes the career index, opens character selection and
 * shows an interstitial ad.
 */
using UnityEngine;

public class racelevels : MonoBehaviour {

	public static int racelevelindex;
	public GameObject racelevel;
	public GameObject characterselectionscreen;
	public GameObject[] lockers;

	void Start ()
	{
		lockactive ();
	}

	public void play (int number)
	{
		racelevelindex = number;
		// This leaves only one mode's index nonzero when the game scene reads them.
		careerlevels.careerlevelindex = 0;
		characterselectionscreen.SetActive (true);
		racelevel.SetActive (false);
		Heyzap.HZInterstitialAd.Show ();
	}

	void lockactive ()
	{
		Debug.Log (PlayerPrefs.GetInt ("UnlockRaceLevels"));
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockRaceLevels"); i++) {
			lockers [i].SetActive (false);
			Debug.Log ("Inactive" + i);
			Debug.Log (PlayerPrefs.GetInt ("UnlockRaceLevels"));
		}
	}

}
