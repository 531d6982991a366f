/*
 * Defines four dialog names, both as string constants and as a nested enum, plus a TypeConverter
 * that maps each enum member to and from its exact name string. Strings go through ConvertFrom to
 * one switch and enum values through ConvertTo to the reverse switch. Any other value or target
 * type is passed to the base TypeConverter.
 */
namespace com.mivenia.framework.gui
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using com.mivenia.framework.common.logging;

    

    public class DialogNames
    {
        /// <summary>
        /// These values match the strings used in both converter switches, so renaming a name means
        /// changing the constants, the enum and both switches together.
        /// </summary>
        public const string Diagnose = "Diagnose";
        public const string SendLog = "SendLog";
        public const string Update = "Update";
        public const string Registrieren = "Registrieren";

        /// <summary>
        /// With this attribute, TypeDescriptor.GetConverter(typeof(DialogName)) returns the
        /// converter below instead of the default enum converter.
        /// </summary>
        [TypeConverter(typeof(DialogNamesTypeConverter))]
        public enum DialogName
        {
            Diagnose,
            SendLog,
            Update,
            Registrieren
        }

        public class DialogNamesTypeConverter : TypeConverter
        {
            public DialogNamesTypeConverter()
            {
                
            }

            private static readonly ILog _logger = LogManager.GetLogger(typeof (DialogNamesTypeConverter));

            /// <summary>
            /// Only string input is handled here, and matching is exact and case-sensitive, so
            /// "update" throws FormatException rather than returning Update.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    return ConvertFromStringInternal((string) value);
                }

                return base.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // This runs first, so asking for DialogName or object hands back the value
                // unchanged.
                if (value != null && destinationType.IsInstanceOfType(value))
                {
                    return value;
                }

                // For example, DialogName.SendLog converted to string gives "SendLog".
                if (value is DialogName && destinationType == typeof(string))
                {
                    return ConvertToStringInternal((DialogName) value);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

            private static DialogName ConvertFromStringInternal(string value)
            {
                switch (value)
                {
                    case "Diagnose":
                        return DialogName.Diagnose;
                    case "SendLog":
                        return DialogName.SendLog;
                    case "Update":
                        return DialogName.Update;
                    case "Registrieren":
                        return DialogName.Registrieren;
                }

                // Any string other than the four names, including the empty string, ends here.
                throw new FormatException("Mögliche Wertebereich für DialogName-Typ sind: " + value + ". Folgende Werte sind im System registriert: Diagnose, SendLog, Update, Registrieren.");
            }

            private static string ConvertToStringInternal(DialogName value)
            {
                switch (value)
                {
                    case DialogName.Diagnose:
                        return "Diagnose";
                    case DialogName.SendLog:
                        return "SendLog";
                    case DialogName.Update:
                        return "Update";
                    case DialogName.Registrieren:
                        return "Registrieren";
                }

                // This is reached only for a value outside the four members, such as
                // (DialogName)7.
                throw new FormatException("Mögliche Werter für DialogName sind: " + value + ", Folgende Werte sind zur Zeit im System verfügbar: Diagnose, SendLog, Update, Registrieren.");
            }
        }
    }
}
