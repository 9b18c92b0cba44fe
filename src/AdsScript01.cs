/*
 * Picks which StartApp ad to preload at startup from a flag saved in PlayerPrefs under "bool", and
 * registers a listener that rewards the player when a rewarded video finishes. Once the listener
 * has stored "yes", later runs preload a full-page ad instead of a rewarded video.
 */
using UnityEngine;
using StartApp;
using AppTrackerUnitySDK;

public class AdsScript01 : MonoBehaviour
{
	private VideoListenerImplementation videoListener;	
	public static string rewardedVideoWatched = string.Empty;

	// Use this for initialization
	void Start()
	{		
		rewardedVideoWatched = PlayerPrefs.GetString("bool", rewardedVideoWatched);

		StartAppWrapper.init();
		videoListener = new VideoListenerImplementation();
		StartAppWrapper.setVideoListener(videoListener);

		// These two checks are opposites, so exactly one ad mode is loaded.
		if (rewardedVideoWatched == string.Empty)
		{
			StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
		}

		if (rewardedVideoWatched != string.Empty)
		{
			StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);
		}

		// Session
		AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");

		// Cached
		AppTrackerAndroid.loadModuleToCache( "inapp" );

		// Banner
		StartAppWrapper.addBanner( StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP );
	}
	
	public class VideoListenerImplementation : StartAppWrapper.VideoListener {
		public void onVideoCompleted() {
			GameSetup.reward = true;
			
			GameSetup.waveTime += 1;
			
			// Saving the flag makes the next Start skip rewarded-video preloading.
			rewardedVideoWatched = "yes";				
			PlayerPrefs.SetString("bool", rewardedVideoWatched);
			PlayerPrefs.Save();
		}
	}
}
