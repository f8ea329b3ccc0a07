/*
 * Shows and hides banners on Android by calling static methods on the configured native ads class,
 * passing the current Unity activity each time.
 */
using UnityEngine;
using UnityEngine.UI;
using SDK.Common;
namespace SDK.Android
{
    internal class AndroidBannerAdClient : BannerAdClient
    {

        AndroidJavaObject activity;
        AndroidJavaClass ads;


        public AndroidBannerAdClient()
        {
            // The activity is read once when the client is built and reused for every later call.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            ads = new AndroidJavaClass(SDKManager.config.GetAdsClassName());
        }

        void SDK.Common.BannerAdClient.showBanner(int position)
        {

            ads.CallStatic("showBanner", activity, position);
        }

        void BannerAdClient.hideBanner()
        {

            ads.CallStatic("hideBanner", activity);
        }

    }

}
