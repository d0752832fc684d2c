// Plain stand-in for the Google Mobile Ads interstitial client: there is no ad service here and no network.
// LoadAd makes an ad ready; showing it prints one line naming the ad unit and spends it.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			Console.WriteLine("interstitial shown: " + adUnitId);
			loaded = false;
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
