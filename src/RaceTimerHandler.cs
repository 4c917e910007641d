using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RaceTimerHandler : MonoBehaviour {

    /// <summary>
    /// Static. The restart and main menu buttons and RaceFinishHandler set it false, which lets a new
    /// countdown run.
    /// </summary>
    public static bool raceStart = false;
    public Text raceTimer;
    bool notCalled;
    void Start()
    {
        raceTimer.text = "3";
        notCalled = true;
    }

    void Update()
    {
        // notCalled makes sure the countdown starts only once per scene.
        if(!raceStart && notCalled)
        {
            StartCoroutine(TimerWait());
        }
    }

    IEnumerator TimerWait()
    {
        notCalled = false;
        // Set true when the count starts at "3", not at "Go", so the lap and position UI appear
        // immediately.
        raceStart = true;
        yield return new WaitForSeconds(1f);
        raceTimer.text = "2";
        yield return new WaitForSeconds(1f);
        raceTimer.text = "1";
        yield return new WaitForSeconds(1f);
        raceTimer.text = "Go Go Go...!!";
        yield return new WaitForSeconds(2f);
        raceTimer.text = string.Empty;
       
    }
}
