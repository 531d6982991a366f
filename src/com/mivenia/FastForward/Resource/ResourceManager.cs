using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.FastForward.Resource {
    /// <summary>
    /// Resource manager of FastForward. The labels come from the German label file
    /// Labels_de.txt, embedded in the program. An unknown key is returned as its own
    /// label, since the code also passes plain German text.
    /// </summary>
    public class ResourceManager : IResourceManager {
        private const string LabelFile = "Labels_de.txt";

        private readonly Dictionary<string, string> _labels = new Dictionary<string, string>();
        private ISOCode _language = ISOCode.de;

        public event LanguageChanged LanguageChangedEvent;
        public event LanguageChangeFinished LanguageChangeFinishedEvent;

        public ResourceManager() {
            using (Stream stream = typeof(ResourceManager).Assembly.GetManifestResourceStream(LabelFile))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                string line;
                while ((line = reader.ReadLine()) != null) {
                    int separator = line.IndexOf('=');
                    if (separator > 0 && !line.StartsWith("#")) {
                        _labels[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", Environment.NewLine);
                    }
                }
            }
        }

        public string GetLabel(string resourceKey) {
            string label;
            return resourceKey != null && _labels.TryGetValue(resourceKey, out label) ? label : resourceKey;
        }

        public string GetRessourceID(string label) {
            foreach (KeyValuePair<string, string> entry in _labels) {
                if (entry.Value == label) {
                    return entry.Key;
                }
            }
            return label;
        }

        /// <summary>
        /// Language of the labels; only the German labels ship, so a change keeps them.
        /// </summary>
        public ISOCode Language {
            get { return _language; }
            set {
                _language = value;
                if (LanguageChangedEvent != null) {
                    LanguageChangedEvent();
                }
                if (LanguageChangeFinishedEvent != null) {
                    LanguageChangeFinishedEvent();
                }
            }
        }

        public string ISOCode2String(ISOCode code) {
            return code.ToString();
        }

        public ISOCode String2ISOCode(string languageCode) {
            return (ISOCode)Enum.Parse(typeof(ISOCode), languageCode, true);
        }
    }
}
