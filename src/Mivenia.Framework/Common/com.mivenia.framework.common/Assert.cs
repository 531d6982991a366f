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
                string exceptionMessage = string.Format(ManifestStringLoader.DecodeManifestString(39182751, 8233213, 1298084816), argumentName);
                throw new ArgumentNullException(argumentName, exceptionMessage);
            }
        }

        public static void AssertNotEmpty(string argument, string argumentName)
        {
            if (argument.Length == 0)
            {
                string exceptionMessage = string.Format(ManifestStringLoader.DecodeManifestString(521219606, 8233155, 1298084768), argumentName);
                throw new ArgumentException(exceptionMessage, argumentName);
            }
        }

        public static void AssertNotNullOrEmpty(string argument, string argumentName)
        {
            if (string.IsNullOrEmpty(argument))
            {
                string exceptionMessage = string.Format(ManifestStringLoader.DecodeManifestString(1343593095, 8233073, 1298084750), argumentName);
                throw new ArgumentException(exceptionMessage, argumentName);
            }
        }


        public static void AssertInsideRange(int argument, string argumentName, int lower, int upper)
        {
            if ((argument < lower) || (argument > upper))
            {
                string exceptionMessage = string.Format(ManifestStringLoader.DecodeManifestString(350839614, 8232977, 1298084824), lower, upper);
                throw new ArgumentOutOfRangeException(argumentName, (int)argument, exceptionMessage);
            }
        }

        public static void AssertInsideRange(double argument, string argumentName, double lower, double upper)
        {
            if ((argument < lower) || (argument > upper))
            {
                string exceptionMessage = string.Format(ManifestStringLoader.DecodeManifestString(2039340360, 8233439, 1298084824), lower, upper);
                throw new ArgumentOutOfRangeException(argumentName, (double)argument, exceptionMessage);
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
                string exceptionMessage = ManifestStringLoader.DecodeManifestString(658536574, 8233381, 1298084792);
                throw new ArgumentException( string.Format( exceptionMessage, fileName));
            }
        }

        public static void AssertTrue(bool expression, string expressionAsString)
        {
            if (!expression)
            {
                string exceptionMessage = ManifestStringLoader.DecodeManifestString(590227709, 8233299, 1298084746);
                throw new System.InvalidOperationException( string.Format( exceptionMessage, expressionAsString));
            }
        }

        public static void AssertFalse(bool expression, string expressionAsString)
        {
            if (expression)
            {
                string exceptionMessage = ManifestStringLoader.DecodeManifestString(752421243, 8233711, 1298084746);
                throw new System.InvalidOperationException( string.Format( exceptionMessage, expressionAsString));
            }
        }
    }
}
