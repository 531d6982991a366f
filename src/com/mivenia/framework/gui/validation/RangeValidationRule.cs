/*
 * Builds a rule under a fixed rule name that checks the getter's value against begin and end
 * bounds through ValidationMethods.RangeValidation, passing allowBoundaries through unchanged.
 */
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class RangeValidationRule : ValidationRule
    {
        public const string RANGE_VALIDATION_RULE_NAME = "RangeValidationRule";

        public RangeValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, object rangeBegin, object rangeEnd, bool allowBoundaries, Severity severity)
            : base(RANGE_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            // The delegate captures the bounds and the boundary flag, and it calls the getter at
            // each validation, so the value it checks is always the property's current one.
            ValidationMethodDelegate validationMethod = delegate
            {
                return ValidationMethods.RangeValidation(getter(), rangeBegin, rangeEnd, allowBoundaries);
            };
            
            ValidationMethod = validationMethod;
        }
    }
}
