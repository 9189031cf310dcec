using UnityEngine;
using GoogleMobileAds.Api;

public class AdsLoader : MonoBehaviour {

	private BannerView bannerView;
	// Use this for initialization
	void Start () 
	{
		// DontDestroyOnLoad keeps this object and its banner alive across scene changes.
		DontDestroyOnLoad (this);
		RequestBanner();
	}

   	private void RequestBanner()
	{

		string adUnitId = "YOUR_AD_UNIT_ID";

		
		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		bannerView.Show();
	}
}
