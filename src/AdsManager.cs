using UnityEngine;

using GoogleMobileAds.Api;


/// <summary>
/// Keeps one banner view and one interstitial, both created and loaded in Awake.
/// </summary>
public class AdsManager : Singleton <AdsManager> {


	// ---------- ADMOB --------- 

	
	// AdMOB Constants
	private const string BANNER_ID_ANDROID = "ca-app-pub-0000000000000000/0000000000";
	private const string FULLSCREEN_ID_ANDROID = "ca-app-pub-0000000000000000/0000000001";
	


	// Admob related 
	BannerView bannerView;
	InterstitialAd interstitial;
	

	int gameCount = 0;
	


	public override void Awake()
	{
		base.Awake ();
		MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
		RequestBanner();
		RequestInterstitial();
		
	}

	// Create an ad request
	AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder().
									Build();
	}

	// Full Screen Ads
	public void ShowFullScreenAds()
	{

		// Full-screen ads show only while ad removal is unpurchased (0) and the server's
		// AdmobFullScreen flag is 1.
		if(AdsManager.Instance != null &&  DataManager.Instance.IsAdsPurchased == 0 && WebManager.Instance.CurrentGameData.AdmobFullScreen == 1 )
		{		
				Debug.Log(" -- Full Screen Ads --- ");
				ShowIntertitial();				
		}
	}
	

	// Banner Ads
	public void DisplayBannerAds()
	{
		if(DataManager.Instance.IsAdsPurchased == 0 && WebManager.Instance.CurrentGameData.AdmobBanner == 1 && bannerView != null )
		{		
				Debug.Log(" Bannners ads Display");
				bannerView.Show();
				
		}
	}

	 
	public void DisplayAdsInMiddle()
	{
		if (DataManager.Instance.IsAdsPurchased == 0 && WebManager.Instance.CurrentGameData.Leadbolt == 1) {
			VedioRewardManager.Instance.DisplayNonRewardedVideo ();
		}
	}


	public void HideBannner()
		{
			if(bannerView != null )
			{		
					bannerView.Hide();
					
			}
		}


	// Ban Ads
	private void RequestBanner()
	{
		// Clean up banner ad before creating a new one.
		if (bannerView != null)
		{
		    // Unsubscribing before Destroy stops the old view's load event from reaching this
		    // handler.
		    bannerView.OnAdLoaded -= HandleOnAdLoaded;		    
    		bannerView.Destroy();
		}





		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(BANNER_ID_ANDROID,AdSize.SmartBanner, AdPosition.Bottom);

		bannerView.OnAdLoaded += HandleOnAdLoaded;

		// Load a banner ad.
		bannerView.LoadAd(CreateAdRequest());
	}

	/// <summary>
	/// A banner can finish loading after ad removal was bought, so it is hidden here rather than
	/// left showing.
	/// </summary>
	public void HandleOnAdLoaded(object sender, System.EventArgs args )
	{
		print("OnAdLoaded event received.");
		if(DataManager.Instance.IsAdsPurchased == 1)
		{
			HideBannner();
		}		
	}


	// FullScreen Ads 

	private void RequestInterstitial()
	{
		// Clean up interstitial ad before creating a new one.
		if (interstitial != null)
		{
		    interstitial.Destroy();
		}

		// Create an interstitial.
		interstitial = new InterstitialAd(FULLSCREEN_ID_ANDROID);


		// Load an interstitial ad.
		interstitial.LoadAd(CreateAdRequest());
	}

	private void ShowIntertitial()
	{
		// Show the interstitial if it is loaded, then request the next one.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		    // An interstitial is shown once, so the next is requested right after showing; an
		    // unloaded one is replaced by a fresh request instead.
		    RequestInterstitial();
		}
		else
		{
			RequestInterstitial();
		}
	}

	 
}
