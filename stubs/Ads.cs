// Stand-in for the AdMob (GoogleMobileAds.Api) and Vungle (vunglead) ad plug-ins: not their code.
// There is no ad network here: a loaded interstitial or a played video prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom,
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show() => Console.WriteLine("Interstitial ad shown: " + adUnitId);
    }
}

namespace vunglead
{
    public static class VungleAndroid
    {
        /// <summary>The stand-in's setting: whether a video is ready. False until the host or a test sets it.</summary>
        public static bool videoAvailable;

        public static bool isVideoAvailable() => videoAvailable;

        public static void playAd(bool flag, string text) => Console.WriteLine("Vungle video ad played");
    }
}
