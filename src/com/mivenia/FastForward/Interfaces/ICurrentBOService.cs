using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Tells a step which business object its wizard exports, and discards the wizard's result
	/// when one of its inputs changes.
	/// </summary>
	public interface ICurrentBOService : IApplicationService {
		FastForwardDialogNames.FastForwardDialog GetCurrentBusinessObject(DialogBase dialog);

		void ErgebnisVerwerfen(DialogBase dialog);
	}
}
