using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Interstitial callbacks that the Android proxy forwards by method name.
    /// </summary>
    public interface IAdListener  {
        void onLoaded(string param);
        void onError(string param, string error);
        void onDismissed(string param);
    }
}
