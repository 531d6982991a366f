/*
 * Rule whose delegate passes the property's current value and the maximum length to
 * ValidationMethods.StringLengthValidation each time it validates. The closure captures the limit
 * when the rule is constructed, so later changes elsewhere do not affect it.
 */
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class StringLengthValidationRule : ValidationRule
    {
        public const string STRING_LENGTH_VALIDATION_RULE_NAME = "StringLengthValidationRule";

        public StringLengthValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, int maxStringLength, Severity severity)
            : base(STRING_LENGTH_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            ValidationMethodDelegate validationMethod = delegate
            {
                return ValidationMethods.StringLengthValidation(getter(), maxStringLength);
            };

            ValidationMethod = validationMethod;
        }
    }
}
