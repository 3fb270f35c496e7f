using UnityEngine;
using GoogleMobileAds.Api;
using Prime31;


public class Billing_New : MonoBehaviour {

	public static Billing_New BN=null;
	
	void Awake()
	{
		BN=this;
		 bannerhideAds();
	}

	// Use this for initialization
	void Start ()
	{
		string appId = "YOUR_ADMOB_APP_ID";

		MobileAds.Initialize(appId);
	} 


	public static void purchase(string SKU)
	{		
		GoogleIAB.purchaseProduct(SKU, "payload that gets stored and returned"); 
		
	}	

	public static void consume(string SKU)
	{
		GoogleIAB.consumeProduct(SKU);
		
	}	


	public static void bannerhideAds()
	{
        Debug.Log ("bannerhideAds");

        if (bannerView != null) 
		{
			bannerView.Destroy();
		}
	}

	public static void bannerShowAds()
	{
		Debug.Log("bannerShowAds");
		RequestBanner();
	}

	



	public static int showFullAddCounter=0;


	void Update()
	{
////////////////show_full_add///////////////////
		
		if(showFullAddCounter==1)
		{
			showFullAddCounter=2;

			RequestInterstitial();
		}


		if(showFullAddCounter==3)
		{
			showFullAddCounter=0;
			
			if(interstitial.IsLoaded())
			{
				interstitial.Show ();
			}
		}



			

	
	}
	 public static BannerView bannerView;
	public static void RequestBanner()
	{


#if UNITY_ANDROID
			string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
#else
			string adUnitId = "unexpected_platform";
#endif

		// Clean up banner ad before creating a new one.
		if (bannerView != null)
		{
			bannerView.Destroy();
		}

		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	public InterstitialAd interstitial;

	
	public void RequestInterstitial()
	{
		Debug.Log("RequestInterstitial" + showFullAddCounter);

#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
		string adUnitId = "unexpected_platform";
#endif

		// Clean up interstitial ad before creating a new one.
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
}
