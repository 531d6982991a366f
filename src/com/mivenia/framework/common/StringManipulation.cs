namespace com.mivenia.framework.common
{
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class StringManipulation
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s""<>(),;:]+@[^@\s""<>(),;:]+\.[A-Za-z]{2,}$");

        /// <summary>Makes a name usable as a file name: characters the file system refuses, and the separator of
        /// <see cref="Mailer"/>'s attachment list, become '_'.</summary>
        public static string UmwandlungFuerDateisystem(string name)
        {
            StringBuilder result = new StringBuilder(name ?? string.Empty);
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                result.Replace(invalid, '_');
            }
            result.Replace('\\', '_').Replace(':', '_').Replace('*', '_').Replace('?', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_').Replace(Mailer.AttachmentSeparator, '_');
            return result.ToString();
        }

        /// <summary>A simple syntax check of one e-mail address (name@domain.tld).</summary>
        public static bool CheckEmailAddress(string address)
        {
            return address != null && EmailPattern.IsMatch(address.Trim());
        }

        /// <summary>Removes line breaks, tabs and other control characters, so the text fits in one line.</summary>
        public static string EntferneSonderzeichenUndNewlines(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                result.Append(char.IsControl(c) ? ' ' : c);
            }
            return result.ToString().Trim();
        }
    }
}
