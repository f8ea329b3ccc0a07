/*
 * Public rewarded video wrapper built like InterstitialAdControl: it gets a platform client from
 * SDKClientFactory with itself as the listener, forwards load and show calls, and turns the four
 * RAdListener callbacks into C# events. Only the failed-to-load event carries args; the others
 * send EventArgs.Empty.
 */
using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
    public class RewaredAdControl : RAdListener
    {

        RewardedAdClient client;
        /// <summary>
        /// Becomes true on the loaded callback; AdManager.IsReady checks it.
        /// </summary>
        public bool isLoaded=false;
        /// <summary>
        /// Empty delegates let the callbacks below raise these events when nobody has subscribed.
        /// </summary>
        public event EventHandler<AdListenerEventAgr> AdRewardedVideoAdFailedToLoad = delegate { };
        public event EventHandler<System.EventArgs> AdRewardedFinish = delegate { };
        public event EventHandler<System.EventArgs> AdRewardedVideoAdLoaded = delegate { };
        public event EventHandler<System.EventArgs> AdRewardedVideoCloseWithoutRewarded = delegate { };
        public RewaredAdControl()
        {
            client = SDKClientFactory.GetRewardedAdClient(this);
        }

        public string getRewardedAdsInfo()
        {
            return client.getRewardedAdsInfo();
        }

        public void setRewardedVideoListener()
        {
            client.setRewardedVideoListener();
        }

        public void loadRewarded(string unitID)
        {
            client.loadRewarded(unitID);
        }

        public void loadAndShowRewarded(string unitID)
        {
            client.loadAndShowRewarded(unitID);
        }

        public void showRewarded()
        {
            client.showRewarded();
        }

        void RAdListener.onRewardedVideoAdFailedToLoad(string param1)
        {

            // The failure text goes into param, and error stays empty.
            AdListenerEventAgr args = new AdListenerEventAgr()
            {
                adsType = "",
                param = param1,
                error = ""
            };
            AdRewardedVideoAdFailedToLoad(this, args);

        }

        /// <summary>
        /// The native rewarded callback raises AdRewardedFinish, which is where AdManager grants
        /// the reward.
        /// </summary>
        void RAdListener.onRewarded()
        {
            AdRewardedFinish(this, EventArgs.Empty);

        }

        void RAdListener.onRewardedVideoAdLoaded()
        {
            isLoaded = true;
            AdRewardedVideoAdLoaded(this, EventArgs.Empty);

        }

        void RAdListener.onVideoCloseWithOutRewarded()
        {
            AdRewardedVideoCloseWithoutRewarded(this, EventArgs.Empty);
        }
    }
}
