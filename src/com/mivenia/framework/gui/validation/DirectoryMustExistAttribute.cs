/*
 * Checks that a property holds an existing directory. CreateValidationRule stores the target
 * object and property, then builds a DirectoryMustExistValidationRule that reads the value through
 * a getter delegate and passes it to ValidationMethods.DirectoryExistenceValidation.
 */
using System;
using System.Reflection;
using System.IO;

namespace com.mivenia.framework.gui.validation
{
    /// <summary>
    /// Sprint 26 G609 | CLASS | To provide a mechanism for validating that a directory exists  
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DirectoryMustExistAttribute : ValidationAttribute
    {
        #region Constructors
        /// <summary>
        ///     Add a DirectoryMustExistAttribute to the property and call the base ValidationAttribute constructor
        /// </summary> 
        public DirectoryMustExistAttribute() : base("DirectoryExistenceValidationRule", CreateErrorText(), Severity.Error) { }
        #endregion
        #region Implementation
        /// <summary>
        /// Joins two labels from the inherited resource manager with literal quote characters
        /// between them. It is static because the constructor calls it while building its
        /// base-constructor arguments, where instance members cannot be used.
        /// </summary>
        private static string CreateErrorText()
        {
            return _resMgr.GetLabel("Value") + "'' " +
                   _resMgr.GetLabel("is an incorrect Directory. Please enter a valid existing Directory");
        }

        public override ValidationRule CreateValidationRule(object instance, PropertyInfo propertyInfo)
        {
            // These are stored on the attribute before the getter delegate is created from it.
            _instance = instance;
            _propertyInfo = propertyInfo;
            // The assignment inside the argument list sets the inherited MessageTemplate and also
            // passes the same text to the rule.
            return new DirectoryMustExistValidationRule(
                propertyInfo.Name,
                MessageTemplate = CreateErrorText(),
                new GetPropertyValueDelegate(PropertyGetter),
                Severity);
        }
        #endregion
    }

    /// <summary>
    ///     DirectoryMustExist ValidationRule
    /// </summary>
    public class DirectoryMustExistValidationRule : ValidationRule
    {
        #region Constants
        public const string DIRECTORY_EXISTENCE_VALIDATION_RULE_NAME = "DirectoryExistenceValidationRule";
        #endregion
        public DirectoryMustExistValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, Severity severity) : base(DIRECTORY_EXISTENCE_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            // The getter runs on every evaluation, so the check sees the property's current value
            // rather than its value when the rule was built.
            ValidationMethod = () =>
            {
                return ValidationMethods.DirectoryExistenceValidation(getter());
            };

        }

    }

}
