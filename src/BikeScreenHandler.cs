/*
 * Runs the bike selection screen. It shows one bike at a time, lets the player buy locked bikes
 * with coins stored in PlayerPrefs "TotalCash", and offers a rewarded video for extra coins. The
 * static bikeselected holds the current bike: Start resets it to 0, and OnNextBike and
 * OnPreviousBike step it through 0 to 9 with wrap-around. Each of bikes 1 to 9 has its own
 * PlayerPrefs key, which buycharacter sets to 1 when the bike is bought. The navigation methods
 * read that key to decide whether to show the price and buy buttons.
 */
using System;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BikeScreenHandler : MonoBehaviour
{
    public Text coins;
    public Text price;
    /// <summary>
    /// Prices shown on the price label, indexed by bikeselected, so it needs at least 10 entries.
    /// The sums actually charged are fixed separately in buycharacter (200 for bike 1 up to 1000
    /// for bike 9), so the two must be kept in step by hand.
    /// </summary>
    public int[] amount;
    /// <summary>
    /// The navigation loops always touch indices 0 to 9, so this array must have at least 10 bikes.
    /// </summary>
    public GameObject[] bikes;
    public GameObject nextButton;
    public GameObject lowCash;
    public GameObject videoBox;
    public GameObject noVideo;
    /// <summary>
    /// buybtn and pricebtn are always switched on and off together: shown only while an unbought
    /// bike from 1 to 9 is selected.
    /// </summary>
    public GameObject buybtn;
    public GameObject pricebtn;
    public AudioClip buttonClip;

    /// <summary>
    /// Static so LevelHandler can read the choice after the game scene loads. It lasts until the
    /// bike screen starts again and is not saved.
    /// </summary>
    public static int bikeselected = 0;
  
   

    // Use this for initialization
    void Start () {
        // Puts time back to normal speed, since the finish sequence in Level1End leaves
        // Time.timeScale at 0. The Invoke delay in buycharacter also depends on scaled time
        // running.
        Time.timeScale = 1f;
            coins.text = PlayerPrefs.GetInt("TotalCash").ToString();

                 // Every bike is hidden and only bike 0 is shown and selected. bikes needs at least
                 // one element.
                 for (int a = 0; a < bikes.Length; a++)
                 {
                   bikes[a].SetActive(false);

                   }

            // Every visit to the screen starts on bike 0, whatever was chosen before.
            bikeselected = 0;
            bikes[0].SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Re-reads the balance every frame, so coins added later by the ad listener or spent in
        // buycharacter show up without any explicit refresh.
        CoinFunction();
    }



    public void OnWatchVideo()
    {
        // Every button sound looks up an object named exactly "Main Camera" that must carry an
        // AudioSource.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        videoBox.SetActive(true);
    }

    public void OnCross()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        videoBox.SetActive(false);
    }

    public void VideoButton()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // With no ad ready, the noVideo panel is shown instead. Either way the video offer panel
        // closes at the end.
        if (HZIncentivizedAd.IsAvailable())
            {
            HZIncentivizedAd.Show();
            addcoins();
        }
        else
        {
            noVideo.SetActive(true);
        }

        videoBox.SetActive(false);
       
    }

    void addcoins()
    {
       

       // The listener receives the ad state as a string. Only "incentivized_result_complete" pays
       // out, adding 100 to the stored balance. For example, 250 becomes 350, and Update then
       // shows the new value.
       HZIncentivizedAd.AdDisplayListener listener = delegate(string adState,string adTag)
{
    if( adState.Equals("incentivized_result_complete") )
    {
                    PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);

                }
    if( adState.Equals("incentivized_result_incomplete") )
    {
        //The user did not view the complete video and should not be rewarded
    }
};

