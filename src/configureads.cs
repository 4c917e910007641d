/*
 * Starts the Heyzap SDK when the scene starts and fetches a rewarded video ad ahead of use.
 */
using UnityEngine;

public class configureads : MonoBehaviour {

	void Start () {
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZIncentivizedAd.Fetch ();
	}
}
