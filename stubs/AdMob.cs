// Stand-in for the race's "admob" object, the ad network's receiver: no ad network is reached here.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	void RequestInterstitial ()
	{
		Debug.Log ("admob: no interstitial is loaded here");
	}

	void ShowInterstitial ()
	{
		Debug.Log ("admob: no interstitial is shown here");
	}
}