// The listener is registered right after Show in VideoButton, and it is only registered when an ad
// was available.
HZIncentivizedAd.SetDisplayListener( listener );

    }

    public void OnBuy()
    {

        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // This purchase costs 6000 and is separate from buycharacter. On success it deducts the
        // cost, updates the label at once, stores 2 under "BikesUnlocked" and shows nextButton.
        if (PlayerPrefs.GetInt("TotalCash") >= 6000)
        {
            // Hides children 2 to 4 of bike 1's object by their position in its hierarchy, so
            // reordering those children changes what gets hidden.
            bikes[1].transform.GetChild(2).gameObject.SetActive(false);
            bikes[1].transform.GetChild(3).gameObject.SetActive(false);
            bikes[1].transform.GetChild(4).gameObject.SetActive(false);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 6000);

            coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
            PlayerPrefs.SetInt("BikesUnlocked", 2);

            nextButton.SetActive(true);

        }

        else
        {
            lowCash.SetActive(true);
        }
    }


    void CoinFunction()
    {
     coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
        

    }

	public void OnNextBike()
	{pricebtn.SetActive(false);
        buybtn.SetActive(false);
		GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		// Wraps from the last bike back to the first: 9 becomes 0, and any other value goes up by
		// one.
		if(bikeselected == 9)
		{
			bikeselected = 0;
            
		} else{
			bikeselected++;
		}
        // Hides all ten bikes and then shows only the selected one, so exactly one bike is visible
        // afterwards.
        for (int i = 0; i <= 9; i++)
        {
            bikes[i].SetActive(false); 

        }
        bikes[bikeselected].SetActive(true);
        // Each bike from 1 to 9 checks its own key. An unset key reads as 0, so a bike counts as
        // unbought until buycharacter stores 1. For example, with bikeselected 3 and
        // "fourthcharacter" unset, the label shows amount[3] and both buttons appear.
        if (bikeselected == 1 && PlayerPrefs.GetInt("secondcharacter") != 1 )
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if(bikeselected == 2 && PlayerPrefs.GetInt("thirdcharacter")!=1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 3 && PlayerPrefs.GetInt("fourthcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 4 && PlayerPrefs.GetInt("fifthcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 5 && PlayerPrefs.GetInt("sixcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 6 && PlayerPrefs.GetInt("sevencharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 7 && PlayerPrefs.GetInt("eightcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 8 && PlayerPrefs.GetInt("ninecharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 9 && PlayerPrefs.GetInt("tencharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
    }

	public void OnPreviousBike()
	{
        // Mirrors OnNextBike but steps backwards, and the ten-bike loop and per-bike key checks
        // are repeated here, so changes to one must be copied to the other.
        pricebtn.SetActive(false);
        buybtn.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(buttonClip);
		// Wraps from the first bike to the last: 0 becomes 9.
		if(bikeselected == 0)
		{
			bikeselected = 9;
		} else{
			bikeselected--;
		}
        for (int i = 0; i <= 9; i++)
        {
            bikes[i].SetActive(false);

        }
        bikes[bikeselected].SetActive(true);
        if (bikeselected == 1 && PlayerPrefs.GetInt("secondcharacter") != 1 )
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 2 && PlayerPrefs.GetInt("thirdcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 3 && PlayerPrefs.GetInt("fourthcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 4 && PlayerPrefs.GetInt("fifthcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 5 && PlayerPrefs.GetInt("sixcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 6 && PlayerPrefs.GetInt("sevencharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 7 && PlayerPrefs.GetInt("eightcharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 8 && PlayerPrefs.GetInt("ninecharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }
        else if (bikeselected == 9 && PlayerPrefs.GetInt("tencharacter") != 1)
        {
            price.text = amount[bikeselected].ToString();
            pricebtn.SetActive(true);
            buybtn.SetActive(true);
        }

    }

    public void buycharacter()
    {

        // Each bike index has a fixed price and key. For example, with bikeselected 4 and a
        // balance of 650, 650 is at least 500, so the balance becomes 150, "fifthcharacter" is set
        // to 1 and the buttons hide. Update refreshes the label afterwards.
        if(bikeselected == 1 && PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("secondcharacter",1);
        }
        else if(bikeselected == 2 && PlayerPrefs.GetInt("TotalCash") >=300)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 300);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("thirdcharacter", 1);

        }
        else if(bikeselected == 3 && PlayerPrefs.GetInt("TotalCash") >= 400)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 400);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("fourthcharacter", 1);
        }
        else if(bikeselected == 4 && PlayerPrefs.GetInt("TotalCash") >= 500)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 500);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("fifthcharacter", 1);
        }
        else if(bikeselected == 5 && PlayerPrefs.GetInt("TotalCash") >= 600)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 600);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("sixcharacter", 1);
        }
        else if(bikeselected == 6 && PlayerPrefs.GetInt("TotalCash") >= 700)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 700);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("sevencharacter", 1);
        }

        else if(bikeselected == 7 && PlayerPrefs.GetInt("TotalCash") >= 800)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 800);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("eightcharacter", 1);
        }
        else if(bikeselected == 8 && PlayerPrefs.GetInt("TotalCash") >= 900)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 900);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("ninecharacter", 1);
        }
        else if(bikeselected == 9 && PlayerPrefs.GetInt("TotalCash") >= 1000)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 1000);
            pricebtn.SetActive(false);
            buybtn.SetActive(false);
            PlayerPrefs.SetInt("tencharacter", 1);
        }
        else
        {
            // Reached for bike 0 as well as when the balance is too low for the selected bike.
            lowCash.SetActive(true);
        }
        // Scheduled after every call, successful or not, so lowCash always closes after 3 seconds
        // of scaled time. It is called by its method name as a string, so renaming hidelowcash
        // breaks it.
        Invoke("hidelowcash", 3f);
    }

    void hidelowcash()
    {
        lowCash.SetActive(false);
    }
}
