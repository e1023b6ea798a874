// Stand-ins for the ad SDK wrappers the game calls. No ad network is reached: each Show... writes
// the ad it would show, and there is no cross-promotion server, so s1Link is empty.
using System;

public class chart_Ads
{
    public static chart_Ads chart_AdsInstance = new chart_Ads();

    public void ShowAds() => Console.WriteLine("Ad: chart_Ads");
}

public class adMobManager
{
    public static adMobManager myAdmobInstance = new adMobManager();

    public void ShowInterAdExit() => Console.WriteLine("Ad: AdMob exit interstitial");
    public void ShowInterAdPlay() => Console.WriteLine("Ad: AdMob play interstitial");
    public void ShowInterAdNext() => Console.WriteLine("Ad: AdMob next interstitial");
}

public class Sprite_Saver
{
    public static Sprite_Saver _Instance = new Sprite_Saver();

    public string s1Link = "";
}
