/*
 * Interstitial client that only logs each call. It keeps the listener but never calls it, so with
 * this client AdLoaded never fires and InterstitialAdControl.isLoaded stays false, which leaves
 * AdManager with only the Unity Ads source.
 */
using UnityEngine;

namespace SDK.Common
{
    internal class DummyAdClient : IntertitialAdClient
    {
        IAdListener listener;

        public DummyAdClient(IAdListener listener)
        {
            this.listener = listener;
            UnityEngine.Debug.Log("Created DummyAdClient");
        }

        public void setAdListener() {
            UnityEngine.Debug.Log("Dummy set ads listener");
        }

        public void loadAds(string param) {
             UnityEngine.Debug.Log("Dummy load ad with activity, param = " + param);
        }

        /// <summary>
        /// The parameterless overloads log a fixed label where the param would go.
        /// </summary>
        public void loadAds() {
             UnityEngine.Debug.Log("Dummy load ad with activity, param = " + "Time_ads " );
        }

        public void loadAndShowAds(string param) {
             UnityEngine.Debug.Log("Dummy load & show ad with activity, param = " + param);
        }

        public void showAds() {
             UnityEngine.Debug.Log("Dummy show ad with activity, param = " + "Time_ads");
        }

        public void showAds(string param) {
             UnityEngine.Debug.Log("Dummy show ad with activity, param = " + param);
        }

        public void showTest(string str) {
             UnityEngine.Debug.Log("Dummy " + str);
        }

        /// <summary>
        /// Test devices are only logged here.
        /// </summary>
        public void addDeviceTest(string str) {
             UnityEngine.Debug.Log("Dummy add device test " + str);
        }
    }
}
