// Stand-in for the ad networks (not rebuilt): each call prints what would be shown or opened. No
// rewarded video is available unless a test's own call sets rewardedVideoAvailable.
using System;

public class AdsManager
{
    public static AdsManager instance = new AdsManager();
    public bool rewardedVideoAvailable;

    static void Show(string what) => Console.WriteLine("ad: " + what);

    public void InitAllAds() => Show("init");
    public void ShowInterstitial() => Show("interstitial");
    public void ShowChartBoost() => Show("chartboost");
    public void ShowAppLovin() => Show("applovin");
    public void MoreApps() => Show("more apps page");
    public void RateUs() => Show("store rating page");
    public bool CheckRewardedVideoIsAvailable() => rewardedVideoAvailable;
    public void ShowRewardedVideo() => Show("rewarded video");
}
