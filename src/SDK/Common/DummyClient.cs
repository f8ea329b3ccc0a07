/*
 * SDK client that logs each call and returns fixed results: false from isExitAdLoaded and empty
 * strings from getMoreApp and getRatingDialog. It keeps the listener but never calls it, so
 * SDKControl's onFinish is never raised with this client.
 */
using UnityEngine;

namespace SDK.Common
{
    internal class DummyClient : SDKClient
    {
        ISDKListener listener;

        public DummyClient(ISDKListener listener)
        {
            this.listener = listener;
            UnityEngine.Debug.Log("Created DummyClient");
        }

        public void startSDK()
        {
            UnityEngine.Debug.Log("Dummy start SDK");
        }

        /// <summary>
        /// Only the first two ids appear in the log; the third is not logged.
        /// </summary>
        public void initSDK(string flurryId, string firebaseAppId, string firebaseKey)
        {
             UnityEngine.Debug.Log("Dummy init SDK with flurryId= " + flurryId + " firebaseAppId=" + firebaseAppId);
        }
        /// <summary>
        /// None of the five strings is logged.
        /// </summary>
        public void initializeAppX(string s1, string s2, string s3, string s4, string s5)
        {
             UnityEngine.Debug.Log("Dummy call tracking Firebase");
        }
        public void logEvent(string s1 , string s2)
        {
             UnityEngine.Debug.Log("Dummy call Log Event Firebase : " + s1 + "  " + s2);
        }

        public void exitApp()
        {
            UnityEngine.Debug.Log("Dummy exit App");
        }

        public void showTest(string str)
        {
             UnityEngine.Debug.Log("Dummy show Test :  " + str);
        }

        public void showExitAds()
        {
             UnityEngine.Debug.Log("Dummy Show exit ads");
        }

        public void loadExitAds()
        {
             UnityEngine.Debug.Log("Dummy Load exit ads");
        }

        /// <summary>
        /// Returning false means SDKControl.isExitAdsLoad always reports that no exit ad is loaded.
        /// </summary>
        public bool isExitAdLoaded()
        {
             UnityEngine.Debug.Log("Dummy Load exit ads false !");
             return false;
        }

        /// <summary>
        /// Callers get an empty string here, so code that reads this data must handle the empty
        /// case.
        /// </summary>
        public string getMoreApp()
        {
            UnityEngine.Debug.Log("Dummy Load data more app !");
            return "";
        }

        public string getRatingDialog()
        {
             UnityEngine.Debug.Log("Get Data to popup Rate !");
             return "";
        }

        /// <summary>
        /// Of the nine values, only param, type and idads are logged.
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
            UnityEngine.Debug.Log("Dummy Set Ads Default With Param: " + param + " type: " + type + " ids: " +idads );
        }

        /// <summary>
        /// Logs type and idads only.
        /// </summary>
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
            UnityEngine.Debug.Log("Dummy Set Ads Default With All Param- Type= " + type + " ids: " + idads);
        }

        /// <summary>
        /// Only SDKControl's onFinish callback calls this, and this client never triggers that
        /// callback.
        /// </summary>
        public void startReceiver() {
            UnityEngine.Debug.Log("Start receiver!");
        }
    }
}
