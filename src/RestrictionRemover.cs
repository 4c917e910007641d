/*
 * When the player enters, hides the first restriction object and shows the second, the reverse of
 * RestrictionSpawner.
 */
using UnityEngine;

public class RestrictionRemover : MonoBehaviour {

    public GameObject restriction;
    public GameObject restriction2;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            restriction.SetActive(false);
            restriction2.SetActive(true);
        }
    }
}
