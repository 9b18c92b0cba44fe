// Stand-in for the StartApp ad SDK: no network; each ad or banner shown or hidden prints one line.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public interface VideoListener
		{
			void onVideoCompleted();
		}

		public enum AdMode { FULLPAGE, REWARDED_VIDEO }

		public enum BannerType { AUTOMATIC }

		public enum BannerPosition { TOP }

		static VideoListener listener;
		static AdMode? loaded;

		public static void init()
		{
		}

		public static void setVideoListener(VideoListener videoListener) => listener = videoListener;

		public static void loadAd(AdMode mode) => loaded = mode;

		/// <summary>Shows the ad last loaded, if any; a rewarded video plays to its end and tells the listener.</summary>
		public static void showAd()
		{
			AdMode? shown = loaded;
			loaded = null;
			if (shown == null) { return; }
			Console.WriteLine("[StartApp] " + shown + " ad shown");
			if (shown == AdMode.REWARDED_VIDEO) { listener?.onVideoCompleted(); }
		}

		public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine("[StartApp] banner shown at " + position);

		public static void removeBanner(BannerPosition position) => Console.WriteLine("[StartApp] banner removed from " + position);
	}
}
