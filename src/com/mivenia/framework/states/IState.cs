/*
 * Base state contract: a settable name, get-only initialized and enabled flags, a change reason
 * object, and a StateChanged event.
 */
using System;

namespace com.mivenia.framework.states {
	public interface IState {
	#region Events (1)

		event EventHandler StateChanged;

	#endregion Events

	#region Public Properties (4)

		string Name {
			get;
			set;
		}

		bool IsInitialized {
			get;
		}

		Object ChangeReason {
			get;
		}

		bool IsEnabled {
			get;
		}

	#endregion Public Properties
	}
}
