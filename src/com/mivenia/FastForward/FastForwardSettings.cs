/*
 * Exposes the application's stored configuration as typed properties by mapping each property to a
 * fixed string key and passing reads and writes to the ApplicationSettings accessors (GetString,
 * GetInt, GetBool, their Set counterparts, and a GetStringCrypted/SetStringCrypted pair for some
 * strings). The constructor hands the application name to the base class first and then reads the
 * "GUI_Language" entry, falling back to "en", to set the language of the IResourceManager taken
 * from DialogManager.Instanz. Every getter and setter wraps its single call in a tracer scope
 * bound to the shared static logger. Apart from that logger and the key constants, this class
 * holds no state; each value is read from and written to the base class store at the moment of
 * access.
 */
using System.Windows;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.FastForward
{
    /// <summary>
    /// Implements ISettings by forwarding every property to a base class accessor under one key, so
    /// this type adds no caching: two reads of the same property can return different values if the
    /// store changes between them.
    /// </summary>
    public class FastForwardSettings : ApplicationSettings, ISettings
    {
        /// <summary>
        /// Static and shared by all instances, so every tracer scope opened in this class reports
        /// under the FastForwardSettings type.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(FastForwardSettings));

        /// <summary>
        /// The key constants are the exact names values are stored under, so changing a constant's
        /// text makes previously written values unreachable through its property. Each constant is
        /// used by one property only.
        /// </summary>
        private const string IsoCodeKey = @"IsoCode";
        private const string AnzahlElementeProMailKey = @"AnzahlElementeProMail";
        private const string XmlExportVerzeichnisKey = @"XmlExportVerzeichnis";
        private const string MailReceipientAddressKey = @"MailReceipientAddress";
        private const string MailFromAddressKey = @"MailFromAddress";
        private const string UseOutlookAsMailserverKey = @"UseOutlookAsMailserver";
        private const string UseMailserverProxyKey = @"UseMailserverProxy";
        private const string MailserverKey = @"Mailserver";
        private const string UpdateServiceKey = @"UpdateService";
        private const string UpdateServiceProxyKey = @"UpdateServiceProxy";
        private const string UseUpdateServiceProxyKey = @"UseUpdateServiceProxy";
        private const string UpdateServiceProxyKennungKey = @"UpdateServiceProxyKennung";
        private const string UpdateServiceProxyPasswortKey = @"UpdateServiceProxyPasswort";
        private const string TimeoutWebserviceKey = @"TimeoutWebservice";
        private const string MailserverUserKey = @"MailserverUser";
        private const string MailserverPassKey = @"MailserverPass";
        private const string MailserverPortKey = @"MailserverPort";
        private const string MailserverProxyKey = @"MailserverProxy";
        private const string MailserverProxyPortKey = @"MailserverProxyPort";
        private const string MailserverProxyUserKey = @"MailserverProxyUser";
        private const string MailserverProxyPassKey = @"MailserverProxyPass";
        private const string SmtpLogFileNameKey = @"SmtpLogFileName";
        private const string SmtpAuthenticationTypeKey = @"SmtpAuthenticationType";
        private const string SmtpConnectTypeKey = @"SmtpConnectType";
        /// <summary>
        /// The constant's identifier drops "Type", but the stored key text is
        /// "MailserverProxyProtocolType", matching the property name rather than the constant name.
        /// </summary>
        private const string MailserverProxyProtocolKey = @"MailserverProxyProtocolType";
        private const string WebserviceProfilKey = @"WebserviceProfil";
        private const string WebserviceKennungKey = @"WebserviceKennung";
        private const string WebservicePasswortKey = @"WebservicePasswort";
        /// <summary>
        /// Key text uses "URL" in upper case, while the property that reads it is spelled
        /// WebserviceUrl; the stored key follows this constant, not the property.
        /// </summary>
        private const string WebserviceURLKey = @"WebserviceURL";
        private const string Lizenznehmer_VornameKey = @"Lizenznehmer_Vorname";
        private const string Lizenznehmer_NameKey = @"Lizenznehmer_Name";
        private const string Lizenznehmer_EmailKey = @"Lizenznehmer_Email";
        private const string Lizenznehmer_KeyKey = @"Lizenznehmer_Key";
        /// <summary>
        /// Unlike the other constants this one ends in "_key", but only its string value matters
        /// for storage.
        /// </summary>
        private const string Lizenznehmer_EmailverificationCode_key = @"Lizenznehmer_EmailverificationCode";
        /// <summary>
        /// Only read by the getter-only SupportMailAddress property, so this class never writes a
        /// value under this key.
        /// </summary>
        private const string SupportMailAddressKey = @"SupportMailAddress";

        /// <summary>
        /// The base constructor runs before the body, so the settings store for AppName is already
        /// set up when the body reads "GUI_Language" from it.
        /// </summary>
        public FastForwardSettings(string AppName)
            : base(AppName)
        {
            // The tracer is disposed when the block exits, so the traced span covers only the
            // language setup below.
            using (LogManager.GetTracer(_logger))
            {
                // DialogManager.Instanz must already be able to supply an IResourceManager when
                // this constructor runs, which ties the creation order of the settings object to
                // the dialog manager's setup.
                IResourceManager resourceManager =
                    DialogManager.Instanz.GetRootService<IResourceManager>();
                // The language key is a literal used only here and is separate from IsoCodeKey. If
                // "GUI_Language" is absent, "en" is passed to String2ISOCode. The language is
                // applied once, so later writes to "GUI_Language" or to IsoCode do not change the
                // resource manager's language through this class.
                resourceManager.Language =
                    resourceManager.String2ISOCode(GetString("GUI_Language", "en"));
            }
        }

        /// <summary>
        /// Stored as a plain string under "IsoCode". Writing it only updates the store; it does not
        /// call String2ISOCode and does not touch the resource manager set up in the constructor.
        /// </summary>
        public string IsoCode
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(IsoCodeKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(IsoCodeKey, value);
                }
            }
        }

        /// <summary>
        /// Whole-number setting read through GetInt; what it returns when no value was ever stored
        /// depends on the base class, not on this property.
        /// </summary>
        public int AnzahlElementeProMail
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetInt(AnzahlElementeProMailKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetInt(AnzahlElementeProMailKey, value);
                }
            }
        }

        public string XmlExportVerzeichnis
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(XmlExportVerzeichnisKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(XmlExportVerzeichnisKey, value);
                }
            }
        }

        /// <summary>
        /// This property and MailFromAddress go through the Crypted accessors, so the stored entry
        /// is written by SetStringCrypted and must be read back by GetStringCrypted. Switching
        /// either property to the plain pair would read existing entries in a different way.
        /// </summary>
        public string MailReceipientAddress
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // The tracer scope closes as the method returns, after GetStringCrypted has
                    // produced the value.
                    return GetStringCrypted(MailReceipientAddressKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailReceipientAddressKey, value);
                }
            }
        }

        public string MailFromAddress
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(MailFromAddressKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailFromAddressKey, value);
                }
            }
        }

        /// <summary>
        /// Boolean flag stored on its own; setting it does not clear or change Mailserver,
        /// MailserverPort or the other mail server entries, which keep their stored values.
        /// </summary>
        public bool UseOutlookAsMailserver
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetBool(UseOutlookAsMailserverKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetBool(UseOutlookAsMailserverKey, value);
                }
            }
        }

        /// <summary>
        /// The proxy flag does not gate the proxy getters: MailserverProxy, MailserverProxyPort,
        /// MailserverProxyUser, MailserverProxyPass and MailserverProxyProtocolType return their
        /// stored values whether this is true or false.
        /// </summary>
        public bool UseMailserverProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetBool(UseMailserverProxyKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetBool(UseMailserverProxyKey, value);
                }
            }
        }

        /// <summary>
        /// Plain string under "Mailserver"; the matching port, user and password are kept under
        /// their own keys and read separately.
        /// </summary>
        public string Mailserver
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(MailserverKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(MailserverKey, value);
                }
            }
        }

        /// <summary>
        /// The update service entries form a group: this address, the proxy address, the proxy
        /// flag, the proxy Kennung and the proxy password, each under its own key.
        /// </summary>
        public string UpdateService
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(UpdateServiceKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(UpdateServiceKey, value);
                }
            }
        }

        public string UpdateServiceProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(UpdateServiceProxyKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(UpdateServiceProxyKey, value);
                }
            }
        }

        /// <summary>
        /// Stored independently of UpdateServiceProxy, so the proxy address is kept while this flag
        /// is false.
        /// </summary>
        public bool UseUpdateServiceProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetBool(UseUpdateServiceProxyKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetBool(UseUpdateServiceProxyKey, value);
                }
            }
        }

        /// <summary>
        /// Read and written with the plain GetString/SetString pair, while the matching
        /// UpdateServiceProxyPasswort uses the Crypted pair.
        /// </summary>
        public string UpdateServiceProxyKennung
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(UpdateServiceProxyKennungKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(UpdateServiceProxyKennungKey, value);
                }
            }
        }

        /// <summary>
        /// Uses the Crypted accessors under "UpdateServiceProxyPasswort"; a value must be written
        /// through this setter for this getter to read it in the same form.
        /// </summary>
        public string UpdateServiceProxyPasswort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(UpdateServiceProxyPasswortKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(UpdateServiceProxyPasswortKey, value);
                }
            }
        }

        /// <summary>
        /// Whole number via GetInt; this class sets no unit or range, so whoever uses it decides
        /// how the number is interpreted.
        /// </summary>
        public int TimeoutWebservice
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetInt(TimeoutWebserviceKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetInt(TimeoutWebserviceKey, value);
                }
            }
        }

        /// <summary>
        /// The mail server user and password, like the proxy user and password below, both use the
        /// Crypted accessor pair.
        /// </summary>
        public string MailserverUser
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(MailserverUserKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailserverUserKey, value);
                }
            }
        }

        public string MailserverPass
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(MailserverPassKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailserverPassKey, value);
                }
            }
        }

        /// <summary>
        /// Stored with GetInt/SetInt; no check here limits it to a valid port range, so any int
        /// passed to the setter is written as given.
        /// </summary>
        public int MailserverPort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetInt(MailserverPortKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetInt(MailserverPortKey, value);
                }
            }
        }

        /// <summary>
        /// Proxy host as a plain string; its port, user, password and protocol type are separate
        /// keys that are read and written independently.
        /// </summary>
        public string MailserverProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(MailserverProxyKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(MailserverProxyKey, value);
                }
            }
        }

        /// <summary>
        /// Same as MailserverPort: any int is stored without a range check.
        /// </summary>
        public int MailserverProxyPort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetInt(MailserverProxyPortKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetInt(MailserverProxyPortKey, value);
                }
            }
        }

        public string MailserverProxyUser
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(MailserverProxyUserKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailserverProxyUserKey, value);
                }
            }
        }

        public string MailserverProxyPass
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(MailserverProxyPassKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(MailserverProxyPassKey, value);
                }
            }
        }

        /// <summary>
        /// Stored as a plain string under "SmtpLogFileName"; this class does not check whether the
        /// name refers to a path.
        /// </summary>
        public string SmtpLogFileName
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(SmtpLogFileNameKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(SmtpLogFileNameKey, value);
                }
            }
        }

        /// <summary>
        /// Kept as free text, not an enum, so any string can be stored and read back unchanged;
        /// turning it into a type happens outside this class.
        /// </summary>
        public string SmtpAuthenticationType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(SmtpAuthenticationTypeKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(SmtpAuthenticationTypeKey, value);
                }
            }
        }

        /// <summary>
        /// Like SmtpAuthenticationType, a plain string with no validation at this level.
        /// </summary>
        public string SmtpConnectType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(SmtpConnectTypeKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(SmtpConnectTypeKey, value);
                }
            }
        }

        /// <summary>
        /// Stored under "MailserverProxyProtocolType" through MailserverProxyProtocolKey; like the
        /// other proxy values, it is returned regardless of UseMailserverProxy.
        /// </summary>
        public string MailserverProxyProtocolType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(MailserverProxyProtocolKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(MailserverProxyProtocolKey, value);
                }
            }
        }

        /// <summary>
        /// The webservice entries (profile, Kennung, password, URL) are separate keys; only the
        /// password goes through the Crypted accessors.
        /// </summary>
        public string WebserviceProfil
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(WebserviceProfilKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(WebserviceProfilKey, value);
                }
            }
        }

        public string WebserviceKennung
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(WebserviceKennungKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(WebserviceKennungKey, value);
                }
            }
        }

        /// <summary>
        /// Crypted pair under "WebservicePasswort"; WebserviceKennung alongside it uses the plain
        /// pair.
        /// </summary>
        public string WebservicePasswort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetStringCrypted(WebservicePasswortKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetStringCrypted(WebservicePasswortKey, value);
                }
            }
        }

        /// <summary>
        /// The property name uses "Url", but the key read and written is WebserviceURLKey, whose
        /// text is "WebserviceURL".
        /// </summary>
        public string WebserviceUrl
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(WebserviceURLKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(WebserviceURLKey, value);
                }
            }
        }

        /// <summary>
        /// The Lizenznehmer_ properties all use the plain GetString/SetString pair under keys that
        /// match their names.
        /// </summary>
        public string Lizenznehmer_Vorname
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(Lizenznehmer_VornameKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(Lizenznehmer_VornameKey, value);
                }
            }
        }

        public string Lizenznehmer_Name
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(Lizenznehmer_NameKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(Lizenznehmer_NameKey, value);
                }
            }
        }

        public string Lizenznehmer_Email
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(Lizenznehmer_EmailKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(Lizenznehmer_EmailKey, value);
                }
            }
        }

        /// <summary>
        /// Plain string under "Lizenznehmer_Key"; the key constant's identifier repeats "Key"
        /// because the property itself is named Lizenznehmer_Key.
        /// </summary>
        public string Lizenznehmer_Key
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(Lizenznehmer_KeyKey);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(Lizenznehmer_KeyKey, value);
                }
            }
        }


        /// <summary>
        /// Stored under "Lizenznehmer_EmailverificationCode" via a constant whose name ends in
        /// "_key"; reads and writes are plain strings like the other Lizenznehmer_ values.
        /// </summary>
        public string Lizenznehmer_EmailverificationCode
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return GetString(Lizenznehmer_EmailverificationCode_key);
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    SetString(Lizenznehmer_EmailverificationCode_key, value);
                }
            }
        }

        /// <summary>
        /// Getter only: this class never writes this key, so the property can only return a value
        /// that was put into the store by some other path.
        /// </summary>
        public string SupportMailAddress
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Reads with GetString and no fallback argument, unlike the constructor's
                    // "GUI_Language" read, so a missing entry gives whatever the base class
                    // returns by default.
                    return GetString(SupportMailAddressKey);
                }
            }
        }
    }
}
