namespace Assets.SimpleAndroidNotifications.Enums
{
    /// <summary>
    /// Represents mode of how notification will be shown to the user.
    /// </summary>
    public enum NotificationExecuteMode
    {
        /// <summary>
        /// Inexact is 0, so a field of this type defaults to it.
        /// </summary>
        Inexact,
        Exact,
        ExactAndAllowWhileIdle,
    }
}
