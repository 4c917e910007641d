/*
 * Shows a water effect on the first child of the Player Master object while a Player-tagged
 * collider stays in this trigger. It scales the effect's particle size by bike speed and hides the
 * effect when the player leaves.
 */
using UnityEngine;

public class PlayerWaterEffectHandler : MonoBehaviour {

    private GameObject waterEffect;
    GameObject player;
    GameObject opp1;
    GameObject opp2;

	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
            if(!GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.activeSelf)
            {
                GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.SetActive(true);
            }
           
            // The checks run in order and the last match wins. Speed 25 passes both <50 and <30
            // and ends at size 1, while speed exactly 50 matches none and keeps the previous size.
            if (BikeControl.speedTemp > 50f)
            {
                GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize = 2f;
            }

            if (BikeControl.speedTemp < 50f)
            {
                GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize = 1.6f;
            }

            if (BikeControl.speedTemp < 30f)
            {
                GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize = 1f;
            }

            if (BikeControl.speedTemp < 10f)
            {
                GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startSize = 0f;
            }
        }

      

    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            GameObject.FindWithTag("Player Master").transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    
}
