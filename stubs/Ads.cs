// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements) and an AdMob interstitial
// (GoogleMobileAds.Api). No ad network is reached: an ad is "shown" by printing that it was.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // The viewer's outcome of a rewarded ad; only a test sets another.
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => true;
        public static void Show() => Console.WriteLine("Unity Ads: video ad shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: " + placementId + " shown");
            options.resultCallback(result);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd() => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("AdMob interstitial shown: " + adUnitId);
            loaded = false;
        }
    }
}
