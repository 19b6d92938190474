using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests the ads: an interstitial when it starts, and banners for MainMenu.
/// </summary>
public class AdMobController : MonoBehaviour
{
    public static AdMobController instance;
    public bool interstitialLoaded;
    private InterstitialAd interstitial;

    void Awake()
    {
        // Set here so that it is ready before MainMenu's first OnEnable requests a banner.
        instance = this;
    }

    void Start()
    {
        interstitial = new InterstitialAd("interstitial");
        interstitial.OnAdLoaded += (sender, args) => interstitialLoaded = true;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        interstitial.Show();
    }

    public BannerView RequestBanner(AdSize size, AdPosition position)
    {
        BannerView banner = new BannerView("banner", size, position);
        banner.LoadAd(new AdRequest.Builder().Build());
        return banner;
    }
}
