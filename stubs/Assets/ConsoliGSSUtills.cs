// Replaces the ConsoliAds helper calls: each prints the ad or screen it would show.
public class ConsoliGSSUtills
{
    public static void logScreen(string screen) => System.Console.WriteLine("Ads screen: " + screen);
    public static void showAd(int placement) => System.Console.WriteLine("Ad shown: interstitial " + placement);
    public static void showBanner() => System.Console.WriteLine("Ad shown: banner");
    public static void showExitAd() => System.Console.WriteLine("Ad shown: exit");
    public static void showRewardedVideo()
    {
        System.Console.WriteLine("Ad shown: rewarded video");
        ConsoliAds.Instance.ShowRewardedVideo();
    }
}

namespace UnityEngine.Advertisements { }
