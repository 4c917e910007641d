/*
 * Runs a timed cutscene chain through Invoke. After 15 seconds the enemy splines start at speed 18
 * and this object's at 6. After another 4.5 seconds the cutscene animator's gesture and backride
 * flags are set. After a further 2.3 seconds this object speeds up to 35 and the Game scene loads.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine.SceneManagement;

public class cutscenecontrol : MonoBehaviour {

	public GameObject loading;

	public GameObject[] enemies;

	private bool once = true;

	void Start () {
	
		Invoke ("startspline", 15f);

	}

	void startspline ()
	{
		for (int i = 0; i <enemies.Length; i++) {
			enemies [i].GetComponent<SplineController> ().Speed = 18;
		}
		gameObject.GetComponent<SplineController> ().Speed = 6;
		Invoke ("activateanimator", 4.5f);
	}

	void activateanimator ()
	{
		if (once) {
			GameObject.FindGameObjectWithTag ("cutscene").GetComponent<Animator> ().SetBool ("gesture", true);
			GameObject.FindGameObjectWithTag ("cutscene").GetComponent<Animator> ().SetBool ("backride", true);
			once = false;
		} else if (!once) {
			GameObject.FindGameObjectWithTag ("cutscene").GetComponent<Animator> ().SetBool ("gesture", true);
			GameObject.FindGameObjectWithTag ("cutscene").GetComponent<Animator> ().SetBool ("backride", true);
		}
		Invoke ("raisespeed", 2.3f);
	}

	void raisespeed ()
	{
		gameObject.GetComponent<SplineController> ().Speed = 35;
		loading.SetActive (true);
		SceneManager.LoadScene ("Game");
	}
}
