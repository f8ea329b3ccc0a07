/*
 * Public banner entry point that gets a platform client from SDKClientFactory once and forwards
 * show and hide calls to it.
 */
using UnityEngine;

namespace SDK.Api
{
    public class BannerAdControl
    {
        SDK.Common.BannerAdClient client;
        public BannerAdControl()
        {
            client = SDKClientFactory.GetIAdBannerClient();
        }

        public void showBanner(int position)
        {
            client.showBanner(position);
        }

        public void hideBanner()
        {
            client.hideBanner();
        }
    }
}
