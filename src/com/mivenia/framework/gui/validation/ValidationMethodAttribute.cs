/*
 * Marks a public method as a validator for one or more named properties. ObjectValidation turns
 * each such attribute into a delegate-backed ValidationRule rather than calling
 * CreateValidationRule. AllowMultiple lets one method carry several of these attributes, each of
 * which is processed separately.
 */
using System;

namespace com.mivenia.framework.gui.validation
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ValidationMethodAttribute : ValidationAttribute
    {
        private readonly string[] _propertiesToValidate;

        /// <summary>
        /// Passed into the ValidationRule that ObjectValidation builds for the method.
        /// </summary>
        private bool _mandatory = false;
        public bool Mandatory
        {
            get { return _mandatory; }
            set { _mandatory = value; }
        }

        /// <summary>
        /// Defaults to empty, which is what property-scoped validation without a member name
        /// matches against. Derived attributes set it through the protected setter.
        /// </summary>
        private string _memberPropertyName = string.Empty;
        public string MemberPropertyName
        {
            get { return _memberPropertyName; }
            protected set { _memberPropertyName = value; }
        }

        /// <summary>
        /// Calling this with no property names gives an empty array, so the method is attached to
        /// no property.
        /// </summary>
        public ValidationMethodAttribute(Severity severity, params string[] propertiesToValidate)
            : base(string.Empty, severity)
        {
            _propertiesToValidate = propertiesToValidate;
        }

        [Obsolete("Use other constructor for ValidationMethod attribute")]
        public ValidationMethodAttribute(string validationRuleName, string messageTemplate, string propertiesToValidate, Severity severity)
            : base(validationRuleName, messageTemplate, severity)
        {
            // Splits a comma list and trims each part, so "Name, Age" becomes "Name" and "Age".
            _propertiesToValidate = propertiesToValidate.Split(',');
            for(int i = 0; i < _propertiesToValidate.Length; i++)
            {
                _propertiesToValidate[i] = _propertiesToValidate[i].Trim();
            }
        }

        public string[] PropertiesToValidate
        {
            get { return _propertiesToValidate; }
        }

        public override ValidationRule CreateValidationRule(object instance, System.Reflection.PropertyInfo propertyInfo)
        {
            // Method attributes have no rule of their own to create, since ObjectValidation builds
            // the rule from the bound method.
            throw new NotSupportedException();
        }
    }
}
