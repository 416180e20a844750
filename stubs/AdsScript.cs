// Stand-in for the ad services (banners, interstitials, AdMob, Chartboost): no ad is fetched or
// shown; each call prints one line that says which ad it shows or removes.
using System;

public static class AdsScript
{
    public static void ShowTopCenterBanner() => Console.WriteLine("ad shown: top center banner");
    public static void RemoveTopCenterBanner() => Console.WriteLine("ad removed: top center banner");
    public static void ShowBottomLeftBanner() => Console.WriteLine("ad shown: bottom left banner");
    public static void RemoveBottomLeftBanner() => Console.WriteLine("ad removed: bottom left banner");
    public static void ShowAdOnLevelCompleteOrPause() => Console.WriteLine("ad shown: interstitial");
    public static void ShowAdmob() => Console.WriteLine("ad shown: AdMob interstitial");
    public static void ShowChartBoost() => Console.WriteLine("ad shown: Chartboost");
}
