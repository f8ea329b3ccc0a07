using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Rewarded-video operations a platform client must provide.
    /// </summary>
    public interface RewardedAdClient
    {
        void setRewardedVideoListener();
        string getRewardedAdsInfo();
         void loadRewarded(string admob_video_ads_id);
        void loadAndShowRewarded(string admob_video_ads_id);
        void showRewarded();      
    }
}
