using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// The program's settings as one DTO, with the licence state and the mail configuration.
	/// </summary>
	public interface IEinstellungenDTOService : IApplicationService {
		Einstellungen_Dto TO_Einstellungen { get; }

		/// <summary>True once the settings are loaded; the demo limits only apply then.</summary>
		bool IsLoaded { get; }

		/// <summary>True while no valid licence key is stored: the program runs as the demo version.</summary>
		bool IsDemo { get; }

		/// <summary>True while a valid, but time-limited licence is stored.</summary>
		bool IsTemporaryLicense { get; }

		/// <summary>True when mails can go out: through Outlook, or a mail server with a sender address.</summary>
		bool isMailServerConfigured { get; }

		/// <summary>Hands the mail settings to the Mailer.</summary>
		void ConfigureMailer();
	}
}
