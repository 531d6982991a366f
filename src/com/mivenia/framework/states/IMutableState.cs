/*
 * Writable state: enable or disable, optionally with a reason object, or reset.
 */
using System;

namespace com.mivenia.framework.states {
	public interface IMutableState : IState {
		void SetEnabled(bool enabled);
		void SetEnabled(bool enabled, Object reason);
		void Reset();
	}
}
