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
			Random.InitState(i);
			var controller = new GameObject("AdController").AddComponent<AdController>();
			if (controller.GetComponent<AdMob>()) adMob++;
			if (controller.GetComponent<AdCollony>()) adColony++;
		}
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
			if (AdController.ShowIncentivized(() => rewards++)) { shown++; Assert.Equal(before + 1, rewards); }
			else Assert.Equal(before, rewards);
		}
		Assert.Equal(1, shown);
		Assert.Single(log, l => l.Contains("rewarded video would appear"));
	}
}
