using UnityEngine;
using UnityEngine.UI;

public class CoinsHandler : MonoBehaviour {

    public Text coins;

	// Use this for initialization
	void Start ()
    {
        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Each frame schedules another refresh 10 seconds later, so the shown balance trails the
        // stored one by about 10 seconds.
        Invoke("CoinsFunction", 10f);
	}

    void CoinsFunction()
    {
        coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
}
