/*
 * Every call builds a fresh client and none is cached, so callers keep what they get; the ad
 * methods read Application.platform on each call, while GetISDKClient never looks at it.
 */
using UnityEngine;
using SDK.Android;
using SDK.Common;

namespace SDK.Api
{
    /// <summary>
    /// Picks the native clients on Android and the logging dummies everywhere else.
    /// </summary>
    internal static class SDKClientFactory
    {
        public static SDKClient GetISDKClient(ISDKListener listener)
        {
            // Nothing else implements SDKClient, so every platform gets the dummy.
            return new DummyClient(listener);
        }

        /// <summary>
        /// The same listener is handed to whichever client is chosen.
        /// </summary>
        public static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return new AndroidInterstitialAdClient(listener);
            }
            return new DummyAdClient(listener);
        }

        public static RewardedAdClient GetRewardedAdClient(RAdListener listener)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return new AndroidRewaredAdClient(listener);
            }
            return new DummyRewardedAdClient(listener);
        }

        /// <summary>
        /// Banner clients are built without a listener, unlike the interstitial and rewarded ones,
        /// so nothing here ties them to callbacks.
        /// </summary>
        public static BannerAdClient GetIAdBannerClient()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return new AndroidBannerAdClient();
            }
            return new DummyBannerAdClient();
        }
    }
}
