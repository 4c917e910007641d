/*
 * Drives the settings panel: each button plays a click through the Main Camera's audio source,
 * then opens or closes the panel or picks tilt or arrow steering, kept in two static flags that
 * outlive scene loads and that other scripts can read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingsHandler : MonoBehaviour {

	public AudioClip buttonClip;

	public GameObject settings;

	public static bool isTilt;
	public static bool isArrows;

	void Start ()
	{
		// Arrows are the default until tilt is chosen, since isArrows is always the opposite of
		// isTilt.
		isArrows = !isTilt;
	}

	public void OnSettings()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		settings.SetActive (true);
		Heyzap.HZInterstitialAd.Show();
	
	}

	public void OnClose()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		settings.SetActive (false);
					
	}
	public void OnTilt()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		isTilt = true;
		isArrows = false;
		settings.SetActive (false);
	}

	public void OnArrows()
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		isTilt = false;
		isArrows = true;
		settings.SetActive (false);
	}
}
