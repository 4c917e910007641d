/*
 * Finds the player and two opponent root objects by tag when the scene starts and keeps them in
 * private fields.
 */
using UnityEngine;

public class DustParticlesHandler : MonoBehaviour {

    GameObject dustEffect,player,opp1,opp2;

	// Use this for initialization
	void Start ()
    {
        player = GameObject.FindWithTag("Player Master");
        opp1 = GameObject.FindWithTag("Opp1Master");
        opp2 = GameObject.FindWithTag("Opp2Master");
	}
	
}
