// Stand-in for the Google Mobile Ads plug-in (namespace GoogleMobileAds.Api): no server; an ad with
// a unit id loads at once and one without fails, a shown ad is printed as the ad that would appear,
// and a shown rewarded video rewards, then closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// What the three kinds of ad share: a unit id, loading, and being shown once loaded.
	public abstract class Ad
	{
		protected readonly string unitId;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		protected Ad(string adUnitId) { unitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(unitId);
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		public bool IsLoaded() => loaded;

		protected bool Present(string kind)
		{
			if (!loaded) return false;
			loaded = false;
			Engine.Log($"[ad] AdMob {kind} would appear (unit {unitId})");
			return true;
		}

		protected void Close() => OnAdClosed?.Invoke(this, EventArgs.Empty);
	}

	public class BannerView : Ad
	{
		bool visible;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }

		public void Show()
		{
			if (!visible && loaded) Engine.Log($"[ad] AdMob banner would appear (unit {unitId})");
			visible = loaded;
		}

		public void Hide()
		{
			if (visible) Engine.Log("[ad] AdMob banner hidden");
			visible = false;
		}

		public void Destroy() { Hide(); loaded = false; }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		public void Show() { if (Present("interstitial")) Close(); }
	}

	public class RewardedAd : Ad
	{
		public event EventHandler<Reward> OnUserEarnedReward;
		public RewardedAd(string adUnitId) : base(adUnitId) { }

		public void Show()
		{
			if (!Present("rewarded video")) return;
			OnUserEarnedReward?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
			Close();
		}
	}
}
