namespace com.mivenia.FastForward.Dialogs.Management
{
	/// <summary>
	/// Facts about the program.
	/// </summary>
	public static class AppInfo
	{
		/// <summary>
		/// Namespace prefix of the program's classes (the log-level tree of the settings dialog).
		/// </summary>
		public const string CLASS_PREFIX = "com.mivenia.FastForward";
	}
}
