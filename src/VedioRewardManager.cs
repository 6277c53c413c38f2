/*
 * Shows Unity Ads videos and routes their results. Awake builds one ShowOptions bound to
 * UnityAdsResultCallback, then initializes ads where the platform is supported. Each display
 * method shows an ad only when Advertisement.IsReady() is true. A finished rewarded ad either
 * answers a stored save-me callback with true or, when IsForSaveMe is false, grants the fortune
 * wheel's video reward. Skipped or failed ads clear IsForSaveMe and answer any stored callback
 * with false.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class VedioRewardManager : Singleton<VedioRewardManager>
{

    private const string UNITYADS_ID = "YOUR_UNITY_ADS_GAME_ID"; 

    private ShowOptions showOptions;

    /// <summary>
    /// This class never sets it to true. A Finished result goes to the save-me callback only when a
    /// caller has set it first; otherwise the wheel reward is granted.
    /// </summary>
    public bool IsForSaveMe;

    private Action<bool> callbackForSaveme;
	// Use this for initialization
	public override void Awake () {
        base.Awake();
        Initialize();
        IsForSaveMe = false;
    } 
	void Start () {
		
	}
	
    public void Initialize()
    {
        
        InitUnityAds();
    }

    public void CheckAvailabeAds()
    {
            DisplayUnityAds();
    }


    int coinReward = 25;

    void InitUnityAds()
    {

        showOptions = new ShowOptions();

        // Only shows that pass showOptions report back to UnityAdsResultCallback.
        showOptions.resultCallback += UnityAdsResultCallback;

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(UNITYADS_ID);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }

    public void DisplayUnityAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(showOptions);
        }
    }


    public void DisplayUnityAdsForSaveMe(Action<bool> callbackForSaveme)
    {
        // The callback is stored even when no ad is ready. It then waits until a later Skipped or
        // Failed result answers it, or until another call replaces it.
        this.callbackForSaveme = callbackForSaveme;
        if (Advertisement.IsReady())
        {
            Advertisement.Show(showOptions);
        }
    }


    public void DisplayNonRewardedVideo()
    {
        if (Advertisement.IsReady())
        {
            // Shown without options, so its result never reaches UnityAdsResultCallback and no
            // reward or save-me answer follows.
            Advertisement.Show();
        }
    }


    public void UnityAdsResultCallback(ShowResult showResult)
    {
        switch (showResult)
        {
            case ShowResult.Finished:

                // IsForSaveMe is cleared after every result and the callback once answered, so one
                // save-me request covers a single ad.
                if (IsForSaveMe)
                {
                    callbackForSaveme(true);
                    callbackForSaveme = null;
                    IsForSaveMe = false;
                }
                else
                {
                    FortuneWheelManager.Instance.vedioRewardWin();
                    Debug.Log("  GIVE unity Ads REWARD ---- ");
                }               
                break;
            case ShowResult.Skipped:
                IsForSaveMe = false;
                // A pending callback gets false, even when IsForSaveMe is false, and is then
                // cleared.
                if (callbackForSaveme != null)
                    callbackForSaveme(false);
                callbackForSaveme = null;
                break;
            case ShowResult.Failed:
                IsForSaveMe = false;
                if (callbackForSaveme != null)
                    callbackForSaveme(false);
                callbackForSaveme = null;
                break;

        }
    }
        

    public static bool InternetStatus()
    {
        // Returns true for either carrier data or local area network reachability. It reflects the
        // reported network type, not a completed request.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        { Debug.Log("Internet is Available"); return true; }
        else
        { Debug.Log("Internet not Available"); return false; }
    }
}
