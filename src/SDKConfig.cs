/*
 * Plain serializable settings: each string field starts with a default, and each getter returns
 * its field as it stands, so a value changed on the instance is what later calls get. SDKManager
 * holds one shared instance, made when that class loads.
 */
using System;
using UnityEngine;

/// <summary>
/// Ad IDs and the native class names the Android bridge calls; the values are placeholders.
/// </summary>
[Serializable]
public class SDKConfig
{
    public string unityAdsID = "1000000";
    public string defaultAdsRewardID = "rewarded_video";
    public string adsClassName = "com.ads.bridge.Ads";
    public string adsListenerClassName = "com.ads.bridge.AdListener";
    public string adSettingClassName = "com.ads.bridge.AdSetting";
    public string rewardedActivityClassName = "com.ads.bridge.RewardedAds";
    public string rewardedListenerClassName = "com.ads.bridge.RewardedListener";

    public string GetAdsClassName()
    {
        return adsClassName;
    }

    public string GetAdsListenerClassName()
    {
        return adsListenerClassName;
    }

    public string GetAdSettingClassName()
    {
        return adSettingClassName;
    }

    /// <summary>
    /// These two getters lack the Get prefix of the first three but work the same way.
    /// </summary>
    public string RewardedActivityClassName()
    {
        return rewardedActivityClassName;
    }

    public string RewardedListenerClassName()
    {
        return rewardedListenerClassName;
    }
}
