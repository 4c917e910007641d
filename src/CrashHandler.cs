/*
 * Watches the static crash flag each frame and, one second after a crash, freezes time and swaps
 * the race HUD for the game-over panel.
 */
using UnityEngine;
using System.Collections;

public class CrashHandler : MonoBehaviour {
    public GameObject gameOver;
    public GameObject pauseButton;
    public GameObject lap;
    public GameObject position;
    public GameObject bikeUI;
    bool isCalled;
	// Use this for initialization
	void Start () {
        isCalled = false;
        Time.timeScale = 1;
	}

    void Update()
    {
        if(BikeAnimation.crashed && !isCalled)
        {
            // Set before the coroutine starts, so later frames, where crashed stays true, start no
            // second one.
            isCalled = true;
            StartCoroutine(CrashWait());
        }
    }

    IEnumerator CrashWait()
    {
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
        gameOver.SetActive(true);
        pauseButton.SetActive(false);
        lap.SetActive(false);
        position.SetActive(false);
        bikeUI.SetActive(false);
        
    }
}
