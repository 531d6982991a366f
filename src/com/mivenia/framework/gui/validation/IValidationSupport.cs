/*
 * Contract for objects that accept validation rules from outside and return the list of them.
 */
using System.Collections.Generic;

namespace com.mivenia.framework.gui.validation {
	public interface IExternalValidationAcceptor {
		IList<ValidationRule> GetExternalValidationRules();
		void SetExternalValidationRule( ValidationRule rule );
	}
}
