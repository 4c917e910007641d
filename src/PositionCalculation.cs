using UnityEngine;
using UnityEngine.UI;

public class PositionCalculation : MonoBehaviour {

    public Text position;
    public GameObject positionui;
    public GameObject Gameoverui;
    public static int number;
    int finalPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// The player's arrival sets finalPosition; Opponent1 counts only when it arrives before the player.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
       
        if (other.tag == "Player")
        {
            position.text = "You WOn";
            // number is a static offset. With number = 0 the player gets 1 and Opponent1 gives 2.
            finalPosition = number+1;
        }

        else if(other.tag == "Opponent1" && finalPosition == 0)
        {
            position.text = "You Lose";
            finalPosition = number+2;
            Gameoverui.SetActive(true);
            // An opponent arriving freezes the game behind the game over screen.
            Time.timeScale = 0f;
        }

        positionui.SetActive(true);
	}
    public int GetPosition()
    {
        return finalPosition;
    }

}
