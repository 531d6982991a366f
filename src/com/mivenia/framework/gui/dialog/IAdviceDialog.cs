using System.Collections.Generic;
using System.Windows.Forms;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	#region public delegates
	public delegate void CountInfosChangedEvent(DialogBase dialogSource, int nInfos);
	public delegate void CountErrorsChangedEvent(DialogBase dialogSource, int nErrors);
	public delegate void CountWarningsChangedEvent(DialogBase dialogSource, int nWarnings);
	public delegate void DialogEnablingChangedEvent(string DialogName, bool bEnabled);
	public delegate void DialogPositionChangedEvent();
	public delegate void MarkControlDelegate(Control c, Severity severity);
	#endregion public delegates
	public interface IAdviceDialog {
		int CountErrorControls { get; }
		int CountInfoControls { get; }
		int CountWarningControls { get; }
		/// <summary>
		/// Methode die den Fokus auf dem nächsten Fehlercontrol des Dialoges setzt
		/// </summary>
		bool FocusNextErrorControl();
		/// <summary>
		/// Methode die den Fokus auf dem nächsten Hinweiscontrol des Dialoges setzt
		/// </summary>
		bool FocusNextInfoControl();
		/// <summary>
		/// Methode, die den Fokus auf dem nächsten Warningcontrol des Dialoges setzt
		/// </summary>
		bool FocusNextWarningControl();
		List<Control> InfoControls { get; }
		List<Control> ErrorControls { get; }
		List<Control> WarningControls { get; }

		void MarkControl(Control c, Severity severity);

		/// <summary>
		/// Liefert den ParentDialog zurueck
		/// </summary>
		DialogBase ParentDialog { get; }
	}
}
