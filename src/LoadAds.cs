/*
 * Replaces the shared static interstitial with a new one for adUnitid and loads it through a
 * coroutine 0.2 seconds after Start. It shows the ad 1.5 seconds after GameOver.gameOver is first
 * seen true.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class LoadAds : MonoBehaviour {
	public static InterstitialAd interstitial;
	public AdRequest request;
	public string adUnitid = "YOUR_AD_UNIT_ID";
	bool flag;

	void Start(){
		// The last match's ad is released before this scene's replaces it.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (adUnitid);
		request = new AdRequest.Builder().Build();
		StartCoroutine (LoadAds_cor (.2f));
	}

	IEnumerator LoadAds_cor(float waitTime){
		yield return new WaitForSeconds (waitTime);
		interstitial.LoadAd (request);
	}

	void Update () {
		// flag limits this to a single scheduled show per instance, however many frames gameOver
		// stays true.
		if (!flag && GameOver.gameOver) {
			Invoke ("InvokeAds", 1.5f);
			flag = true;
		}
	}
	void InvokeAds(){
		interstitial.Show ();
	}
}
