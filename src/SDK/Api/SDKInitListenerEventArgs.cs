/*
 * Carries the int and string the native SDK passes when it finishes setup.
 */
using System;
using UnityEngine;

namespace SDK.Api
{
    public class SDKInitListenerEventArgs : System.EventArgs
    {
        public SDKInitListenerEventArgs() {}
        public int paramInt {get ; set ;}
        public string paramString {get ; set ;}
    }
}
