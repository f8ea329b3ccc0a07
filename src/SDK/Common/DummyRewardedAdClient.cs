/*
 * Rewarded client that logs loads and shows and returns an empty info string. It never calls the
 * listener, so RewaredAdControl.isLoaded stays false and AdManager's requesting flag is never
 * cleared through this client.
 */
using UnityEngine;

namespace SDK.Common
{
    internal class DummyRewardedAdClient : RewardedAdClient
    {
        RAdListener listener;

        public DummyRewardedAdClient(RAdListener listener)
        {
            this.listener = listener;
            UnityEngine.Debug.Log("Created DummyRewardedClient");
        }

        public void setRewardedVideoListener()
        {
            UnityEngine.Debug.Log("Dummy set rewarded ads listener");
        }

        public string getRewardedAdsInfo()
        {
            return "";
        }

        public void showRewarded()
        {
            UnityEngine.Debug.Log("Dummy show rewared ad with activity");
        }

        public void loadRewarded(string admob_video_ads_id)
        {
             UnityEngine.Debug.Log("Dummy load ad with activity, admob_video_ads_id = " + admob_video_ads_id);
        }

        public void loadAndShowRewarded(string admob_video_ads_id)
        {
             UnityEngine.Debug.Log("Dummy load & show rewared ad with activity, admob_video_ads_id = " + admob_video_ads_id);
        }
    }
}
