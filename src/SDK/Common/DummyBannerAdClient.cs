/*
 * Banner client whose show and hide only write a log line; show includes the requested position.
 */
using UnityEngine;

namespace SDK.Common
{
    internal class DummyBannerAdClient : BannerAdClient
    {
        public DummyBannerAdClient()
        {
            UnityEngine.Debug.Log("Created DummyBannerAdClient");
        }


        public void showBanner(int position)
        {
            UnityEngine.Debug.Log("Show Banner Ads with activity, position = " + position);
        }

        public void hideBanner()
        {
            UnityEngine.Debug.Log("Dummy Hide Banner" );
        }
    }
}
