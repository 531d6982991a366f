/*
 * Marks a method that validates members of one list property, scoped by a member property name.
 */
using System;

namespace com.mivenia.framework.gui.validation
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ListValidationMethodAttribute : ValidationMethodAttribute
    {
        /// <summary>
        /// The list property name goes to the base constructor as a one-element property list.
        /// </summary>
        public ListValidationMethodAttribute(Severity sev, String listPropertyName, String memberPropertyName) : base(sev, listPropertyName )
        {
            MemberPropertyName = memberPropertyName;
        }
    }
}
