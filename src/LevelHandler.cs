/*
 * Sets up the game scene at start. It stores the bike chosen on the selection screen in
 * playernumber, activates the player bike indexed by motoselectionhandler.bikenumber, and leaves
 * only the level object for the current mode active.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour {

    public GameObject canvasTimer, bikeUI, sound;
    public GameObject[] levels, race,playerbike;
    public GameObject raceTmer, lapText, position;
   public static int playernumber;
    // Use this for initialization
    void Start()
    {
       playernumber = BikeScreenHandler.bikeselected;
        playerbike[motoselectionhandler.bikenumber].SetActive(true);
        LevelHandling();
    }

    void LevelHandling()
    {
        if (ModeHandler.isTimeMode)
        {
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i].SetActive(false);
            }

            // The level indices are 1-based: careerlevelindex 1 enables levels[0], and
            // racelevelindex works the same way for race. A value of 0 would read index -1.
            levels[careerlevels.careerlevelindex - 1].SetActive(true);
        }

        else if (ModeHandler.isRace)
        {
            for (int i = 0; i < race.Length; i++)
            {
                race[i].SetActive(false);
            }

            race[racelevels.racelevelindex - 1].SetActive(true);
        }
    }
}
