/*
 * Exercises the ad layer from outside: AdController attaches one ad network on Awake, limits how
 * often incentivized videos appear, and stops all ads once no-ads is bought, while AdMob and
 * AdCollony report failed loads and pay rewards through callbacks. Each test starts from
 * Frames.Fresh or Frames.Scene and checks the log it returns for the "would appear" lines, so no
 * real ad is ever needed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void AwakePicksBothNetworksOverManyStarts()
	{
		int adMob = 0, adColony = 0;
		for (int i = 0; i < 20; i++)
		{
			Frames.Fresh();
			// Seeding Random with the loop index makes the 20 starts repeat exactly on every run,
			// so a failure here always happens the same way.
			Random.InitState(i);
			var controller = new GameObject("AdController").AddComponent<AdController>();
			if (controller.GetComponent<AdMob>()) adMob++;
			if (controller.GetComponent<AdCollony>()) adColony++;
		}
		// The total is 20 only if each start adds one of the two components, and the next
		// assertion also needs each network chosen at least once across the seeds.
		Assert.Equal(20, adMob + adColony);
		Assert.True(adMob > 0 && adColony > 0);
	}

	[Fact]
	public void EveryFourthIncentivizedCallShowsAVideoAndRewardsOnce()
	{
		var log = Frames.Fresh();
		new GameObject("AdController").AddComponent<AdController>();
		Engine.Step();
		int rewards = 0, shown = 0;
		for (int call = 0; call < 4; call++)
		{
			int before = rewards;
			// Exactly one of the four calls should return true, and it must already have run the
			// reward callback once when it returns; a call that returns false must leave rewards
			// unchanged.
			if (AdController.ShowIncentivized(() => rewards++)) { shown++; Assert.Equal(before + 1, rewards); }
			else Assert.Equal(before, rewards);
		}
		Assert.Equal(1, shown);
		Assert.Single(log, l => l.Contains("rewarded video would appear"));
	}
}

public class AdRuleTests
{
	[Fact]
	public void DeathShowsAnInterstitialAndARewardedVideoCallsBackOnce()
	{
		var log = Frames.Scene("MainMenu");
		Frames.Click(Frames.Drawn("Start Game"));
		Input.SetKey(KeyCode.UpArrow, true);
		// Holding UpArrow for nine seconds is expected to end the run in a death, and that death
		// shows one interstitial.
		Frames.Wait(9);
		Assert.Single(log, l => l.Contains("interstitial would appear"));
		// The back button toggles the dead menu off; one delayed restart brings it and the ad back.
		Frames.Get<MenuPauseController>("Pause Menu").show();
		Frames.Wait(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Single(log, l => l.Contains("interstitial would appear"));
		Frames.Wait(2.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, log.Count(l => l.Contains("interstitial would appear")));
		int rewards = 0;
		// The forced reward is expected to be paid by the following ShowInterstitial call, once,
		// as a single rewarded video.
		AdController.ForceIncentivized(() => rewards++);
		AdController.ShowInterstitial();
		Assert.Equal(1, rewards);
		Assert.Single(log, l => l.Contains("rewarded video would appear"));
	}

	[Fact]
	public void BuyingNoAdsStopsEveryAd()
	{
		var log = Frames.Fresh();
		// No-ads is bought before the controller exists, so its start-up must already see the flag
		// and attach no AdBase component.
		AdController.OnBuyNoAds();
		var controller = new GameObject("AdController").AddComponent<AdController>();
		Engine.Step();
		Assert.Null(controller.GetComponent<AdBase>());
		AdController.ShowBanner();
		AdController.ShowInterstitial();
		// Assert.Fail inside the callback turns any reward into a test failure.
		AdController.ForceIncentivized(() => Assert.Fail("no reward without ads"));
		for (int i = 0; i < 4; i++) Assert.False(AdController.ShowIncentivized(() => { }));
		Assert.Empty(log);
	}

	[Fact]
	public void AdMobReportsFailedLoadsAndKeepsTheRewardCallback()
	{
		var log = Frames.Fresh();
		var adMob = new GameObject("Ads").AddComponent<AdMob>();
		adMob.bannerId = adMob.interstitialId = adMob.rewardedId = "";
		int failed = 0, rewards = 0;
		adMob.onBannerFailed = () => failed++;
		adMob.onInterstitialFailed = () => failed++;
		adMob.onRewardedFailed = () => failed++;
		Engine.Step();
		// Empty ids make all three loads fail on the first step, which counts 3; two of the next
		// three show calls add one failure each, for 5.
		Assert.Equal(3, failed);
		adMob.ShowInterstitial();
		adMob.ShowBanner();
		adMob.ShowIncentivized(() => rewards++);
		Assert.Equal(5, failed);
		adMob.rewardedId = "unit";
		adMob.ShowIncentivized(() => rewards++);
		Assert.Equal(0, rewards);
		adMob.ShowIncentivized(() => rewards++);
		// The first call after the id is set pays nothing, and only the second logs a video and
		// pays. The log holds only that one line, so none of the earlier failures were logged.
		Assert.Equal(new[] { "[ad] AdMob rewarded video would appear (unit unit)" }, log);
		Assert.Equal(1, rewards);
		// An AdColony video that the viewer skips grants nothing; the next one watched does.
		var adColony = adMob.gameObject.AddComponent<AdCollony>();
		Engine.Step();
		AdColony.Ads.skipNextVideo = true;
		adColony.ShowIncentivized(() => rewards++);
		Assert.Equal(1, rewards);
		adColony.ShowIncentivized(() => rewards++);
		Assert.Equal(2, rewards);
	}
}
