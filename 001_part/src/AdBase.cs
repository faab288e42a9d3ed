/*
 * Defines the contract every ad network component meets: subclasses implement banner, interstitial
 * and rewarded display, and the public delegate fields let a network report load and failure
 * events back.
 */
using UnityEngine;

public abstract class AdBase : MonoBehaviour
{
    public AdController.OnRewardedCompleted onRewardedCompleted;
    public AdController.OnRewardedFailed onRewardedFailed;
    public AdController.OnBannerLoaded onBannerLoaded;
    public AdController.OnBannerFailed onBannerFailed;
    public AdController.OnInterstitialFailed onInterstitialFailed;

    public abstract void ShowBanner();
    public abstract void HideBanner();
    public abstract void DestroyBanner();
    public abstract void ShowInterstitial();
    public abstract void ShowIncentivized(AdController.OnRewardedCompleted onRewardedCompleted);
}
