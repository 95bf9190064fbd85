// Stand-in for the game's ad mediation service (AppLovin and Unity Ads): it shows nothing and prints
// which ad would show.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void ShowApplovinBannerTop() => Show("AppLovin banner, top");
    public void ShowUnityApplovin() => Show("interstitial, Unity Ads then AppLovin");
    public void ShowApplovinUnity() => Show("interstitial, AppLovin then Unity Ads");
    public void ShowUnityAdd() => Show("Unity Ads interstitial");
    public void ShowApLovinRewardedVideo() => Show("AppLovin rewarded video");

    static void Show(string ad) => Debug.Log("AdsManager: " + ad);
}
