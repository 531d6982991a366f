using System;
using System.IO;
using System.Security.Cryptography;

using com.mivenia.framework.common;

namespace com.mivenia.framework.common
{
    public static class Assert
    {
        public static void AssertNotNull(object argument, string argumentName)
        {
            if (argument == null)
            {
                string exceptionMessage = string.Format("Argument '{0}' must not be null", argumentName);
                throw new ArgumentNullException(argumentName, exceptionMessage);
            }
        }

        public static void AssertNotEmpty(string argument, string argumentName)
        {
            if (argument.Length == 0)
            {
                string exceptionMessage = string.Format("Argument '{0}' must not be empty string", argumentName);
                throw new ArgumentException(exceptionMessage, argumentName);
            }
        }

        public static void AssertNotNullOrEmpty(string argument, string argumentName)
        {
            if (string.IsNullOrEmpty(argument))
            {
                string exceptionMessage = string.Format("Argument '{0}' must not be null or an empty text", argumentName);
                throw new ArgumentException(exceptionMessage, argumentName);
            }
        }


        public static void AssertInsideRange(int argument, string argumentName, int lower, int upper)
        {
            if ((argument < lower) || (argument > upper))
            {
                string exceptionMessage = string.Format("Value must be in [{0}..{1}]", lower, upper);
                throw new ArgumentOutOfRangeException(argumentName, argument, exceptionMessage);
            }
        }

        public static void AssertInsideRange(double argument, string argumentName, double lower, double upper)
        {
            if ((argument < lower) || (argument > upper))
            {
                string exceptionMessage = string.Format("Value must be in [{0}..{1}]", lower, upper);
                throw new ArgumentOutOfRangeException(argumentName, argument, exceptionMessage);
            }
        }

        public static void AssertValidEnum(object argument, Type argumentType)
        {
            if (! Enum.IsDefined(argumentType, argument))
            {
                throw new ArgumentException(argumentType.Name);
            }

        }

        public static void AssertFileExists(string fileName)
        {
            if (! System.IO.File.Exists( fileName))
            {
                string exceptionMessage = "The file '{0}' does not exist or is no file";
                throw new ArgumentException( string.Format( exceptionMessage, fileName));
            }
        }

        public static void AssertTrue(bool expression, string expressionAsString)
        {
            if (!expression)
            {
                string exceptionMessage = "Assertion failed: the expression '{0}' is not true";
                throw new System.InvalidOperationException( string.Format( exceptionMessage, expressionAsString));
            }
        }

        public static void AssertFalse(bool expression, string expressionAsString)
        {
            if (expression)
            {
                string exceptionMessage = "Assertion failed: the expression '{0}' is not false";
                throw new System.InvalidOperationException( string.Format( exceptionMessage, expressionAsString));
            }
        }
    }
}
