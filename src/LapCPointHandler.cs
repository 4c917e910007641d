/*
 * Acts as a lap checkpoint. When an object tagged "Player" enters, it sets the static
 * cPointReached and activates finishActivator. Start clears the flag each time the scene loads.
 */
using UnityEngine;

public class LapCPointHandler : MonoBehaviour {

    public static bool cPointReached;

    public GameObject finishActivator;
    // Use this for initialization
    void Start () {
        cPointReached = false;
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            cPointReached = true;
            finishActivator.SetActive(true);
        }
    }
	
}
