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
                    return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
            }
        }

        public static string UniqueFilename(string path, string name, string extension)
        {
            using (LogManager.GetTracer(_logger))
            {
                string proposedFileName = path + BundledStringDecoder.DecodeBundledString(1358787422, 1213461259, 479871513) + StringManipulation.UmwandlungFuerDateisystem(name) + extension;
                int counter = 1;
                while (File.Exists(proposedFileName))
                {
                    proposedFileName = path + BundledStringDecoder.DecodeBundledString(886666238, 1213461257, 479871513) + StringManipulation.UmwandlungFuerDateisystem(name) + BundledStringDecoder.DecodeBundledString(1180577583, 1213461263, 479871513) + counter.ToString() + BundledStringDecoder.DecodeBundledString(386239388, 1213461261, 479871513) + extension;
                    counter++;
                }
                _logger.Info(BundledStringDecoder.DecodeBundledString(547767387, 1213461311, 479871541) + proposedFileName + BundledStringDecoder.DecodeBundledString(1640222870, 1213461309, 479871513));
                return proposedFileName;
            }
        }
    }
}
