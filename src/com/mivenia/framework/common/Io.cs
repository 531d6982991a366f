/*
 * File helpers: the directory of the running assembly, and a file name that does not yet exist.
 * The name is made file-system-safe and then numbered until it is free.
 */
namespace com.mivenia.framework.common
{
    using com.mivenia.framework.common.logging;
    using System.IO;
    using System.Reflection;

    public class Io
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Io));

        public static string ApplicationPath
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // The directory of the executing assembly's file, not the current working
                    // directory.
                    return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
            }
        }

        public static string UniqueFilename(string path, string name, string extension)
        {
            using (LogManager.GetTracer(_logger))
            {
                // A path that already ends in a separator gets a second one.
                string proposedFileName = path + Path.DirectorySeparatorChar + StringManipulation.UmwandlungFuerDateisystem(name) + extension;
                int counter = 1;
                // Example: with Bericht.txt present the result is Bericht(1).txt, then
                // Bericht(2).txt. No file is created, so the name is only taken once the caller
                // writes it.
                while (File.Exists(proposedFileName))
                {
                    proposedFileName = path + Path.DirectorySeparatorChar + StringManipulation.UmwandlungFuerDateisystem(name) + "(" + counter.ToString() + ")" + extension;
                    counter++;
                }
                _logger.Info("Eindeutiger Dateiname '" + proposedFileName + "'");
                return proposedFileName;
            }
        }
    }
}
