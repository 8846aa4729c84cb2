/*
 * Stand-in for the ad network (an ad provider is not rebuilt): an ad is ready at start and again
 * 10 s after each one is shown. Showing one, rewarded or interstitial, hands the action to
 * Unity_Event and calls GetRewarded, which runs it 0.75 s later.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
public class StubAdsClass : AdsClass {
	void Start(){
		IsReady = true;
	}

	public override void ShowRewardedAd(UnityAction _Action){
		ShowAd (_Action);
	}

	public override void ShowInterstitialAd(UnityAction _Action){
		ShowAd (_Action);
	}

	void ShowAd(UnityAction _Action){
		print ("(stand-in ad shown)");
		Unity_Event.AddListener (_Action);
		GetRewarded ();
		StartCoroutine (Reload ());
	}

	IEnumerator Reload(){
		yield return new WaitForSeconds (10f);
		IsReady = true;
	}
}
