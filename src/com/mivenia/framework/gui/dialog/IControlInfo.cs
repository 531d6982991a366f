/*
 * Per-control texts: a get-only help path, plus error, warning and info texts that callers can
 * both read and set.
 */
using System.Windows.Forms;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	public interface IControlInfo {
		/// <summary>
		/// Pathname zur gewünschten Hilfeanzeige
		/// </summary>
		string HelpText { get; }

		string ErrorText {
			get;
			set;
		}

		string WarningText {
			get;
			set;
		}

		string InfoText {
			get;
			set;
		}
	}
}
