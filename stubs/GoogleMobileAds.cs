// Stand-in for Google Mobile Ads (AdMob): no ad network is reached and nothing is shown; each call
// is logged. A requested interstitial counts as loaded.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { Debug.Log("MobileAds.Initialize"); }
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { Debug.Log("BannerView.LoadAd: banner shown"); }
		public void Destroy() { Debug.Log("BannerView.Destroy: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; Debug.Log("InterstitialAd.LoadAd"); }
		public bool IsLoaded() { return loaded; }
		public void Show() { Debug.Log("InterstitialAd.Show"); }
		public void Destroy() { loaded = false; }
	}
}
