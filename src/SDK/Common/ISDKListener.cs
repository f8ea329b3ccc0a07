using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Callback the SDK client uses to report that init finished.
    /// </summary>
    public interface ISDKListener
    {
         void onFinish(int intfinish, string str);
    }
}
