/*
 * Freezes time when the level starts and shows the objective panel for the chosen level; next
 * hides the panel and restarts time.
 */
using UnityEngine;

public class ObjectiveHandler : MonoBehaviour {

   public GameObject[] raceobjective;
    public GameObject[] careerobjective;
    public GameObject objectiveui;
	void Start () {
        Time.timeScale = 0f;
		if(ModeHandler.isRace)
        {
            // Level indexes are 1-based, so level 1 uses element 0.
            raceobjective[racelevels.racelevelindex-1].SetActive(true);
        }

        else if(ModeHandler.isTimeMode)
        {
            careerobjective[careerlevels.careerlevelindex-1].SetActive(true);
        }
	}
    public void next()
    {
        objectiveui.SetActive(false);
        Time.timeScale = 1f;
    }
}
