/*
 * Holds a shared SDK control and a flag for whether setup has run.
 */
using SDK.Api;
using UnityEngine;

public class ConstantSdk
{
    public static SDKControl sdkControl = null;
    public static bool isInit = false;
}
