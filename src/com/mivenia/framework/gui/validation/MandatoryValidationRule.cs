/*
 * Rule that checks a value is present by passing the getter's current value to
 * ValidationMethods.MandatoryValidation. It then marks any result it gets back with
 * MandatoryValidation set to true, so the result records which kind of rule produced it.
 */
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class MandatoryValidationRule : ValidationRule
    {
        public const string MANDATORY_VALIDATION_RULE_NAME = "MandatoryValidationRule";
        
        public MandatoryValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, Severity severity)
            : base(MANDATORY_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            ValidationMethodDelegate validationMethod = delegate
            {
                return ValidationMethods.MandatoryValidation(getter());
            };

            ValidationMethod = validationMethod;
        }

        public override ValidationResult Validate()
        {
            ValidationResult ret = base.Validate();
            // A null result from the base is returned unchanged; only a non-null result gets the
            // flag.
            if (ret != null)
            {
                ret.MandatoryValidation = true;
            }
            return ret;
        }

   }
}
