/*
 * Loads the program settings from ISettings into one DTO when constructed and answers the licence
 * and mail-server questions from that DTO. The licence properties run the licence check again on
 * every read, so they follow edits to the licensee fields at once. ConfigureMailer copies the mail
 * settings into the static Mailer; the main window calls it once after registering the service,
 * and later edits to the DTO only reach Mailer when it is called again.
 */
#region Using Directives

using System;
using System.Reflection;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.web;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Interfaces;
using EASendMail;

#endregion

namespace com.mivenia.FastForward.Dialogs.Service
{
    /// <summary>
    /// Root service holding the program's settings (loaded from ISettings) and the licence state.
    /// </summary>
    public class EinstellungenDtoService : IEinstellungenDTOService
    {
        #region Constructors

        public EinstellungenDtoService(ISettings settings)
        {
            using (LogManager.GetTracer(_logger))
            {
                _dto = new Einstellungen_Dto();
                _dto.LoadAppSettings(settings);
                // Set only here and never cleared, so IsLoaded is true for every constructed
                // instance.
                _isLoaded = true;
            }
        }

        #endregion

        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(EinstellungenDtoService));

        private readonly Einstellungen_Dto _dto;
        private readonly bool _isLoaded;

        #endregion

        #region Properties

        public Einstellungen_Dto TO_Einstellungen
        {
            get { return _dto; }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        public bool IsDemo
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // The key is checked against the licensee's names, sender address and the
                    // major version of the running assembly, so a key checked against another
                    // major version counts as demo.
                    return !LicenseChecker.CheckLicense(_dto.Lizenznehmer_Vorname, _dto.Lizenznehmer_Name, _dto.MailFromAddress,
                        Assembly.GetExecutingAssembly().GetName().Version.Major, _dto.Lizenznehmer_Key);
                }
            }
        }

        public bool IsTemporaryLicense
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // a licence that runs out: licensed, and the key reports its running time as elapsed
                    return !IsDemo && new LicenseChecker(_dto.Lizenznehmer_Key).isElapsed;
                }
            }
        }

        public bool isMailServerConfigured
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Using Outlook as the mail server is enough by itself; otherwise both a
                    // non-empty server name and a sender address that passes the e-mail check are
                    // needed.
                    return _dto.UseOutlookAsMailserver
                        || (!string.IsNullOrEmpty(_dto.Mailserver) && StringManipulation.CheckEmailAddress(_dto.MailFromAddress));
                }
            }
        }

        #endregion

        #region Methods

        public void ConfigureMailer()
        {
            using (LogManager.GetTracer(_logger))
            {
                Mailer.UseOutlook = _dto.UseOutlookAsMailserver;
                Mailer.Server = _dto.Mailserver;
                Mailer.Port = _dto.MailserverPort;
                Mailer.User = _dto.MailserverUser;
                Mailer.Password = _dto.MailserverPass;
                // Enum.Parse throws ArgumentException if the stored text is not a member name of
                // the EASendMail enum, so the wrapper enums keep the same member names.
                Mailer.AuthType = (SmtpAuthType)Enum.Parse(typeof(SmtpAuthType), _dto.SmtpAuthenticationType.Text);
                Mailer.ConnectType = (SmtpConnectType)Enum.Parse(typeof(SmtpConnectType), _dto.SmtpConnectType.Text);
                // With the proxy disabled only the server is nulled; port, user, password and
                // protocol are still copied.
                Mailer.ProxyServer = _dto.UseMailserverProxy ? _dto.MailserverProxy : null;
                Mailer.ProxyPort = _dto.MailserverProxyPort;
                Mailer.ProxyUser = _dto.MailserverProxyUser;
                Mailer.ProxyPassword = _dto.MailserverProxyPass;
                Mailer.ProxyProtocol = (SocksProxyProtocol)Enum.Parse(typeof(SocksProxyProtocol), _dto.MailserverProxyProtocolType.Text);
                Mailer.LogFileName = _dto.SmtpLogFileName;
                _logger.Info("Mailer konfiguriert: " + (_dto.UseOutlookAsMailserver ? "Outlook" : _dto.Mailserver + ":" + _dto.MailserverPort));
            }
        }

        #endregion
    }
}
