using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Rewarded-video callbacks that the Android proxy forwards by method name.
    /// </summary>
    public interface RAdListener{
        void onRewardedVideoAdLoaded();
        void onRewardedVideoAdFailedToLoad(string error);
        void onRewarded();
        void onVideoCloseWithOutRewarded();
    }
}
