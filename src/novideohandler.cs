/*
 * Hides its own object six seconds after each time it is enabled.
 */
using UnityEngine;

public class novideohandler : MonoBehaviour {

	void OnEnable()
	{		
		Invoke ("Hide", 6f);
	}

	void Hide ()
	{
		gameObject.SetActive (false);

	}

}
