/*
 * Builds a validation rule under a fixed rule name that hands the value read through the supplied
 * getter to ValidationMethods.ListItemsUniqueValidation.
 */
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class ListItemsUniqueValidationRule : ValidationRule
    {
        public const string LIST_ITEMS_UNIQUE_RULE_NAME = "ListItemsUniqueValidationRule";

        public ListItemsUniqueValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, Severity severity)
            : base(LIST_ITEMS_UNIQUE_RULE_NAME, property, messageTemplate, severity)
        {
            // The delegate calls the getter itself, so each validation checks the property's
            // current value rather than the value present at construction.
            ValidationMethodDelegate validationMethod = delegate
            {
                return ValidationMethods.ListItemsUniqueValidation(getter());
            };

            ValidationMethod = validationMethod;
        }
    }
}
