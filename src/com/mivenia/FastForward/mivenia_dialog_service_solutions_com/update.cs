namespace com.mivenia.FastForward.mivenia_dialog_service_solutions_com
{
	/// <summary>
	/// Default settings of the update web service ("Voreinstellung" in the settings dialog).
	/// The service runs on this machine, as in the shipped settings.
	/// </summary>
	public static class update
	{
		public static string standard_url = "http://localhost/FastForward/FileService.asmx";

		/// <summary>Timeout in milliseconds.</summary>
		public static int Timeout = 10000;
	}
}
