using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Loads an interstitial for its ad unit; LoadGame shows it when the results board opens.
/// </summary>
public class GoogleMobileADScript : MonoBehaviour {

	public string adUnitId;

	private IGoogleMobileAdsInterstitialClient interstitial;

	void Start () {

		interstitial = new GoogleMobileAds.InterstitialClient();

		interstitial.CreateInterstitialAd(adUnitId);

		interstitial.LoadAd(new AdRequest());

	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {

			interstitial.ShowInterstitial();

		}
	}

}
