/*
 * Property-only attribute that produces a MandatoryValidationRule. Its message is two resource
 * labels joined with no separator, and it is rebuilt and stored in MessageTemplate each time a
 * rule is created.
 */
using System;
using System.Reflection;

namespace com.mivenia.framework.gui.validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MandatoryAttribute : ValidationAttribute
    {
        public MandatoryAttribute()
            : base(MandatoryValidationRule.MANDATORY_VALIDATION_RULE_NAME, CreateErrorText(), Severity.Error)
        { }

        private static string CreateErrorText()
        {
            return _resMgr.GetLabel("!TEXTKEY_no") + _resMgr.GetLabel("!TEXTKEY_valueDefinedForProperty");
        }

        public override ValidationRule CreateValidationRule(object instance, System.Reflection.PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;
            // Severity is passed as it stands now, so a value set after construction replaces the
            // Error default from the base call.
            MandatoryValidationRule rule = new MandatoryValidationRule(propertyInfo.Name, MessageTemplate =
                CreateErrorText(), PropertyGetter, Severity);
            return rule;
        }
    }
}
