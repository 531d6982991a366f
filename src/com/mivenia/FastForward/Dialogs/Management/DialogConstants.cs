namespace com.mivenia.FastForward.Dialogs.Management
{
	/// <summary>
	/// Names of dialogs passed to DialogManagerBase.EnableDialog (each value is its member name).
	/// </summary>
	public class DialogConstants
	{
		public class DialogNames
		{
			public const string dlgEinstellungenBenachrichtigung = "dlgEinstellungenBenachrichtigung";
			public const string dlgEinstellungenExport = "dlgEinstellungenExport";
			public const string dlgVorgaenge = "dlgVorgaenge";
			public const string dlgFilterTermin = "dlgFilterTermin";
			public const string dlgFilterAufgabe = "dlgFilterAufgabe";
			public const string dlgFilterEmail = "dlgFilterEmail";
			public const string dlgWeitereEinstellungen = "dlgWeitereEinstellungen";
		}
	}
}
