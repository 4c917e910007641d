/*
 * Hides every player model, then shows only the one at index BikeScreenHandler.bikeselected.
 */
using UnityEngine;

public class bikeplayerhandler : MonoBehaviour {

	public GameObject[] player;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < player.Length; i++) {
			player [i].SetActive (false);
		}
		player [BikeScreenHandler.bikeselected].SetActive (true);
	}
}
