using com.mivenia.framework.gui.ressource;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	public interface IWizardDialog {
		/// <summary>
		/// Methode, die den angegebenen Step freistellt.
		/// </summary>
		/// <param name="resIdWizard">Wizard-Step</param>
		/// <param name="bEnable">True, falls Step verfuegbar sein soll. False, falls der Knoten angezeigt werden soll, aber noch nicht erreicht werden kann.</param>
		void EnableWizardStep(string resIdWizard, bool bEnable);

		/// <summary>
		/// Navigiert zum ersten Wizard-Dialog, der aktiv (= enabled) ist.
		/// </summary>
		void NavigateToFirstWizardStep();

		/// <summary>
		/// Navigiert zum angegebenen Wizard-Dialog, falls der Dialog bekannt ist und der Wizard-step aktiv (=enabled) und die Vorbedingungen
		/// erfuellt sind. Das Dokument muss also gelesen werden.
		/// </summary>
		/// <param name="resIdWizard">Wizard-Step, zu dem navigiert werden soll.</param>
		void NavigateToWizardStep(string resIdWizard);

		/// <summary>
		/// Stores the last opened wizarddialog in the wizardstepservice.
		/// </summary>
		/// <returns>False, if last dialog could not be defined, otherwise True</returns>
		bool SaveState();
	}
}
