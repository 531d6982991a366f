namespace com.mivenia.framework.common.web
{
	using com.mivenia.framework.common.logging;

	/// <summary>
	/// Decides whether a licence key unlocks the program. The key scheme is the maker's and is not
	/// known here, so no key is accepted: the program stays the demo version with all its limits.
	/// </summary>
	public class LicenseChecker
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(LicenseChecker));

		private readonly bool _isValidKey;

		public LicenseChecker(string key)
		{
			_isValidKey = CheckKey(key);
		}

		public bool isValidKey
		{
			get { return _isValidKey; }
		}

		/// <summary>A key that is not valid has no running time that could have elapsed.</summary>
		public bool isElapsed
		{
			get { return false; }
		}

		public static bool CheckLicense(string vorname, string name, string email, int majorVersion, string key)
		{
			using (LogManager.GetTracer(_logger))
			{
				bool valid = CheckKey(key);
				_logger.Info("Lizenzpruefung fuer " + vorname + " " + name + " (" + email + "), Version " + majorVersion + ": " + (valid ? "gueltig" : "ungueltig"));
				return valid;
			}
		}

		private static bool CheckKey(string key)
		{
			return false;
		}
	}
}
