// Stand-in for the AppTracker ad SDK: no network; an ad shown prints one line.
using System;
using System.Collections.Generic;

namespace AppTrackerUnitySDK
{
	public static class AppTrackerAndroid
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void startSession(string key)
		{
		}

		public static void loadModuleToCache(string placement) => cached.Add(placement);

		public static bool isAdReady(string placement) => cached.Contains(placement);

		public static void loadModule(string placement)
		{
			cached.Remove(placement);
			Console.WriteLine("[AppTracker] " + placement + " ad shown");
		}
	}
}
