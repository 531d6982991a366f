/*
 * Builds a rule that, on each validation, reads two property values through the supplied getters,
 * converts both to double and passes them with the equality flag to
 * ValidationMethods.ValueCompareValidation. The constructor only wires up the delegate, so no
 * value is read until the rule runs.
 */
using System;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class LesserThanValidationRule : ValidationRule
    {
        public const string LESSER_THAN_VALIDATION_RULE_NAME = "LesserThanValidationRule";

        public LesserThanValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, GetPropertyValueDelegate greaterGetter, bool allowEquality, Severity severity)
            : base(LESSER_THAN_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            ValidationMethodDelegate validationMethod = delegate
            {
                Double arg = Convert.ToDouble(getter());
                Double argGreater = Convert.ToDouble(greaterGetter());
                return ValidationMethods.ValueCompareValidation(arg, argGreater, allowEquality);
            };

            ValidationMethod = validationMethod;
        }
    }
}
