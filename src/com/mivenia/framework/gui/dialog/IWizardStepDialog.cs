namespace com.mivenia.framework.gui.dialog {
	/// <summary>
	/// WizardDialog ist das Interface fuer einen WizardStepDialog. Ziel ist es, analog zum ApplicationStatusFacility einen
	/// WizardView zu erstellen, in dem man anhand der gespeicherten Informationen weiß, welches Dokument als letztes gelesen
	/// wurde, es einen nachsten Schritt im Wizard gibt bzw. der letzte Wizard-Dialog nun fertiggestellt wurde.
	/// </summary>
	public interface IWizardStepDialog {
		/// <summary>
		/// Geht zum naechsten Form im Wizard, falls man sich nicht am Ende des Wizards befindet.
		/// </summary>
		/// <returns>True, falls man sich im Wizard weiterbewegen kann.</returns>
		bool NextDialog();

		/// <summary>
		/// Geht zum vorhergehenden Form im Wizard, falls man sich nicht am Anfang des Wizards befindet.
		/// </summary>
		/// <returns>True, falls man sich im Wizard weiterbewegen kann.</returns>
		bool PrevDialog();

		/// <summary>
		/// Beendet den Wizard, falls man sich am letzten Dialog des Wizards befindet.
		/// </summary>
		/// <returns>True, falls man den Wizard beenden konnte.</returns>
		bool FinishWizard();
	}
}
