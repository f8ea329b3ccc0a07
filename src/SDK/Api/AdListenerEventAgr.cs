/*
 * Carries an ad event's type, parameter and error text to C# event handlers.
 */
using System;
using UnityEngine;

namespace SDK.Api
{
    public class AdListenerEventAgr : System.EventArgs
    {
        public AdListenerEventAgr() {  }
        public string adsType { get ; set ; }
        public string param { get ; set ; }
        public string error { get ; set ; }
    }
}
