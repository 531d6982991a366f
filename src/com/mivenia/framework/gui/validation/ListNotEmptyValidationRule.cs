/*
 * Builds a rule flagged as mandatory, under a fixed rule name, that passes the getter's current
 * value to ValidationMethods.ListNotEmptyValidation.
 */
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class ListNotEmptyValidationRule : ValidationRule
    {
        public const string LIST_NOT_EMPTY_RULE_NAME = "ListNotEmptyValidationRule";

        public ListNotEmptyValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, Severity severity)
            : base(LIST_NOT_EMPTY_RULE_NAME, property, messageTemplate, severity)
        {
            ValidationMethodDelegate validationMethod = delegate
            {
                return ValidationMethods.ListNotEmptyValidation(getter());
            };

            // Set after the base call, because the base constructor used here takes no mandatory
            // argument.
            Mandatory = true;
            ValidationMethod = validationMethod;
        }
    }
}
