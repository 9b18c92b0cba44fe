/*
 * Checks that AdsScript02's ShowLB and ShowSA each show exactly one ad, and reset
 * GameSetup.adCount to zero, only once the count reaches five; ads are counted from the "ad shown"
 * lines they print.
 */
using System;
using System.IO;
using System.Linq;
using AppTrackerUnitySDK;
using StartApp;
using Xunit;

public class AdsTests
{
	static int AdsShown(Action show)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// The finally restores the real writer even if show throws, so later output still reaches
		// the console.
		Console.SetOut(output);
		try { show(); }
		finally { Console.SetOut(console); }
		return output.ToString().Split('\n').Count(l => l.Contains("ad shown"));
	}

	[Fact]
	public void ShowLBAndShowSAShowOneAdOnlyOnceTheCountReachesFive()
	{
		AdsScript02 ads = new AdsScript02();
		foreach (Action show in new Action[] { ads.ShowLB, ads.ShowSA })
		{
			StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
			AppTrackerAndroid.loadModuleToCache("inapp");
			GameSetup.adCount = 4;
			Assert.Equal(0, AdsShown(show));
			Assert.Equal(4, GameSetup.adCount);
			GameSetup.adCount = 5;
			Assert.Equal(1, AdsShown(show));
			Assert.Equal(0, GameSetup.adCount);
		}
	}
}
