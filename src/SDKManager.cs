using SDK.Api;
using UnityEngine;

/// <summary>
/// Starts the SDK and the ads in the first scene.
/// </summary>
public class SDKManager : MonoBehaviour
{
    // Made at load time, so AdManager can read it whichever Awake runs first.
    public static SDKConfig config = new SDKConfig();

    void Awake()
    {
        ConstantSdk.sdkControl = new SDKControl();
        ConstantSdk.sdkControl.onFinish += (sender, e) =>
        {
            ConstantSdk.isInit = true;
        };
        ConstantSdk.sdkControl.startSDK();
        AdManager.GetInstance().LoadAdmob();
    }
}
