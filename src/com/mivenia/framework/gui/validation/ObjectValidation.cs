/*
 * Validates an object by reflection over public properties that carry ValidationAttribute and
 * public methods that carry ValidationMethodAttribute. The metadata for each runtime type is built
 * once and cached under a lock. Both public Validate entry points hand over completely to the
 * object when it implements IValidatable. Otherwise the cached metadata is walked and the rules
 * from IExternalValidationAcceptor are appended. Every call fills a new list and leaves out null
 * rule results. Property-scoped validation filters attribute rules, method rules and external
 * rules by property name and by member property name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public static class ObjectValidation
    {
        /// <summary>
        /// Guards every read and write of _cachedMetaData, since Dictionary does not support
        /// concurrent writers.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Holds one entry per runtime type, built on first request and never removed.
        /// </summary>
        private static readonly Dictionary<Type, TypeMetaData> _cachedMetaData = new Dictionary<Type, TypeMetaData>();

        #region Private Classes

        /// <summary>
        /// Gathers the attribute rules and validation methods for a single property of a type.
        /// </summary>
        private class PropertyMetaData
        {
            private readonly PropertyInfo _property;
            private readonly List<ValidationAttribute> _validationAttributes;
            private readonly List<MethodMetaData> _validationMethods;

            public PropertyMetaData(PropertyInfo pi)
            {
                _property = pi;
                _validationAttributes = new List<ValidationAttribute>();
                _validationMethods = new List<MethodMetaData>();
            }

            public void Add(ValidationAttribute attr)
            {
                _validationAttributes.Add(attr);
            }

            public void Add(MethodMetaData method)
            {
                _validationMethods.Add(method);
            }

            /// <summary>
            /// A null or empty memberPropertyName runs the attribute rules. For methods, null runs
            /// all of them, while any other value, including empty, runs only the methods whose
            /// MemberPropertyName matches exactly. For example, Validate(obj, "Items") passes "",
            /// so it runs the attribute rules plus the plain methods, whose MemberPropertyName
            /// defaults to "". A list method with member "Name" is skipped. Passing "Name" skips
            /// the attribute rules and runs only that method.
            /// </summary>
            public void Validate(object instance, string memberPropertyName, IList<ValidationResult> results)
            {
                if (string.IsNullOrEmpty(memberPropertyName))
                {
                    foreach (ValidationAttribute valAttr in _validationAttributes)
                    {
                        // Each call builds a fresh rule bound to this instance, because the cached
                        // attribute is shared by all objects of the type.
                        ValidationRule valRule = valAttr.CreateValidationRule(instance, _property);
                        ValidationResult valResult = valRule.Validate();
                        if (valResult != null)
                        {
                            results.Add(valResult);
                        }
                    }
                }
                foreach (MethodMetaData method in _validationMethods)
                {
                    if ((memberPropertyName == null || (method.MemberPropertyName == memberPropertyName)))
                    {
                        method.Validate(instance, _property, results);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs one validation method with one of its attributes, so a method carrying several
        /// attributes yields several of these.
        /// </summary>
        private class MethodMetaData
        {
            private readonly MethodInfo _method;
            private readonly ValidationMethodAttribute _attr;

            public MethodMetaData(MethodInfo mi, ValidationMethodAttribute attr)
            {
                _method = mi;
                _attr = attr;
            }

            public string MemberPropertyName
            {
                get { return _attr.MemberPropertyName; }
            }
            
            public void Validate(object instance, PropertyInfo property, IList<ValidationResult> results)
            {
                // CreateDelegate binds the public method to this instance, and the method's
                // signature must fit ValidationMethodDelegate or CreateDelegate throws. The rule
                // reports the property it was attached to, so a method listed for several
                // properties produces one result per property.
                ValidationRule valRule = new ValidationRule(_attr.ValidationRuleName, property.Name, _attr.MessageTemplate,
                    (ValidationMethodDelegate)Delegate.CreateDelegate(typeof(ValidationMethodDelegate), instance, _method),
                    _attr.Severity, _attr.Mandatory);
                ValidationResult result = valRule.Validate();
                if (result != null)
                {
                    results.Add(result);
                }
            }
        }
        
        private class TypeMetaData
        {
            private readonly Dictionary<string, PropertyMetaData> _properties = new Dictionary<string, PropertyMetaData>();

            /// <summary>
            /// Properties are scanned before methods so that method validators can join entries the
            /// attribute pass already created. Only public members are considered, because
            /// GetProperties and GetMethods are called without binding flags.
            /// </summary>
            public TypeMetaData(Type objectType)
            {
                foreach (PropertyInfo pi in objectType.GetProperties())
                {
                    // The inherit argument of true also picks up validation attributes declared on
                    // overridden base members.
                    object[] validationAttributes = pi.GetCustomAttributes(typeof(ValidationAttribute), true);
                    if (validationAttributes.Length > 0)
                    {
                        PropertyMetaData pmd = new PropertyMetaData(pi);
                        _properties.Add(pi.Name, pmd);
                        foreach (ValidationAttribute attr in validationAttributes)
                        {
                            pmd.Add(attr);
                        }
                    }
                }

                foreach (MethodInfo mi in objectType.GetMethods())
                {
                    object[] validationMethods = mi.GetCustomAttributes(typeof(ValidationMethodAttribute), true);
                    if (validationMethods.Length > 0)
                    {
                        foreach (ValidationMethodAttribute attr in validationMethods)
                        {
                            MethodMetaData mmd = new MethodMetaData(mi, attr);
                            foreach (string propertyToValidate in attr.PropertiesToValidate)
                            {
                                PropertyMetaData pmd;
                                // A property named only by a method attribute gets its own entry
                                // with no attribute rules.
                                if (!_properties.TryGetValue(propertyToValidate, out pmd))
                                {
                                    pmd = new PropertyMetaData(objectType.GetProperty(propertyToValidate));
                                    _properties.Add(propertyToValidate, pmd);
                                }
                                // The same MethodMetaData object is shared by every property the
                                // attribute names.
                                pmd.Add(mmd);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns null when no attribute or method validates the property, and callers check
            /// for that.
            /// </summary>
            public PropertyMetaData GetProperty(string propertyName)
            {
                PropertyMetaData pmd;
                _properties.TryGetValue(propertyName, out pmd);
                return pmd;
            }

            public ICollection<PropertyMetaData> GetAllProperties()
            {
                return _properties.Values;
            }
        }

        #endregion Private Classes

        /// <summary>
        /// An IValidatable object does all of its own validation, so no reflection metadata is
        /// built for it.
        /// </summary>
        public static IList<ValidationResult> Validate(object instance)
        {
            if (instance is IValidatable)
            {
                return ((IValidatable) instance).Validate();
            }
            return ValidateInternal(instance);
        }

        /// <summary>
        /// Passes string.Empty rather than null, so methods with a member property name set are
        /// left out (see PropertyMetaData.Validate).
        /// </summary>
        public static IList<ValidationResult> Validate(object instance, string propertyName)
        {
            return Validate(instance, propertyName, string.Empty);
        }

        public static IList<ValidationResult> Validate(object instance, string propertyName, string memberPropertyName)
        {
            if (instance is IValidatable)
            {
                return ((IValidatable) instance).Validate(propertyName, memberPropertyName);
            }

            return ValidateInternal(instance, propertyName, memberPropertyName);
        }

        /// <summary>
        /// A null instance yields an empty list, and every external rule runs after the reflected
        /// rules.
        /// </summary>
        private static IList<ValidationResult> ValidateInternal(object instance)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            if (instance != null)
            {
                TypeMetaData tmd = GetTypeMetaData(instance.GetType());
                foreach (PropertyMetaData pmd in tmd.GetAllProperties())
                {
                    pmd.Validate(instance, null, results);
                }

                if (instance is IExternalValidationAcceptor)
                {
                    IList<ValidationRule> valRules = ((IExternalValidationAcceptor) instance).GetExternalValidationRules();
                    if (valRules != null)
                    {
                        foreach (ValidationRule valRule in valRules)
                        {
                            ValidationResult valResult = valRule.Validate();
                            if (valResult != null)
                            {
                                results.Add(valResult);
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// A null instance or an empty property name yields an empty list.
        /// </summary>
        private static IList<ValidationResult> ValidateInternal(object instance, string propertyName, string memberPropertyName)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            if (instance != null && !string.IsNullOrEmpty(propertyName))
            {
                TypeMetaData tmd = GetTypeMetaData(instance.GetType());
                PropertyMetaData pmd = tmd.GetProperty(propertyName);
                if (pmd != null)
                {
                    pmd.Validate(instance, memberPropertyName, results);
                }

                if (instance is IExternalValidationAcceptor)
                {
                    IList<ValidationRule> valRules = ((IExternalValidationAcceptor) instance).GetExternalValidationRules();
                    if (valRules != null)
                    {
                        foreach (ValidationRule valRule in valRules)
                        {
                            // An external rule runs only when its Property matches and its
                            // MemberProperty matches, with null accepting any member. When called
                            // through the two-argument overload, the member name compared is "".
                            if (valRule.Property == propertyName)
                            {
                                if (memberPropertyName == null || valRule.MemberProperty == memberPropertyName)
                                {
                                    ValidationResult valResult = valRule.Validate();
                                    if (valResult != null)
                                    {
                                        results.Add(valResult);
                                    }
                                }
                            }                            
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Lookup and insertion share one lock, so two threads cannot both build a type and have
        /// the second Add throw on the duplicate key. The reflection work for a new type runs while
        /// the lock is held.
        /// </summary>
        private static TypeMetaData GetTypeMetaData(Type objectType)
        {
            lock (_lock)
            {
                TypeMetaData tmd;
                if (!_cachedMetaData.TryGetValue(objectType, out tmd))
                {
                    tmd = new TypeMetaData(objectType);
                    _cachedMetaData.Add(objectType, tmd);
                }
                return tmd;
            }
        }
    }
}
