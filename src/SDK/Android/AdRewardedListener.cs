/*
 * Acts as the Java-side rewarded video listener for the interface the config names, and relays the
 * four native callbacks (rewarded, loaded, closed without reward, failed to load) straight to the
 * RAdListener given at construction.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    internal class AdRewardedListener : AndroidJavaProxy
    {
        private RAdListener listener;

        internal AdRewardedListener(RAdListener listener) : base(SDKManager.config.RewardedListenerClassName())
        {
            this.listener = listener;
        }

        private void onRewarded()
        {
            listener.onRewarded();
        }


        private void onRewardedVideoAdLoaded()
        {
            listener.onRewardedVideoAdLoaded();
        }


        private void onVideoCloseWithOutRewarded()
        {
            listener.onVideoCloseWithOutRewarded();

        }

        private void onRewardedVideoAdFailedToLoad(string param)
        {
            listener.onRewardedVideoAdFailedToLoad(param);
        }
    }
}
