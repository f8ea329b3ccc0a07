/*
 * Implements the rewarded client on Android through static calls on the configured rewarded class,
 * always passing the current Unity activity. setRewardedVideoListener registers an
 * AdRewardedListener that wraps the constructor's listener, and load and reward events come back
 * through it.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    internal class AndroidRewaredAdClient : RewardedAdClient
    {
        AndroidJavaObject activity;
        AndroidJavaClass ads;
        RAdListener listener;

        public AndroidRewaredAdClient(RAdListener listener)
        {
            this.listener = listener;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            ads = new AndroidJavaClass(SDKManager.config.RewardedActivityClassName());
        }

        public void setRewardedVideoListener()
        {
            ads.CallStatic("setRewardedVideoListener", new AdRewardedListener(listener));
        }

        /// <summary>
        /// Returns whatever string the native side reports.
        /// </summary>
        public string getRewardedAdsInfo()
        {
            return ads.CallStatic<string>("getRewardedAdsInfo", activity);
        }

        /// <summary>
        /// Unlike the interstitial client, this call puts the activity first and the unit id
        /// second.
        /// </summary>
        public void loadRewarded(string video_ads_id)
        {
            ads.CallStatic("loadRewarded", activity, video_ads_id);
        }

        public void loadAndShowRewarded(string video_ads_id)
        {
            ads.CallStatic("loadAndShowRewarded", activity, video_ads_id);
        }

        public void showRewarded()
        {
            ads.CallStatic("showRewarded", activity);
        }
    }
}
