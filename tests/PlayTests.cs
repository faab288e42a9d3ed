/*
 * Runs Program on scripted Android input and checks the printed log for entering the fight, firing
 * a missile, pausing with Escape and resuming with a click on Resume.
 */
using System.IO;
using Xunit;

public class PlayTests
{
	[Fact]
	public void SampleInputPlaysIntoTheFightAndPauses()
	{
		var output = new StringWriter();
		string input = "click 480 380\nwait 1\nhold W\nwait 0.5\nrelease W\nhold Escape\nwait 0.1\nrelease Escape\nlook\nclick 480 448\nlook\n";
		Assert.Equal(0, Program.Run(new[] { "--platform", "Android" }, new StringReader(input), output));
		string text = output.ToString();
		Assert.Contains("[scene] loaded GameScene01", text);
		Assert.Contains("Missile: 9", text);
		Assert.Contains("time scale 0", text);
		Assert.Contains("click 480 448 hits Resume", text);
		// The last time-scale line before the final texts dump must read 1, which shows the click
		// on Resume took effect.
		Assert.EndsWith("time scale 1", text.Substring(0, text.LastIndexOf("  texts")).TrimEnd());
	}
}
