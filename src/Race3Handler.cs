/*
 * Updates the lap counter for the track that uses RestrictionSpawner. It shows lap 1 once the
 * countdown starts, then switches to lap 2 when the spawner's static checkpoint flag is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class Race3Handler : MonoBehaviour {

    public int laps;
    public static int currentLap;
    public GameObject lapText;
    public GameObject position;
    bool raceFinished;
    public GameObject lapcheckPoint;
    bool once;
	
	// Use this for initialization
	void Start () {
        once = true;
        currentLap = 0;
    }
	
	// Update is called once per frame
	void Update () {

        if (RaceTimerHandler.raceStart && once)
        {
            lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "1";
            position.SetActive(true);
            once = false;
        }

        if (RestrictionSpawner.cPointReached3)
        {
            currentLap = 1;
            lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "2";
            // Clearing the flag consumes the event, so the lap switch happens once per checkpoint
            // pass.
            RestrictionSpawner.cPointReached3 = false;
        }

    }
}
