using UnityEngine;
using UnityEngine.UI;

namespace SDK.Common
{
    /// <summary>
    /// Banner operations a platform client must provide.
    /// </summary>
    public interface BannerAdClient
    {
        void showBanner(int position);
        void hideBanner();
    }
}
