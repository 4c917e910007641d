/*
 * Runs the bike selection screen: it keeps only the model chosen on the bike screen visible and
 * switches between that model's two variants, recording the choice in the static bikenumber. It
 * also handles the back and next buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class motoselectionhandler : MonoBehaviour {

	public GameObject[] motors;
	public GameObject loading;
	public GameObject bikeselection;
	public GameObject characterselection;
	public static int bikenumber;
	private bool once = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Resyncs only when the selected model is hidden; the loop needs motors to hold at least
		// ten entries.
		if (!motors[BikeScreenHandler.bikeselected].activeSelf) {
			for (int i = 0; i < 10; i++) {
				motors [i].SetActive (false);
			}
			motors [BikeScreenHandler.bikeselected].SetActive (true);
		}
	}

	public void nextbike ()
	{
		// once alternates the two child variants. The first press shows child 1 and sets
		// bikenumber to 1, and the next press shows child 0 and sets it back to 0.
		if (once) {
			motors [BikeScreenHandler.bikeselected].transform.GetChild (1).gameObject.SetActive (true);
			motors [BikeScreenHandler.bikeselected].transform.GetChild (0).gameObject.SetActive (false);
			bikenumber = 1;
			once = false;
		} else if (!once) {
			motors [BikeScreenHandler.bikeselected].transform.GetChild (1).gameObject.SetActive (false);
			motors [BikeScreenHandler.bikeselected].transform.GetChild (0).gameObject.SetActive (true);
			bikenumber = 0;
			once = true;
		}

	}

	public void buttons (string name)
	{
		switch (name) {
		case "back":
			bikeselection.SetActive (false);
			characterselection.SetActive (true);
			Heyzap.HZInterstitialAd.Show ();
			break;
		case "next":
			// Level 1 of either mode goes through the cutscene scene first; every other level
			// loads Game directly.
			if (careerlevels.careerlevelindex == 1 || racelevels.racelevelindex == 1) {
				loading.SetActive (true);
				bikeselection.SetActive (false);
				SceneManager.LoadScene ("cutscene");
				Heyzap.HZInterstitialAd.Show ();
			} else {
				loading.SetActive (true);
				bikeselection.SetActive (false);
				SceneManager.LoadScene ("Game");
				Heyzap.HZInterstitialAd.Show ();
			}

			break;
		}
	}

}
