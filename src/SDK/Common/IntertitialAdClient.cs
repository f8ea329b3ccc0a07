using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Interstitial operations a platform client must provide; the overloads without parameters are
    /// separate calls.
    /// </summary>
    public interface IntertitialAdClient
    {
        void setAdListener();
        void loadAds(string param);
        void loadAds();
        void loadAndShowAds(string param);
        void showAds();
        void showAds(string param);
        void showTest(string str);
        void addDeviceTest(string str);
    }
}
