/*
 * Attribute that produces a ListNotEmptyValidationRule with Error severity; its message is two
 * resource labels joined by a space.
 */
using System.Reflection;

namespace com.mivenia.framework.gui.validation
{
    public class ListNotEmptyAttribute : ValidationAttribute
    {
        public ListNotEmptyAttribute()
            : base(ListNotEmptyValidationRule.LIST_NOT_EMPTY_RULE_NAME, CreateErrorText(), Severity.Error)
        { }

        private static string CreateErrorText()
        {
            return _resMgr.GetLabel("!TEXTKEY_List") + " " +
                   _resMgr.GetLabel("!TEXTKEY_mustNot");
        }

        public override ValidationRule CreateValidationRule(object instance, System.Reflection.PropertyInfo propertyInfo)
        {
            // Both fields must be set before the rule runs, because the PropertyGetter delegate
            // given to the rule reads them each time it is invoked.
            _instance = instance;
            _propertyInfo = propertyInfo;
            ListNotEmptyValidationRule rule = new ListNotEmptyValidationRule(propertyInfo.Name, MessageTemplate =
                CreateErrorText(), PropertyGetter, Severity);
            return rule;
        }
    }
}
