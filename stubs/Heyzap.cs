// Stand-in for the Heyzap ads SDK. No ad network is reachable here: Start and Fetch do nothing, each Show
// prints the ad that would show, and only a test's own call makes a video available or reports its result.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) { }
    }

    public static class HZInterstitialAd
    {
        public static void Show() { Console.WriteLine("Heyzap: an interstitial ad would show"); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static bool available;
        static AdDisplayListener listener;

        public static void Fetch() { }
        public static bool IsAvailable() { return available; }
        public static void Show() { Console.WriteLine("Heyzap: a rewarded video ad would show"); }
        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        /// <summary>For tests: whether a video is ready to show.</summary>
        public static void SetAvailableForTest(bool isAvailable) { available = isAvailable; }

        /// <summary>For tests: the SDK reports a display state, such as "incentivized_result_complete".</summary>
        public static void ReportForTest(string state)
        {
            if (listener != null) listener(state, "");
        }
    }
}
