/*
 * Checks that a numeric property is greater than, or with equality allowed at least, either a
 * fixed bound or another property of the same object. The constructor used fixes the mode: the
 * bound form leaves LesserValuePropertyName null, and the property-name form sets it.
 * CreateValidationRule branches on that name. It returns either a RangeValidationRule given only a
 * lower bound, or a GreaterThanValidationRule that reads both properties through getter delegates
 * each time it runs.
 */
using System;
using System.Reflection;

namespace com.mivenia.framework.gui.validation
{
    /// <summary>
    /// Sprint 26 G609 | CLASS | To provide a mechanism for validating that a value is greater than another specified value  
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GreaterThanAttribute : ValidationAttribute
    {
        #region Constructors
        /// <summary>
        ///     Add a GreaterThanAttribute to the property and call the base ValidationAttribute constructor
        /// </summary> 
        public GreaterThanAttribute(object lowerBound, bool allowEquality) : base("GreaterThanValidationRule", CreateErrorText(lowerBound, allowEquality), Severity.Error)
        {
            // A null name sends CreateValidationRule down the fixed-bound branch.
            LowerBound = lowerBound;
            AllowEquality = allowEquality;
            LesserValuePropertyName = null;
        }
        /// <summary>
        ///     Add a GreaterThanAttribute comparing against the referenced property and call the base ValidationAttribute constructor
        /// </summary> 
        public GreaterThanAttribute(bool allowEquality, string lesserValuePropertyName) : base("GreaterThanValidationRule", CreateErrorText(allowEquality, lesserValuePropertyName), Severity.Error)
        {
            // LowerBound stays null in this form. Overload resolution picks this constructor for
            // arguments such as (true, "Start") and the other one for (0, false).
            LesserValuePropertyName = lesserValuePropertyName;
            AllowEquality = allowEquality;
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Starts from the "greater than" label and appends one of two suffix labels, chosen by
        /// allowEquality. It is static so the constructor can call it while passing arguments to
        /// the base constructor.
        /// </summary>
        private static string CreateErrorText(object lowerBound, bool allowEquality)
        {
            string errorText = _resMgr.GetLabel("Value must be greater than '") + "'";
            if (allowEquality)
            {
                errorText += _resMgr.GetLabel(" or equal to '") + "'";
            }
            else
            {
                errorText += _resMgr.GetLabel(" but not equal to '") + "'";
            }
            return errorText;
        }
        /// <summary>
        /// Same suffix choice as the bound form, but opening with the "Value" label.
        /// </summary>
        private static string CreateErrorText(bool allowEquality, string lesserValuePropertyName)
        {
            string errorText = _resMgr.GetLabel("Value") + " must be greater than " + _resMgr.GetLabel("'") + "'";
            if (allowEquality)
            {
                errorText += _resMgr.GetLabel(" or equal to '") + "'";
            }
            else
            {
                errorText += _resMgr.GetLabel(" but not equal to '") + "'";
            }
            return errorText;
        }
        /// <summary>
        /// Set only by CreateValidationRule in property mode; it stays null for the fixed-bound
        /// form.
        /// </summary>
        protected PropertyInfo _propertyInfoForLesserValue;

        /// <summary>
        /// The private setters mean the constructors alone fix these three values.
        /// </summary>
        public object LowerBound { get { return _lowerBound; } private set { _lowerBound = value; } }

        private object _lowerBound;

        public string LesserValuePropertyName { get { return _lesserValuePropertyName; } private set { _lesserValuePropertyName = value; } }

        private string _lesserValuePropertyName;

        public bool AllowEquality { get { return _allowEquality; } private set { _allowEquality = value; } }

        private bool _allowEquality;

        /// <summary>
        /// Reads the compared property from the object stored by the latest CreateValidationRule
        /// call, at the moment the rule is evaluated.
        /// </summary>
        protected object PropertyGetterForLesserValue()
        {
            return _propertyInfoForLesserValue.GetValue(_instance, null);
        }

        public override ValidationRule CreateValidationRule(object instance, PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;

            // For example, [GreaterThan(true, "Start")] takes this branch, while [GreaterThan(0,
            // false)] falls through to the range rule.
            if (LesserValuePropertyName != null)
            {
                // The property is looked up on the instance's runtime type. If no public property
                // has that name, GetProperty returns null and the getter throws when the rule
                // runs.
                _propertyInfoForLesserValue = instance.GetType().GetProperty(LesserValuePropertyName);
                return new GreaterThanValidationRule(
                    propertyInfo.Name,
                    MessageTemplate = CreateErrorText(AllowEquality, LesserValuePropertyName),
                    new GetPropertyValueDelegate(PropertyGetter),
                    new GetPropertyValueDelegate(PropertyGetterForLesserValue),
                    AllowEquality,
                    Severity);
            }
            // LowerBound goes in the lower slot and null in the upper, so only one side of the
            // range is given.
            return new RangeValidationRule(
                propertyInfo.Name,
                MessageTemplate = CreateErrorText(LowerBound, AllowEquality),
                new GetPropertyValueDelegate(PropertyGetter),
                LowerBound,
                null,
                AllowEquality,
                Severity);
        }
        #endregion
    }

    /// <summary>
    ///     GreaterThan ValidationRule
    /// </summary>
    public class GreaterThanValidationRule : ValidationRule
    {
        #region Constants
        public const string GREATER_THAN_VALIDATION_RULE_NAME = "GreaterThanValidationRule";
        #endregion
        public GreaterThanValidationRule(string property, string messageTemplate, GetPropertyValueDelegate getter, GetPropertyValueDelegate lesserGetter, bool allowEquality, Severity severity) : base(GREATER_THAN_VALIDATION_RULE_NAME, property, messageTemplate, severity)
        {
            ValidationMethod = () =>
            {
                double valueInput = Convert.ToDouble(getter());
                double valueLesser = Convert.ToDouble(lesserGetter());
                return ValidationMethods.ValueCompareValidation(valueLesser, valueInput, allowEquality);
            };

        }

    }

}
