/*
 * Drives AdColony as one of two interchangeable ad networks. Start configures the SDK, hooks its
 * static events, then requests one interstitial and one rewarded ad. Both kinds arrive through the
 * same interstitial event and are told apart by zone ID, so each show method depends on a cached
 * ad that the request callback has filled. Closing or expiring an ad sends a fresh request for the
 * same kind.
 */
using UnityEngine;
using AdColony;

public class AdCollony : AdBase
{

    /// <summary>
    /// Stays null until the request callback stores an ad delivered for that zone.
    /// </summary>
    private InterstitialAd interstitialAd;
    private InterstitialAd rewardedAd;

    private string androidAppId = "YOUR_ANDROID_APP_ID";
    private string iosAppId = "YOUR_IOS_APP_ID";
    private string androidInterstitial = "YOUR_ANDROID_INTERSTITIAL_ZONE_ID";
    private string iosInterstitial = "YOUR_IOS_INTERSTITIAL_ZONE_ID";
    private string androidRewarded = "YOUR_ANDROID_REWARDED_ZONE_ID";
    private string iosRewarded = "YOUR_IOS_REWARDED_ZONE_ID";


    /// Configures AdColony, registers the callbacks and requests the ads
    void Start()
    {

        AdColony.AppOptions options = new AdColony.AppOptions();
        options.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;
        Ads.Configure(androidAppId, options, androidInterstitial,androidRewarded);
        RegisterForAdsCallbacks();

        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    public override void ShowBanner()
    {
    }

    public override void HideBanner()
    {
    }

    public override void DestroyBanner()
    {
    }

    private void RequestBanner()
    {
    }

    void RegisterForAdsCallbacks()
    {
        // Any zone other than the two interstitial IDs is treated as rewarded, so an ad from a
        // third zone requested here would overwrite rewardedAd.
        Ads.OnRequestInterstitial += (InterstitialAd ad) => {
            if (ad.ZoneId == androidInterstitial || ad.ZoneId == iosInterstitial)
            {
                interstitialAd = ad;
            }
            else
            {
                rewardedAd = ad;
            }
        };

        // Failures are routed the same way: interstitial zones raise onInterstitialFailed, every
        // other zone raises onRewardedFailed, and a null delegate is skipped.
        Ads.OnRequestInterstitialFailedWithZone += (string zoneId) => {
            if (zoneId == androidInterstitial || zoneId == iosInterstitial)
            {
                if (onInterstitialFailed != null)
                {
                    onInterstitialFailed();
                }
            }
            else
            {
                if (onRewardedFailed != null)
                {
                    onRewardedFailed();
                }
            }
        };

        // Each closed ad is followed by a new request for its kind, and the request callback
        // caches the result for the next show.
        Ads.OnClosed += (InterstitialAd ad) => {

            if (ad.ZoneId == androidInterstitial || ad.ZoneId == iosInterstitial)
            {
                RequestInterstitial();
            }
            else
            {
                RequestRewardBasedVideo();

            }
        };

        // An expiring ad is requested again in its own zone; the new ad replaces the cached one
        // through the request callback.
        Ads.OnExpiring += (InterstitialAd ad) => {
            Ads.RequestInterstitialAd(ad.ZoneId, null);
        };

        // The completion delegate is called only for a video watched to the end, and cleared
        // after one call so one watched video grants one reward.
        Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) => {
            // A new rewarded ad is requested on every grant, including unsuccessful ones.
            RequestRewardBasedVideo();

            if(success && onRewardedCompleted != null)
            {
                onRewardedCompleted();
                onRewardedCompleted = null;
            }
        };
    }




    private void RequestInterstitial()
    {
        AdColony.Ads.RequestInterstitialAd(androidInterstitial, null);
    }

    public override void ShowInterstitial()
    {
        // With no cached ad, nothing is shown and a request is sent so a later call can succeed.
        if (this.interstitialAd != null)
        {
            AdColony.Ads.ShowAd(this.interstitialAd);
        }
        else
        {
            RequestInterstitial();
        }
    }

    private void RequestRewardBasedVideo()
    {
        AdColony.AdOptions options = new AdColony.AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = false;

        AdColony.Ads.RequestInterstitialAd(androidRewarded, options);
    }

    public override void ShowIncentivized(AdController.OnRewardedCompleted onRewardedCompleted)
    {
        // The completion delegate is stored only when an ad is actually shown; without a cached ad
        // the caller's delegate is dropped and only a new request is made.
        if (this.rewardedAd != null)
        {
            this.onRewardedCompleted = onRewardedCompleted;
            AdColony.Ads.ShowAd(this.rewardedAd);
        }
        else
        {
            RequestRewardBasedVideo();
        }

        
    }


}
