/*
 * Shows lap 1 once the countdown has started, and moves the lap text to 2 when LapCPointHandler
 * raises its static checkpoint flag. Start also zeroes the static lap and point counters, which
 * would otherwise keep their values across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class RaceHandler : MonoBehaviour {

    public int laps;
    public static int currentLap;
	public GameObject lapText;
	public GameObject position;
	bool raceFinished;
    public GameObject lapcheckPoint;
    bool once;
    public static int playerPoints;
    public static int opp1Points;
    public static int opp2Points;
    public static int opp3Points;

	
	// Use this for initialization
	void Start () {
        once = true;
        currentLap = 0;
        playerPoints = 0;
        opp1Points = 0;
        opp2Points = 0;
        opp3Points = 0;
    }
	
	// Update is called once per frame
	void Update () {
        
		if(RaceTimerHandler.raceStart && once)
		{
			lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "1";
			position.SetActive(true);
            once = false;
		}
      
        if(LapCPointHandler.cPointReached)
        {
            currentLap = 1;
            lapText.transform.GetChild(1).gameObject.GetComponent<Text>().text = "2";
            LapCPointHandler.cPointReached = false;
            StartCoroutine(WaitASecond());
            // Consuming the flag and hiding the checkpoint stop the same lap from being counted
            // again.
            lapcheckPoint.SetActive(false);
        }

	}

    IEnumerator WaitASecond()
    {
        yield return new WaitForSeconds(1f);
    }

   
}
