/*
 * Converts between Severity values and their numeric codes, as strings or ints, for the
 * TypeConverter framework. ConvertFrom and ConvertTo pick a helper by the runtime type of the
 * value and the requested type. Each of the four helpers is a switch over the same mapping:
 * None=0, Information=1, Warning=2, Error=3. The four must therefore be changed together. Unmapped
 * inputs raise FormatException, and any other source or target type is handed to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.validation
{
    public class SeverityTypeConverter : TypeConverter
    {
        public SeverityTypeConverter()
        {
        }

        private static readonly ILog _logger = LogManager.GetLogger(typeof(SeverityTypeConverter));

        #region implemented functions, overriding TypeConverter's functions

        /// <summary>
        /// Only string and int sources are handled here; for example "2" and 2 both yield
        /// Severity.Warning. A null value, or a value of any other type, goes to the base
        /// implementation.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return ConvertFromStringInternal((string)value);
            }
            if (value is int)
            {
                return ConvertFromIntInternal((int)value);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value already of the requested type is returned unchanged, so converting a
            // Severity to typeof(Severity) or typeof(object) gives back the Severity itself rather
            // than a code. Because this check runs first, the string and int branches below only
            // see values that need converting.
            if ((value != null) && (destinationType.IsInstanceOfType(value)))
            {
                return value;
            }
            else if (value is Severity && destinationType == typeof(string))
            {
                return ConvertToStringInternal((Severity)value);
            }
            else if (value is Severity && destinationType == typeof(int))
            {
                return ConvertToIntInternal((Severity)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }



        #endregion


        #region local help functions

        /// <summary>
        /// Helper function for "ConvertFrom", which converts from a string to a "Severity" value
        /// </summary>
        /// <param name="value">string representation of the severity</param>
        /// <returns>severity value</returns>
        private static Severity ConvertFromStringInternal(string value)
        {
            // Matching is exact on the text, so only "0" to "3" are accepted; " 2", "02" or
            // "Warning" fall to default and raise FormatException.
            switch (value)
            {
                case "0":
                    return Severity.None;
                case "1":
                    return Severity.Information;
                case "2":
                    return Severity.Warning;
                case "3":
                    return Severity.Error;
                default:
                    throw (new FormatException("The parameter: " + value + " could not be converted to Severity"));
            }
        }

        /// <summary>
        /// Helper function for "ConvertFrom", which converts from an int to a "Severity" value
        /// </summary>
        /// <param name="value">int representation of the severity</param>
        /// <returns>severity value</returns>
        private static Severity ConvertFromIntInternal(int value)
        {
            // Mapping is by the explicit cases rather than by casting, so any int outside 0..3,
            // negatives included, throws instead of producing an undefined Severity.
            switch (value)
            {
                case 0:
                    return Severity.None;
                case 1:
                    return Severity.Information;
                case 2:
                    return Severity.Warning;
                case 3:
                    return Severity.Error;
                default:
                    throw (new FormatException("The parameter: " + value.ToString() + " could not be converted to Severity"));
            }
        }

        /// <summary>
        /// Helper function for "ConvertTo", which converts from a "Severity" to string
        /// </summary>
        /// <param name="value">severity value</param>
        /// <returns>string value, which represents the severity</returns>
        private static string ConvertToStringInternal(Severity value)
        {
            // A Severity outside the four named cases, such as one made by casting an arbitrary
            // number, reaches default and throws. The strings returned must stay identical to
            // those accepted by ConvertFromStringInternal.
            switch (value)
            {
                case Severity.None:
                    return "0";
                case Severity.Information:
                    return "1";
                case Severity.Warning:
                    return "2";
                case Severity.Error:
                    return "3";
                default:
                    throw (new FormatException("The parameter: " + value + " could not be converted to c value."));
            }
        }

        /// <summary>
        /// Helper function for "ConvertTo", which converts from a "Severity" to int
        /// </summary>
        /// <param name="value">severity value</param>
        /// <returns>int value, which represents the severity</returns>
        private static int ConvertToIntInternal(Severity value)
        {
            // Must stay the inverse of ConvertFromIntInternal so that an int round trip returns
            // the same Severity; for example Warning gives 2, and 2 gives back Warning.
            switch (value)
            {
                case Severity.None:
                    return 0;
                case Severity.Information:
                    return 1;
                case Severity.Warning:
                    return 2;
                case Severity.Error:
                    return 3;
                default:
                    throw (new FormatException("The parameter: " + value + " could not be converted to c value."));
            }
        }

        #endregion
    }
}
