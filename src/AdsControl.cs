/*
 * Chooses an ad provider and shows ads through it, or skips ads once the saved remove-ads flag is
 * 1. GetRewardAds and GetInterstitialAds scan Ads_Arr in order and store the first ready provider
 * in Index, and ShowRewardedAd and ShowInterstitialAd then use that Index, so a readiness check
 * should come first. With the flag set, both checks return true and both show methods call the
 * callback at once without an ad. IAPRemoveAds writes the flag to LocalDataManager and saves it.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsControl : m_Singleton
{
    LocalDataManager Local_Data;
    public AdsClass[] Ads_Arr;
    /// <summary>
    /// Provider picked by the last readiness check; it starts at 0 and keeps its old value when no
    /// provider is ready.
    /// </summary>
    private int Index;

    private bool IsRemoveAds;
    ///////////////////////////////////////////////////////////////////////MonoBehaviour///////////////////////////////////////////////////////////

    // Use this for initialization
    void Start()
    {
        IsLoadOver = true;
    }
    ///////////////////////////////////////////////////////////////////////Method///////////////////////////////////////////////////////////
    public bool GetRewardAds()
    {
        if (GetIsRemoveAdsStatus())
        {
            return true;
        }
        else
        {
            bool _Ready = false;
            // Earlier entries win: with providers 0 and 2 both ready, Index becomes 0.
            for (int i = 0; i < Ads_Arr.Length; i++)
            {
                if (Ads_Arr[i].GetAdsReady())
                {
                    Index = i;
                    _Ready = true;
                    break;
                }
            }
            return _Ready;
        }
    }

    public bool GetInterstitialAds()
    {
        if (GetIsRemoveAdsStatus())
        {
            return true;
        }
        else
        {
            bool _Ready = false;
            for (int i = 0; i < Ads_Arr.Length; i++)
            {
                if (Ads_Arr[i].GetInterstitialAdsReady())
                {
                    Index = i;
                    _Ready = true;
                    break;
                }
            }
            return _Ready;
        }
    }

    public void Test() {
        ShowRewardedAd(TestAction);
    }

    public void TestAction() {
        print("測試用獎勵");
    }

    public void ShowRewardedAd(UnityAction _Action)
    {
        if (!GetIsRemoveAdsStatus())
        {
            Ads_Arr[Index].ShowRewardedAd(_Action);
        }
        else
        {
            // The callback runs through a temporary UnityEvent whose Invoke is synchronous, so it
            // has finished before this method returns.
            UnityEvent _unity_Event = new UnityEvent();
            _unity_Event.AddListener(_Action);
            _unity_Event.Invoke();
            _unity_Event.RemoveAllListeners();
        }
    }

    public void ShowInterstitialAd(UnityAction _Action)
    {
        if (!GetIsRemoveAdsStatus())
        {
            Ads_Arr[Index].ShowInterstitialAd(_Action);
        }
        else
        {
            UnityEvent _unity_Event = new UnityEvent();
            _unity_Event.AddListener(_Action);
            _unity_Event.Invoke();
            _unity_Event.RemoveAllListeners();
        }
    }

    public void IAPRemoveAds()
    {
        // Found on first use and cached, and GetIsRemoveAdsStatus fills and shares the same
        // reference.
        if (Local_Data == null)
        {
            Local_Data = FindObjectOfType<LocalDataManager>();
        }

        Local_Data.Player_Data.IsRemoveAds = 1;

        Local_Data.SaveData();
    }

    public bool GetIsRemoveAdsStatus()
    {
        if (Local_Data == null)
        {
            Local_Data = FindObjectOfType<LocalDataManager>();
        }

        return Local_Data.Player_Data.IsRemoveAds == 1;
    }
}
