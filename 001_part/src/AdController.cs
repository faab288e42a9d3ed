/*
 * Routes game ad calls to one network component chosen at wake-up, through a static instance that
 * survives scene loads. The "SHOW_ADS" player pref gates every show call, so buying no-ads stops
 * ads without removing the component, and rewarded videos are further rationed by a call counter.
 */
using UnityEngine;

public class AdController : MonoBehaviour {

    private AdBase currentAdNetwork;

    public delegate void OnRewardedCompleted();
    public delegate void OnRewardedFailed();
    public delegate void OnBannerLoaded();
    public delegate void OnBannerFailed();
    public delegate void OnInterstitialFailed();

    private static AdController instance;

    private static int ctrlShowIncentivized = 0;

    // Use this for initialization
    void Awake () {

        instance = this;
        // Keeps the object across scene loads so the static calls still find it after the menu
        // loads a game scene.
        DontDestroyOnLoad(gameObject);

        // Ads are checked once here; when off, no network is added and the null check on
        // currentAdNetwork skips every later call. Random.Range(0, 1000) yields 0 to 999, of which
        // 500 are even.
        if (ShouldShowAds())
        {
            // Either network is picked at random when ads are on.
            if (Random.Range(0, 1000) % 2 == 0)
                currentAdNetwork = gameObject.AddComponent<AdMob>();
            else
                currentAdNetwork = gameObject.AddComponent<AdCollony>();
        }

	}

    public static void ShowInterstitial()
    {
        if (ShouldShowAds() && instance && instance.currentAdNetwork)
            instance.currentAdNetwork.ShowInterstitial();
    }

    public static bool ShouldShowAds()
    {
        // An unset key reads as 0, so ads stay on until OnBuyNoAds stores 1.
        return PlayerPrefs.GetInt("SHOW_ADS") == 0;
    }

    public static void OnBuyNoAds()
    {
        PlayerPrefs.SetInt("SHOW_ADS", 1);
    }

    public static void ShowBanner()
    {
        if (ShouldShowAds() && instance  && instance.currentAdNetwork)
            instance.currentAdNetwork.ShowBanner();

    }

    public static void HideBanner() {
        // Skips the ads check, so a banner can still be hidden after no-ads is bought.
        if (instance && instance.currentAdNetwork)
            instance.currentAdNetwork.HideBanner();
        
    }

    /// <summary>
    /// Shows a rewarded video and returns true on the 3rd, 7th, 11th and later counted calls, as
    /// the counter goes 3 mod 4; the other calls show nothing.
    /// </summary>
    public static bool ShowIncentivized(OnRewardedCompleted onIncentivizedCompleted) {
        if (ShouldShowAds() && instance  && instance.currentAdNetwork) {
            // The static counter is not saved, restarts at 0 each launch and only counts calls
            // made while ads are on.
            ctrlShowIncentivized++;
            if (ctrlShowIncentivized % 4 == 3) {
                instance.currentAdNetwork.ShowIncentivized(onIncentivizedCompleted);
                return true;
            }
        }
        
        return false;
    
    }

    public static void ForceIncentivized(OnRewardedCompleted onIncentivizedCompleted) {
        if (ShouldShowAds() && instance  && instance.currentAdNetwork) {
            // Bypasses the counter and leaves it unchanged.
            instance.currentAdNetwork.ShowIncentivized(onIncentivizedCompleted);
        }
        
    
    }
}
