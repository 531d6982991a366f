using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.databinding.interfaces {
	public interface IMiveniaErrorProvider {
		MarkControlDelegate MarkControlDelegate { get; set; }

		/// <summary>
		/// Entfernt alle Error-Einträge für die angegebene Control vom ErrorProvider.
		/// </summary>
		/// <param name="control">Steuerelement, für das die Einträge entfernt werden sollen.</param>
		void ClearErrors(Control control);
		/// <summary>
		/// Setzt die Fehlermeldung für das angegeben Control im MiveniaErrorProvider.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="newAnnotation"></param>
		void SetErrors(Control control, Annotation newAnnotation);

		/// <summary>
		/// Lesen einer Label entsprechenden Control-Beschreibung. Falls das Label nicht im Dialog gefunden wird, wird control.name.ResourceErrorText geliefert.
		/// </summary>
		/// <param name="control">Controlbeschreibung aus dem angegebenen Label.</param>
		/// <returns></returns>
		string GetControlLabel(Control control);

		/// <summary>
		/// Methode, die ein Label-Control (Punkt-Benennung sind hier Schall und Rauch) dem dazugehoerigen
		/// Control zuordnet.
		/// </summary>
		/// <param name="l">Label-Control</param>
		/// <returns>Dazugehoeriges Controlelement</returns>
		Control GetControl2Label(Label l);
	}
}
