/*
 * Application-wide status contract. Dialogs report a count of notices for a given Severity, and
 * the service exposes the highest severity per dialog. For errors, infos and warnings it has a
 * count, a tooltip text, a change event and a method to move to the next dialog of that kind.
 */
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.service {
	/// <summary>
	/// IApplicationStatusFacilityService ist die Interface-Beschreibung für die Fehleranzeige in der Applikation.
	/// </summary>
	public interface IApplicationStatusFacilityService {
	#region Public Methods (9)

		/// <summary>
		/// Takes the reporting dialog, the Severity concerned and how many notices of it there are.
		/// </summary>
		void NoticeAdviceStatus(DialogBase dlg, Severity severity, int count);
		Severity GetMaximalSeverity(DialogBase dlg);

		#region Fehleranzeige

		/// <summary>
		/// Each Next*Dialog method takes the current DialogBase and returns a DialogBase, so
		/// callers can move from one dialog to another within that category.
		/// </summary>
		DialogBase NextErrorDialog(DialogBase dlg);

		#endregion Fehleranzeige

		#region Hinweisanzeige

		DialogBase NextInfoDialog(DialogBase dlg);

		#endregion Hinweisanzeige

		#region Warnungsanzeige

		DialogBase NextWarningDialog(DialogBase dlg);

		#endregion Warnungsanzeige

	#endregion Public Methods

	#region Events (1)

		/// <summary>
		/// Each category has its own delegate type rather than sharing one.
		/// </summary>
		event CountErrorsChangedEvent CountErrorsChanged;
		event CountInfosChangedEvent CountInfosChanged;
		event CountWarningsChangedEvent CountWarningsChanged;

	#endregion Events

	#region Public Properties (6)

		#region Fehleranzeige

		/// <summary>
		/// Each category's tooltip and count are get-only; callers cannot set them through this
		/// contract.
		/// </summary>
		string ErrorToolTip {
			get;
		}

		int CountErrors {
			get;
		}

		#endregion Fehleranzeige

		#region Hinweisanzeige

		string InfoToolTip {
			get;
		}

		int CountInfos {
			get;
		}

		#endregion Hinweisanzeige

		#region Warnungsanzeige

		string WarningToolTip {
			get;
		}

		int CountWarnings {
			get;
		}

		#endregion Warnungsanzeige

	#endregion Public Properties
	}
}
