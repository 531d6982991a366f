/*
 * Attribute that produces a ListItemsUniqueValidationRule with Error severity. Its message is
 * three resource labels joined by spaces and closed with a period. CreateValidationRule binds the
 * attribute to one object and property before it builds the rule.
 */
using System.Reflection;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.validation
{
    public class ListItemsUniqueAttribute : ValidationAttribute
    {
        public ListItemsUniqueAttribute()
            : base(ListItemsUniqueValidationRule.LIST_ITEMS_UNIQUE_RULE_NAME, CreateErrorText(), Severity.Error)
        { }

        private static string CreateErrorText()
        {
            return _resMgr.GetLabel("!TEXTKEY_List") +
                   " " + _resMgr.GetLabel("!TEXTKEY_contains") +
                   " " + _resMgr.GetLabel("!TEXTKEY_elementsWhichHaveSameValuesInAttribute") +
                   ".";
        }

        public override ValidationRule CreateValidationRule(object instance, System.Reflection.PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;
            // Assigning MessageTemplate inside the argument list rebuilds the attribute's text
            // from the labels and passes that same string to the rule.
            ListItemsUniqueValidationRule rule = new ListItemsUniqueValidationRule(propertyInfo.Name, MessageTemplate =
                CreateErrorText(), PropertyGetter, Severity);
            return rule;
        }
    }
}
