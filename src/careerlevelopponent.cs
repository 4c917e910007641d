/*
 * Sets up the game scene. It shows the heavy or the tilt bike according to
 * motoselectionhandler.bikenumber, then moves the Player Master object to the start point of the
 * current time-attack or race level.
 */
using UnityEngine;

public class careerlevelopponent : MonoBehaviour {
	
	public GameObject heavybike;
	public GameObject tiltbike;
	public GameObject[] careerposition;
	public GameObject[] raceposition;

	// Use this for initialization
	void Start () {

		if (motoselectionhandler.bikenumber == 0) {
			heavybike.SetActive (true);
			tiltbike.SetActive (false);
		} else if (motoselectionhandler.bikenumber == 1){
			heavybike.SetActive (false);
			tiltbike.SetActive (true);
		}

		if (MinCanvasHandler.timeAttack) {
			// Level indices start at 1, so level 1 uses careerposition[0] and level 10 uses
			// careerposition[9].
			GameObject.FindGameObjectWithTag ("Player Master").transform.position = careerposition [careerlevels.careerlevelindex - 1].transform.position;
		} else if (MinCanvasHandler.race) {
			GameObject.FindGameObjectWithTag ("Player Master").transform.position = raceposition [racelevels.racelevelindex - 1].transform.position;
		}
			
	}
}
