/*
 * Declares a size-change delegate that takes an isMinimized flag, and an info panel dialog that
 * can take focus, move focus to the next error, warning or info control (each reporting success as
 * a bool) and minimize or restore its panel.
 */
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	public delegate void InfoPanelSizeChangeEvent(bool isMinimized);

	public interface IInfoPanelDialog {
		event InfoPanelSizeChangeEvent InfoPanelSizeChange;

		// Focus setzen
		void Focus();

		bool FocusNextErrorControl();

		bool FocusNextWarningControl();

		bool FocusNextInfoControl();

		void MinimizeInfoPanel(bool bMinimize);
	}
}
