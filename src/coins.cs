/*
 * Spins a pickup 3 degrees about its own Y axis each frame; a player touch adds one to the saved
 * TotalCash, hides the pickup and updates the coin text.
 */
using UnityEngine;
using UnityEngine.UI;

public class coins : MonoBehaviour {

	public Text coin;

	void Start () {
		
	}

	void Update ()
	{
		gameObject.transform.Rotate (new Vector3 (0, 3, 0), Space.Self);
	}

	void OnTriggerEnter (Collider other)
	{
		// The tag is read from the collider's great-grandparent.
		if (other.transform.parent.parent.parent.tag == "Player Master")
		{
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 1 );
			gameObject.SetActive (false);
			coin.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		}
	}
}
