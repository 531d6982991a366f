/*
 * Base for property validation attributes. Each subclass stores its target object and property in
 * the protected fields and hands PropertyGetter to a new rule, so the rule reads the live property
 * value whenever it validates. Message text, severity and rule name are kept here, and every
 * attribute resolves its labels through one shared resource manager.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.validation
{
    public abstract class ValidationAttribute : Attribute
    {
        public abstract ValidationRule CreateValidationRule(object instance, PropertyInfo propertyInfo);

        protected ValidationAttribute(string validationRuleName, string messageTemplate, Severity severity)
        {
            _ruleName = validationRuleName;
            MessageTemplate = messageTemplate;
            Severity = severity;
        }

        /// <summary>
        /// This overload leaves the rule name null.
        /// </summary>
        protected ValidationAttribute(string messageTemplate, Severity severity)
        {
            MessageTemplate = messageTemplate;
            Severity = severity;
        }

        #region Protected Fields

        /// <summary>
        /// Fetched once when the type is first used, so the dialog manager's root service must
        /// already be available at that point.
        /// </summary>
        protected static IResourceManager _resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
        protected object _instance;
        protected PropertyInfo _propertyInfo;

        #endregion Protected Fields

        #region Protected Functions

        /// <summary>
        /// Reads the fields at call time, so it throws if CreateValidationRule has not yet set
        /// _propertyInfo. The null index argument restricts it to non-indexed properties.
        /// </summary>
        protected object PropertyGetter()
        {
            return _propertyInfo.GetValue(_instance, null);
        }

        #endregion

        public string MessageTemplate
        {
            get { return _messageTemplate; }
            set { _messageTemplate = value; }
        }

        private string _messageTemplate;

        public string ResourceMessageTemplate
        {
            get
            {
                return _messageTemplate;
            }
            // The setter treats its value as a resource key and stores the resolved label, so both
            // getters return that label.
            set
            {
                _messageTemplate = _resMgr.GetLabel(value);
            }
        }

        private Severity _severity;
        public Severity Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        private readonly string _ruleName;
        public string ValidationRuleName
        {
            get { return _ruleName; }
        }
    }
}
