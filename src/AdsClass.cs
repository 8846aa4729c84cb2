/*
 * Base component for an ad provider: subclasses override the readiness checks and show methods and
 * call GetRewarded, which clears IsReady at once and, 0.75 seconds later, invokes the listeners on
 * Unity_Event and then removes them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class AdsClass : MonoBehaviour
{
    public string Android_AdId;
    public string Ios_AdId;
    public string VideoId;
    public bool IsTest;
    public bool IsReady;

    public UnityEvent Unity_Event = new UnityEvent();

    public virtual bool GetAdsReady()
    {
        return IsReady;
    }

    public virtual bool GetInterstitialAdsReady()
    {
        return IsReady;
    }

    public virtual void ShowRewardedAd(UnityAction _Action)
    {
       
    }

    public virtual void ShowInterstitialAd(UnityAction _Action)
    {
     
    }

    public void GetRewarded()
    {
        StartCoroutine(RunEvent());
        IsReady = false;
    }

    public IEnumerator RunEvent()
    {
        yield return new WaitForSeconds(0.75f);
        print("嘗試發送獎勵");
        Unity_Event.Invoke();
        // Removing the listeners after invoking keeps a reward callback from firing again on a
        // later GetRewarded.
        Unity_Event.RemoveAllListeners();
    }
}
