/*
 * Runs the career level-select screen: it unlocks as many level buttons as the saved UnlockLevels
 * count, and a pick stores the level index, clears the race index and opens character selection.
 */
using UnityEngine;

public class careerlevels : MonoBehaviour {

	public static int careerlevelindex;
	public GameObject careerlevel;
	public GameObject characterselectionscreen;
	public GameObject[] lockers;

	void Start ()
	{
		lockactive ();
	}

	public void play (int number)
	{
		careerlevelindex = number;
		racelevels.racelevelindex = 0;
		characterselectionscreen.SetActive (true);
		careerlevel.SetActive (false);

	}

	void lockactive ()
	{
		Debug.Log (PlayerPrefs.GetInt ("UnlockLevels"));
		// An UnlockLevels value of 3 hides lockers 0 to 2.
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockLevels"); i++) {
			lockers [i].SetActive (false);
			Debug.Log ("Inactive" + i);
		}
	}

}
