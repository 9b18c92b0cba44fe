/*
 * Entry points for showing and hiding ads, gated by GameSettings.nightMode and GameSetup.adCount.
 * Interstitials go to AppTracker's "inapp" module when it reports ready and to StartApp otherwise.
 * After a gated show, a new rewarded video is loaded, and an AppTracker module that was shown is
 * cached again.
 */
using UnityEngine;
using StartApp;
using AppTrackerUnitySDK;

public class AdsScript02 : MonoBehaviour
{
	public void HideBanner()
	{
		// Acts only when GameSettings.nightMode is 0.
		if (GameSettings.nightMode == 0)
		{
			RevMobB.banner.Hide();
			
			GameSetup.info = false;
		}
	}
	
	public void NullBanner()
	{
		if (GameSettings.nightMode == 0)
		{
			RevMobB.banner.Hide();
			// The field is left null, so in day mode HideBanner or NullBanner needs RevMobB.banner
			// assigned again before the next call.
			RevMobB.banner = null;
			
			GameSetup.info = false;
		}
	}
	
	public void ShowInterstitial()
	{
		if(GameSettings.nightMode == 0)
		{
			if(AppTrackerAndroid.isAdReady("inapp"))
			{
				AppTrackerAndroid.loadModule("inapp");
			}
			else
			{
				StartAppWrapper.showAd();
			}
		}
		
		// Night mode skips AppTracker; a nightMode other than 0 or 1 shows nothing.
		if(GameSettings.nightMode == 1)
		{
			StartAppWrapper.showAd();
		}
	}
	
	public void ShowLB()
	{
		// An ad is attempted at most once per five counts: at 5 or more the count resets to 0 and
		// one ad is tried.
		if(GameSetup.adCount >= 5)
		{
			GameSetup.adCount = 0;
			
			// Integer Random.Range excludes its upper bound, so x is 0 or 1; ShowSA is this method
			// with the two branches swapped.
			int x = Random.Range(0, 2);
			
			if(x == 0)
			{
				if(AppTrackerAndroid.isAdReady("inapp"))
				{
					AppTrackerAndroid.loadModule("inapp");
					
					StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
					AppTrackerAndroid.loadModuleToCache( "inapp" );
				}
				else
				{
					StartAppWrapper.showAd();
					
					StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
				}
			}
			
			if(x == 1)
			{
				StartAppWrapper.showAd();
				
				StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
			}
		}
	}
	
	public void ShowSA()
	{
		if(GameSetup.adCount >= 5)
		{
			GameSetup.adCount = 0;
			
			int x = Random.Range(0, 2);
			
			if(x == 0)
			{
				StartAppWrapper.showAd();
				
				StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
			}
			
			if(x == 1)
			{
				if(AppTrackerAndroid.isAdReady("inapp"))
				{
					AppTrackerAndroid.loadModule("inapp");
					
					StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
					AppTrackerAndroid.loadModuleToCache( "inapp" );
				}
				else
				{
					StartAppWrapper.showAd();
					
					StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
				}
			}
		}
	}
	
	public void RemoveBanner()
	{
		StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
		
		GameSetup.info = false;
	}
}
