// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api), an ad service: no ad is fetched. A
// rewarded video counts as loaded once the SDK is initialized for it, and showing one prints a line.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int REWARDED_VIDEO = 128;
		static int initialized;

		public static void initialize(string appKey, int adTypes) => initialized |= adTypes;

		public static bool isLoaded(int adTypes) => (initialized & adTypes) == adTypes;

		public static bool show(int adTypes)
		{
			if (!isLoaded(adTypes)) return false;
			Engine.Print("rewarded video shown");
			return true;
		}
	}
}
