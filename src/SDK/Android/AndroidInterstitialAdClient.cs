/*
 * Implements the interstitial client on Android by turning each call into a static call on the
 * configured native ads class, together with the current Unity activity. Native events come back
 * through an AdListener proxy that wraps the listener given here and is registered only when
 * setAdListener runs. AdManager calls setAdListener right after building the control.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    internal class AndroidInterstitialAdClient : SDK.Common.IntertitialAdClient
    {
        AndroidJavaObject activity;
        AndroidJavaClass ads;
        AndroidJavaClass adSetting;

        private IAdListener listener;

        public AndroidInterstitialAdClient(IAdListener listener)
        {
            this.listener = listener;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            ads = new AndroidJavaClass(SDKManager.config.GetAdsClassName());
            adSetting = new AndroidJavaClass(SDKManager.config.GetAdSettingClassName());
        }

        public void setAdListener()
        {
            // Each call hands the native side a new proxy around the same listener.
            ads.CallStatic("setAdListener", new AdListener(listener));
        }

        /// <summary>
        /// The overload with param passes it ahead of the activity, and the parameterless one sends
        /// only the activity.
        /// </summary>
        public void loadAds(string param)
        {
            ads.CallStatic("loadAds", param, activity);
        }
        public void loadAds()
        {
            ads.CallStatic("loadAds" , activity);
        }

        public void loadAndShowAds(string param)
        {
            ads.CallStatic("loadAndShowAds", param, activity);
        }

        public void showAds(string param)
        {
            ads.CallStatic("showAds", param, activity);
        }

        public void showAds()
        {
            ads.CallStatic("showAds", activity);
        }

        public void showTest(string str)
        {

        }

        /// <summary>
        /// Test devices go to the separate settings class, not to the ads class.
        /// </summary>
        public void addDeviceTest(string str)
        {
            adSetting.CallStatic("addTestDevice", str);
        }
    }
}
