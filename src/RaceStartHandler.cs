/*
 * Disables this object the first time the player enters its trigger.
 */
using UnityEngine;

public class RaceStartHandler : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {           
            gameObject.SetActive(false);
        }
    }
}
