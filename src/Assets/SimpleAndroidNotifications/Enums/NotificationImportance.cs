/*
 * Importance levels: Unspecified is -1000, None is 0, and Min through Max count 1 to 5.
 */
namespace Assets.SimpleAndroidNotifications.Enums {
    /// Represent Android Notifications importance.
    public enum NotificationImportance {
        Unspecified = -1000,
        None = 0,
        Min,
        Low,
        Default,
        High,
        Max
    }
}
