/*
 * Puts AdMob's banner, interstitial and rewarded ads behind AdBase's show, hide and destroy calls.
 * The banner's load and each ad's load failure are reported through AdBase's callbacks, and only
 * when a callback is set. A closed full-screen ad is never shown again, because its field is
 * replaced by a new ad object. A Show call with no loaded ad starts a new load instead and shows
 * nothing that time.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob network; the banner, the interstitial and the rewarded video load at Start, and each
/// full-screen ad is requested again after it closes.
/// </summary>
public class AdMob : AdBase
{
    public string bannerId = "YOUR_ANDROID_BANNER_ID";
    public string interstitialId = "YOUR_ANDROID_INTERSTITIAL_ID";
    public string rewardedId = "YOUR_ANDROID_REWARDED_ID";

    private BannerView bannerView;
    private InterstitialAd interstitialAd;
    private RewardedAd rewardedAd;

    void Start()
    {
        RequestBanner();
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    private void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += (sender, args) => {
            if (onBannerLoaded != null)
            {
                onBannerLoaded();
            }
        };
        bannerView.OnAdFailedToLoad += (sender, args) => {
            if (onBannerFailed != null)
            {
                onBannerFailed();
            }
        };
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public override void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public override void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    public override void DestroyBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            // Clearing the field makes later ShowBanner, HideBanner and DestroyBanner calls do
            // nothing. Only RequestBanner, which Start calls, builds a banner again.
            bannerView = null;
        }
    }

    private void RequestInterstitial()
    {
        interstitialAd = new InterstitialAd(interstitialId);
        interstitialAd.OnAdFailedToLoad += (sender, args) => {
            if (onInterstitialFailed != null)
            {
                onInterstitialFailed();
            }
        };
        // Each close builds a new InterstitialAd with its own handlers and loads it into the
        // field, so the next ShowInterstitial finds a fresh ad.
        interstitialAd.OnAdClosed += (sender, args) => RequestInterstitial();
        interstitialAd.LoadAd(new AdRequest.Builder().Build());
    }

    public override void ShowInterstitial()
    {
        if (interstitialAd != null && interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
        else
        {
            // The request is the fallback, so a later ShowInterstitial can succeed once the new ad
            // has loaded.
            RequestInterstitial();
        }
    }

    private void RequestRewardBasedVideo()
    {
        rewardedAd = new RewardedAd(rewardedId);
        rewardedAd.OnAdFailedToLoad += (sender, args) => {
            if (onRewardedFailed != null)
            {
                onRewardedFailed();
            }
        };
        rewardedAd.OnUserEarnedReward += (sender, reward) => {
            if (onRewardedCompleted != null)
            {
                onRewardedCompleted();
                // Clearing the callback means one ShowIncentivized pays out at most once. A reward
                // earned without a new ShowIncentivized call calls nothing.
                onRewardedCompleted = null;
            }
        };
        rewardedAd.OnAdClosed += (sender, args) => RequestRewardBasedVideo();
        rewardedAd.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// The callback is kept either way; with no loaded video one is requested instead.
    /// </summary>
    public override void ShowIncentivized(AdController.OnRewardedCompleted onRewardedCompleted)
    {
        // The callback is stored before Show because Show can raise OnUserEarnedReward during the
        // call itself.
        this.onRewardedCompleted = onRewardedCompleted;
        if (rewardedAd != null && rewardedAd.IsLoaded())
        {
            rewardedAd.Show();
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }
}
