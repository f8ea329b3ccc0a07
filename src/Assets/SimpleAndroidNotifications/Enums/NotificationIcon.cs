namespace Assets.SimpleAndroidNotifications.Enums {
	/// Represents android notification icons, that are applied to status bar when notification fires.
	public enum NotificationIcon {
		/// <summary>
		/// Bell is 0 and the default, and the rest follow in order.
		/// </summary>
		Bell,
		Biohazard,
		Clock,
		Cloud,
		Coin,
		Crown,
		Diamond,
		Dollar,
		Event,
		Gear,
		Heart,
		Message,
		Power,
		Return,
		Save,
		Search,
		Skull,
		Star,
		Sync,
		Wrench
	}
}
