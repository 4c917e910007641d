using UnityEngine;

public class FreeModeCrash : MonoBehaviour {

    public GameObject gameOver, pauseButton;

    /// <summary>
    /// crashed stays true, so this flag keeps the game-over panel from being set up more than once.
    /// </summary>
    bool called;
	// Use this for initialization
	void Start () {
        called = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (BikeAnimation.crashed && !called)
        {
            gameOver.SetActive(true);
            pauseButton.SetActive(false);
            called = true;
        }
	}
}
