// Stand-ins for the Google Mobile Ads SDK (GoogleMobileAds.Api) and Unity Ads
// (UnityEngine.Advertisements), ad services that can't be reached here: they print what they
// would show. A banner raises OnAdLoaded when it loads; a video shown with options reports
// Finished unless the host sets NextResult.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) { Debug.Log("AdMob: initialized " + appId); }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner " + adUnitId + " loaded");
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public void Show() { Debug.Log("AdMob: banner shown"); }
        public void Hide() { Debug.Log("AdMob: banner hidden"); }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob: interstitial " + adUnitId + " shown");
        }

        public void Destroy() { }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>Host side: what the next video shown with options reports.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady() { return initialized; }

        public static void Show() { Debug.Log("Unity Ads: video shown"); }

        public static void Show(ShowOptions options)
        {
            Debug.Log("Unity Ads: rewarded video shown, " + NextResult);
            if (options.resultCallback != null) options.resultCallback(NextResult);
        }

        internal static void Reset()
        {
            initialized = false;
            NextResult = ShowResult.Finished;
        }
    }
}
