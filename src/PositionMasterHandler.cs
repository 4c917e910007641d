/*
 * Sets the position text to 3 when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionMasterHandler : MonoBehaviour {

    public Text position;
	void Start () {
        position.text = "3";
	}

   }
