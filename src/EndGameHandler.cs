/*
 * Handles the end-of-game buttons. Restart clears raceStart and reloads "Game", and main menu also
 * clears the three mode flags before loading the menu and showing an incentivized ad.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGameHandler : MonoBehaviour
{

    public void OnRestartClick()
    {
        RaceTimerHandler.raceStart = false;
        SceneManager.LoadScene("Game");
    }

    public void OnMainMenuClick()
    {
        MinCanvasHandler.race = false;
        MinCanvasHandler.timeAttack = false;
        MinCanvasHandler.freeRun = false;
        RaceTimerHandler.raceStart = false;
        SceneManager.LoadScene("Main Menu");
        HZIncentivizedAd.Show();
    }
}
