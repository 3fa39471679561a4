using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Sits on Admob_DnD and shows AdMob interstitials.
/// </summary>
public class AdsMonetizeManager : MonoBehaviour {

	private InterstitialAd interstitial;

	/// <summary>
	/// The first ad is requested on the first call, so it shows even when GamePlayLoader.Start
	/// calls this before our Start could. Each shown ad is followed by a request for the next.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial == null)
		{
			RequestInterstitial();
		}
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(PPs.ADS_ADMOB_INTERSTT);
		interstitial.LoadAd();
	}
}
