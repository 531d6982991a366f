/*
 * Declares parameterless delegates that return a property value or a ValidationMethodResult, and a
 * contract that validates everything or one named property, returning result lists.
 */
using System.Collections.Generic;

namespace com.mivenia.framework.gui.validation {
	public delegate object GetPropertyValueDelegate();
	public delegate ValidationMethodResult ValidationMethodDelegate();

	public interface IValidatable {
		IList<ValidationResult> Validate();
		IList<ValidationResult> Validate(string propertyName, string memberPropertyName);
	}
}
