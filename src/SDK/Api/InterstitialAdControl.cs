/*
 * Public interstitial wrapper that gets a platform client from SDKClientFactory, passing itself as
 * the listener, and forwards load and show calls to it. Native callbacks arrive through the
 * explicit IAdListener methods, which wrap their strings in an AdListenerEventAgr and raise
 * AdLoaded, AdError or AdDismissed.
 */
using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
    public class InterstitialAdControl : IAdListener
    {

        IntertitialAdClient client;
        /// <summary>
        /// Set true by onLoaded; AdManager reads it to choose between the ad sources.
        /// </summary>
        public bool isLoaded=false;
       
        /// <summary>
        /// Each event starts with an empty delegate, so the callbacks can raise it without a null
        /// check when nobody has subscribed.
        /// </summary>
        public event EventHandler<AdListenerEventAgr> AdLoaded = delegate { };
        public event EventHandler<AdListenerEventAgr> AdError = delegate { };
        public event EventHandler<AdListenerEventAgr> AdDismissed = delegate { };
       
        public InterstitialAdControl()
        {
            client = SDKClientFactory.GetIAdClient(this);
        }

        public void setAdListener()
        {
            client.setAdListener();
        }

        public void loadAds(string param)
        {
            client.loadAds(param);
        }

        public void loadTimeAds()
        {
            client.loadAds();
        }

        public void showTimeAds()
        {
            client.showAds();
        }
        public void LoadAndShowTimeAds()
        {
            client.showAds();
        }

        public void loadAndShowAds(string param)
        {
            client.loadAndShowAds(param);
        }

        public void showAds(string param)
        {
            client.showAds(param);
        }

        public void showTest(string str)
        {
            client.showTest(str);
        }

        public void addDeviceTest(string str)
        {
            client.addDeviceTest(str);
        }
        /// <summary>
        /// adsType is left empty in every event args object built in this class.
        /// </summary>
        void IAdListener.onLoaded(string param1)
        {
           
            AdListenerEventAgr args = new AdListenerEventAgr()
            {
                adsType = "",
                param = param1,
                error = ""
            };
            isLoaded = true;
            AdLoaded(this, args);
        }

        void IAdListener.onError(string param1, string error1)
        {

            AdListenerEventAgr args = new AdListenerEventAgr()
            {
                adsType = "",
                param = param1,
                error = error1
            };
            AdError(this, args);
        }

        void IAdListener.onDismissed(string param1)
        {
            AdListenerEventAgr args = new AdListenerEventAgr()
            {
                adsType = "",
                param = param1,
                error = ""
            };
            AdDismissed(this, args);
        }

       
    }
}
