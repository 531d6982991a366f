/*
 * Mirrors the greater-than check from the other side. It checks that a numeric property is below,
 * or with equality allowed at most, either a fixed upper bound or another property of the same
 * object. A non-null GreaterValuePropertyName selects the property comparison through a
 * LesserThanValidationRule. Otherwise CreateValidationRule returns a RangeValidationRule given
 * only an upper bound.
 */
using System;
using System.Reflection;

namespace com.mivenia.framework.gui.validation
{
    /// <summary>
    /// Sprint 26 G609 | CLASS | To provide a mechanism for validating that a value is lesser than another specified value  
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LesserThanAttribute : ValidationAttribute
    {
        #region Constructors
        /// <summary>
        ///     Add a LesserThanAttribute to the property and call the base ValidationAttribute constructor
        /// </summary> 
        public LesserThanAttribute(object upperBound, bool allowEquality) : base("LesserThanValidationRule", CreateErrorText(upperBound, allowEquality), Severity.Error)
        {
            // A null name makes CreateValidationRule use the fixed-bound branch.
            UpperBound = upperBound;
            AllowEquality = allowEquality;
            GreaterValuePropertyName = null;
        }
        /// <summary>
        ///     Add a LesserThanAttribute comparing against the referenced property and call the base ValidationAttribute constructor
        /// </summary> 
        public LesserThanAttribute(bool allowEquality, string greaterValuePropertyName) : base("LesserThanValidationRule", CreateErrorText(allowEquality, greaterValuePropertyName), Severity.Error)
        {
            // UpperBound stays null here. Arguments such as (false, "End") resolve to this
            // constructor, and (100, true) to the bound form.
            GreaterValuePropertyName = greaterValuePropertyName;
            AllowEquality = allowEquality;
        }
        #endregion
        #region Implementation
        /// <summary>
        /// The suffix label depends only on allowEquality. It is static because it runs inside the
        /// base-constructor call.
        /// </summary>
        private static string CreateErrorText(object upperBound, bool allowEquality)
        {
            string errorText = _resMgr.GetLabel("Value must be lesser than '") + "'";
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
        private static string CreateErrorText(bool allowEquality, string greaterValuePropertyName)
        {
            string errorText = _resMgr.GetLabel("Value") + " must be lesser than " + _resMgr.GetLabel("'") + "'";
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
        /// Assigned only when the property-comparison branch runs; it is null otherwise.
        /// </summary>
        protected PropertyInfo _propertyInfoForGreaterValue;

        public object UpperBound { get { return _upperBound; } private set { _upperBound = value; } }

        private object _upperBound;

        public string GreaterValuePropertyName { get { return _greaterValuePropertyName; } private set { _greaterValuePropertyName = value; } }

        private string _greaterValuePropertyName;

        public bool AllowEquality { get { return _allowEquality; } private set { _allowEquality = value; } }

        private bool _allowEquality;

        /// <summary>
        /// Evaluated when the rule runs, against the object recorded by the latest
        /// CreateValidationRule call.
        /// </summary>
        protected object PropertyGetterForGreaterValue()
        {
            return _propertyInfoForGreaterValue.GetValue(_instance, null);
        }

        public override ValidationRule CreateValidationRule(object instance, PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;

            // For example, [LesserThan(false, "End")] takes this branch; [LesserThan(100, true)]
            // falls through to the range rule.
            if (GreaterValuePropertyName != null)
            {
                // A name with no matching public property leaves this null, so the getter throws
                // once the rule is evaluated.
                _propertyInfoForGreaterValue = instance.GetType().GetProperty(GreaterValuePropertyName);
                return new LesserThanValidationRule(
                    propertyInfo.Name,
                    MessageTemplate = CreateErrorText(AllowEquality, GreaterValuePropertyName),
                    new GetPropertyValueDelegate(PropertyGetter),
                    new GetPropertyValueDelegate(PropertyGetterForGreaterValue),
                    AllowEquality,
                    Severity);
            }
            // UpperBound fills the upper slot with null in the lower, the reverse of the
            // greater-than attribute.
            return new RangeValidationRule(
                propertyInfo.Name,
                MessageTemplate = CreateErrorText(UpperBound, AllowEquality),
                new GetPropertyValueDelegate(PropertyGetter),
                null,
                UpperBound,
                AllowEquality,
                Severity);
        }
        #endregion
    }
}
