/*
 * Public SDK wrapper that gets a platform client from SDKClientFactory with itself as the
 * listener, and forwards setup, tracking, exit-ad and default-ad calls to it. When the native side
 * reports that setup has finished, the onFinish callback starts the client's receiver and then
 * raises the C# onFinish event with the int and string it received. RateGame is done in C# itself:
 * it reads the Android package name and opens the store page for it.
 */
using System;

using UnityEngine;

namespace SDK.Api
{
    public class SDKControl : SDK.Common.ISDKListener
    {
        SDK.Common.SDKClient client;

        /// <summary>
        /// Starts with an empty delegate, so the callback below can raise it when nobody has
        /// subscribed.
        /// </summary>
        public event EventHandler<SDKInitListenerEventArgs> onFinish = delegate { };

        public SDKControl()
        {
            client = SDKClientFactory.GetISDKClient(this);
        }

        public void startSDK()
        {
            client.startSDK();
        }

        /// <summary>
        /// The three ids go to the client unchanged.
        /// </summary>
        public void initSDK(string flurryId, string firebaseAppId, string firebaseKey)
        {
            client.initSDK(flurryId, firebaseAppId, firebaseKey);
        }
        /// <summary>
        /// Passes the five strings, in order, to the client's initializeAppX.
        /// </summary>
        public void initializeFirebaseTracking(string s1, string s2, string s3, string s4, string s5)
        {
            client.initializeAppX(s1, s2, s3, s4, s5);
        }
        public void LogEventFirebase(string s1,string s2 )
        {
         client.logEvent(s1,s2);
        }

        public void exitApp()
        {
            client.exitApp();
        }

        public void showTest(string str)
        {
            client.showTest(str);
        }

        public void showExitAds()
        {
            client.showExitAds();
        }

        public void loadExitAds()
        {
            client.loadExitAds();
        }

        public bool isExitAdsLoad()
        {
            return client.isExitAdLoaded();
        }

        public string getMoreApp()
        {
            return client.getMoreApp();
        }

        public string getRatingDialog()
        {
            return client.getRatingDialog();
        }

        /// <summary>
        /// Passes all nine values through in the same order; setDefaultAdsAllParam below is the
        /// same call without param.
        /// </summary>
        public void setDefaultAds(
                string param,
                string type,
                string idads,
                int first,
                int next,
                int freAds,
                int freBottomAds,
                int back,
                int color
        )
        {
            client.setDefaultAds(param, type, idads, first, next, freAds, freBottomAds, back, color);
        }

        public void setDefaultAdsAllParam(
                string type,
                string idads,
                int first,
                int next,
                int freAds,
                int freBottomAds,
                int back,
                int color
        )
        {
            client.setDefaultAdsAllParam(type, idads, first, next, freAds, freBottomAds, back, color);
        }

        private string GetPackageName()
        {
            // Needs a live Unity Android activity, so this works only on an Android device. The
            // native handles are released as soon as the name is read.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return currentActivity.Call<string>("getPackageName");
            }

        }
        /// <summary>
        /// Holds the package name from the last RateGame call, and stays empty until then.
        /// </summary>
        public string packagename = "";
        /// <summary>
        /// Uses the market URI scheme, which on Android opens the store app's page for this
        /// package.
        /// </summary>
        public void RateGame()
        {
            packagename = GetPackageName();
            
            Application.OpenURL("market://details?id=" + packagename);
        }

        void SDK.Common.ISDKListener.onFinish(int intfinish, string str)
        {
            SDKInitListenerEventArgs args = new SDKInitListenerEventArgs()
            {
                paramInt = intfinish,
                paramString = str
            };
            // The receiver is started before subscribers hear of the finish, so onFinish handlers
            // run after that start call.
            client.startReceiver();
            onFinish(this, args);
        }
    }
}
