/*
 * Progress bar service: Percent takes an int, Visible shows or hides the bar, and Cancelled is
 * raised with the ProgressCancelled (sender, EventArgs) signature.
 */
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IProgressbarService : IApplicationService {
		#region Public Methods (1)

		void Percent(int percent);

		#endregion Public Methods

		#region Events (1)

		event ProgressCancelled Cancelled;

		#endregion Events

		#region Public Properties (1)

		bool Visible {
			get;
			set;
		}

		#endregion Public Properties
	}
}
