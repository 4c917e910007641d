/*
 * When the player enters, raises the static cPointReached3 flag that Race3Handler reads, enables
 * the finish activator, swaps the two restriction objects and disables itself so it fires once.
 */
using UnityEngine;

public class RestrictionSpawner : MonoBehaviour {
    public static bool cPointReached3;
    public GameObject finishActivator;
    public GameObject restriction;
    public GameObject restriction2;
   
    void Start()
    {
        cPointReached3 = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            cPointReached3 = true;
            finishActivator.SetActive(true); 
            restriction.SetActive(true);
            restriction2.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
