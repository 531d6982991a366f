/*
 * Flags enum whose values combine by bitwise OR, for example IsDirty | HasWarnings = 1 + 8 = 9;
 * Normal is 0, meaning no flag is set.
 */
using System;

namespace com.mivenia.framework.gui.databinding {
	[Flags]
	public enum BindingState {
		Normal = 0,
		IsDirty = 1,
		HasMandatoryErrors = 2,
		HasOtherErrors = 4,
		HasWarnings = 8,
		HasInfos = 16
	}
}
