using System.Windows.Forms;

namespace com.mivenia.framework.gui.dialog {
	public delegate void DirtyChangedEvent(bool bDirty);

	public interface IDirty {
	#region Properties (1)

		/// <summary>
		/// Die Dirty-Daten dieses Dialoges, also die Eingaben, die noch nicht in die Datenhaltung zurueckgeschrieben worden sind.
		/// </summary>
		bool IsDirty { get; }

	#endregion Properties

	#region Events (1)

		/// <summary>
		/// Passiert, falls die Dirty-Flag des Dialoges geändert wird. Dient als Hookmethode zur Informierung der Informationsanzeigen (Anzahl Warnungen etc.)
		/// </summary>
		event DirtyChangedEvent DirtyChanged;

	#endregion Events
	}
}
