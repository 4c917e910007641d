// Stand-in for the Chartboost ads SDK. No ad network is reachable here: caching does nothing and
// showing prints the ad that would show.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost: an interstitial ad would show"); }
    }
}
