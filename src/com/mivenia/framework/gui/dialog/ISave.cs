using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	/// <summary>
	/// ISave ist die Exportdialog fuer den Dialogen, die sich gespeichert werden können.
	/// </summary>
	public interface ISave {
		/// <summary>
		/// Speichern der Dialoginhalte in die Datenhaltung per OK-Button.
		/// </summary>
		/// <returns>true bei ordnungsgemäßer Speicherung der Daten oder false falls Fehler beim Speichern aufgetreten sind.</returns>
		bool SaveDialog();

		/// <summary>
		/// Prüfungsmethode des gesamten Dialoges per RollupValidation.
		/// </summary>
		Severity ValidateDialog();
	}
}
