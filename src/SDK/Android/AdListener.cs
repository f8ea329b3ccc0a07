/*
 * Acts as a Java proxy for the listener interface named by the config, so the native ads object
 * can call into C#, and forwards each load, error and dismiss call unchanged to the listener given
 * at construction.
 */
using UnityEngine;

namespace SDK.Android
{
    internal class AdListener : AndroidJavaProxy
    {
        private Common.IAdListener listener;

        internal AdListener(Common.IAdListener listener) : base(SDKManager.config.GetAdsListenerClassName())
        {
            this.listener = listener;
        }

        private void onLoaded(string param)
        {
            listener.onLoaded(param);
            
        }

        private void onError(string param, string error)
        {
            listener.onError(param, error);
        }

        private void onDismissed(string param)
        {
            listener.onDismissed(param );
        }
    }
}
