/*
 * Property attribute whose rule checks that a value lies within two bounds of any type. The
 * bounds, and the flag for whether they are included, are kept in privately set properties and
 * passed unchanged to RangeValidationRule. The message is assembled from resource labels whose
 * wording depends on severity and on whether the bounds are included. It is built in the
 * constructor and again in CreateValidationRule, so a Severity changed between the two shows up in
 * the rule's message.
 */
using System;
using System.Reflection;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class RangeAttribute : ValidationAttribute
    {
        public RangeAttribute(object rangeBegin, object rangeEnd, bool allowBoundaries)
            : base(RangeValidationRule.RANGE_VALIDATION_RULE_NAME, "", Severity.Error)
        {
            MessageTemplate = CreateErrorText(rangeBegin, rangeEnd, allowBoundaries, Severity);
            RangeBegin = rangeBegin;
            RangeEnd = rangeEnd;
            AllowBoundaries = allowBoundaries;
        }

        /// <summary>
        /// The two-argument form includes the bounds, which gives the closed-interval message.
        /// </summary>
        public RangeAttribute(object rangeBegin, object rangeEnd)
            : this(rangeBegin, rangeEnd, true )
        { }

        private static string CreateErrorText(object rangeBegin, object rangeEnd, bool allowBoundaries, Severity severity)
        {
            string errorText = _resMgr.GetLabel("!TEXTKEY_value") +
                               _resMgr.GetLabel("!TEXTKEY_mustBe");
            // Example: with Severity.Error the text uses the inside label; with any other
            // severity, such as one set after construction, it uses the near label instead.
            if (severity == Severity.Error)
            {
                errorText += _resMgr.GetLabel("!TEXTKEY_inside") + _resMgr.GetLabel("!TEXTKEY_the");
            }
            else
            {
                errorText += _resMgr.GetLabel("!TEXTKEY_near") + _resMgr.GetLabel("!TEXTKEY_the");
            }
            // With allowBoundaries true the closed and ] labels are appended; with false, the
            // opened and [ labels.
            if (allowBoundaries)
            {
                errorText += _resMgr.GetLabel("!TEXTKEY_closed") + _resMgr.GetLabel("!TEXTKEY_interval") + _resMgr.GetLabel("!TEXTKEY_]");
            }
            else
            {
                errorText += _resMgr.GetLabel("!TEXTKEY_opened") + _resMgr.GetLabel("!TEXTKEY_interval") + _resMgr.GetLabel("!TEXTKEY_[");
            }
            return errorText;
        }

        private object _rangeBegin;
        public object RangeBegin
        {
            get { return _rangeBegin; }
            private set { _rangeBegin = value; }
        }
        
        private object _rangeEnd;
        public object RangeEnd
        {
            get { return _rangeEnd; }
            private set { _rangeEnd = value; }
        }

        private bool _allowBoundaries;
        public bool AllowBoundaries
        {
            get { return _allowBoundaries; }
            private set { _allowBoundaries = value; }
        }

        public override ValidationRule CreateValidationRule(object instance, System.Reflection.PropertyInfo propertyInfo)
        {
            _instance = instance;
            _propertyInfo = propertyInfo;
            // The message is recomputed from the stored bounds and the current Severity, and the
            // same values are passed to the rule.
            RangeValidationRule rule = new RangeValidationRule(propertyInfo.Name, MessageTemplate =  CreateErrorText(RangeBegin, RangeEnd, AllowBoundaries, Severity),
                PropertyGetter, RangeBegin, RangeEnd, AllowBoundaries, Severity);
            return rule;
        }
    }
}
