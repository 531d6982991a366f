using com.mivenia.framework.gui.service;

namespace com.mivenia.FastForward.Dialogs.Management
{
	/// <summary>
	/// FastForward's dialog manager: the same process-wide singleton as <see cref="DialogManagerBase.Instanz"/>,
	/// with the names of the pages the main window switches to.
	/// </summary>
	public class DialogManager : DialogManagerBase
	{
		/// <summary>
		/// The pages of the main window; their names are passed to IDialogWechselService.Dialogwechsel.
		/// </summary>
		public enum Dialoge
		{
			Outlook,
			Einstellungen,
			Stapelverarbeitung,
			Diagnose,
			SendLog,
			Registrieren
		}

		protected DialogManager()
		{
		}
	}
}
