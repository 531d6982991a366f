/*
 * Property attribute that produces a StringLengthValidationRule carrying the maximum length given
 * to its constructor. Its message is built from resource labels with a literal {1} placeholder
 * between them, which this text does not fill in.
 */
using System.Reflection;

namespace com.mivenia.framework.gui.validation
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class StringLengthAttribute : ValidationAttribute
    {
        private readonly int _maxStringLength;

        public StringLengthAttribute(int maxStringLength)
            : base(StringLengthValidationRule.STRING_LENGTH_VALIDATION_RULE_NAME, CreateErrorText(), Severity.Error)
        {
            // The limit is fixed at construction and exposed read-only, so every rule this
            // attribute creates uses the same limit.
            _maxStringLength = maxStringLength;
        }

        private static string CreateErrorText()
        {
            return _resMgr.GetLabel("!TEXTKEY_length") + " " +
                   _resMgr.GetLabel("!TEXTKEY_mustBeNotLongerAs") + " {1} " +
                   _resMgr.GetLabel("!TEXTKEY_signs") + ".";
        }

        public int MaxStringLength
        {
            get { return _maxStringLength; }
        }

        public override ValidationRule CreateValidationRule(object instance, PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;
            // The template is rebuilt on each call and passed to the rule with the limit and the
            // current Severity.
            StringLengthValidationRule rule = new StringLengthValidationRule(propertyInfo.Name, MessageTemplate = CreateErrorText(),
                PropertyGetter, MaxStringLength, Severity);
            return rule;
        }
    }
}
