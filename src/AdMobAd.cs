using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps a single AdMob interstitial plus a fire-and-forget bottom banner.
/// </summary>
public class AdMobAd : MonoBehaviour
{
    private InterstitialAd interstitial;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RequestBanner()
    {
        // Placeholder unit id as written; the banner loads whatever id is set here.
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        // Create a smart banner at the bottom of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Create an empty ad request
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request
        bannerView.LoadAd(request);

        // Create an empty ad request
        AdRequest request1 = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR") 
                .AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
                .Build();
    }

    /// <summary>
    /// Replaces any previous interstitial with a fresh one each call; call before showIntersitial.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
        // Initialize an InterstitialAd
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request
        AdRequest request = new AdRequest.Builder()
         .AddTestDevice("SIMULATOR")
         .AddTestDevice("YOUR_TEST_DEVICE_ID")                  // My test device.
         .Build();
        // Load the interstitial with the request

        interstitial.LoadAd(request);

        Debug.Log("ad requesting.....");
    }

    /// <summary>
    /// Throws if RequestInterstitial has not run, since interstitial is only set there.
    /// </summary>
    public void showIntersitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            Debug.Log("ad not loaded");
        }
    }
}
