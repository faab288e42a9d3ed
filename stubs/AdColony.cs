// Stand-in for the AdColony ads SDK (namespace AdColony): no server; configured zones load at once,
// a shown ad is printed as the ad that would appear, and a rewarded one grants its reward unless a
// test has the viewer skip it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationAll }

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup, ShowPostPopup;
	}

	public class InterstitialAd
	{
		public string ZoneId;
		internal bool rewarded;
	}

	public static class Ads
	{
		static readonly HashSet<string> zones = new HashSet<string>();

		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		public static event Action<InterstitialAd> OnClosed;
#pragma warning disable CS0067 // no ad expires here
		public static event Action<InterstitialAd> OnExpiring;
#pragma warning restore CS0067
		public static event Action<string, bool, string, int> OnRewardGranted;

		/// Set by a test: the viewer skips the next rewarded video, so its reward comes without success.
		public static bool skipNextVideo;

		public static void Configure(string appId, AppOptions options, params string[] zoneIds) => zones.UnionWith(zoneIds);

		/// An ad for a configured zone loads; any other zone fails. Options make it the rewarded kind.
		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (zones.Contains(zoneId)) OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId, rewarded = adOptions != null });
			else OnRequestInterstitialFailedWithZone?.Invoke(zoneId);
		}

		public static void ShowAd(InterstitialAd ad)
		{
			Engine.Log($"[ad] AdColony {(ad.rewarded ? "rewarded video" : "interstitial")} would appear (zone {ad.ZoneId})");
			if (ad.rewarded)
			{
				OnRewardGranted?.Invoke(ad.ZoneId, !skipNextVideo, "reward", 1);
				skipNextVideo = false;
			}
			OnClosed?.Invoke(ad);
		}
	}
}
