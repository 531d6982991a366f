using System;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.framework.gui.validation;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    /// <summary>
    /// Enthält alle Einstellungen der Anwendung.
    /// Einstellungen werden in den Einstellungen des Benutzers gespeichert.
    /// </summary>
    public class Einstellungen_Dto
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Einstellungen_Dto)); 

         #region IletterPortoSettings
        /// <summary>
        /// Mailserver Proxy wird verwendet ja/nein
        /// </summary>
        public bool UseMailserverProxy
        {

            get
            {
                using (LogManager.GetTracer(_logger))
                    return _useMailserverProxy;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _useMailserverProxy = value;
            }
        }

        /// <summary>
        /// Outlook wird als Mailserver verwendet ja / nein
        /// </summary>
        public bool UseOutlookAsMailserver
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _useOutlookAsMailserver;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _useOutlookAsMailserver = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.IsoCode"/>
        /// </summary>
        public string IsoCode
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _isoCode;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _isoCode = value;
            }
        }

        /// <summary>
        /// Timeout des Webservices in ms
        /// </summary>
        [Range(1000, 100000, Severity = Severity.Error)]
        public int TimeoutWebservice
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _timeoutWebservice;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _timeoutWebservice = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.UpdateService"/>
        /// </summary>
        public string UpdateService
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _updateService;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _updateService = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.UseUpdateServiceProxy"/>
        /// </summary>
        public bool UseUpdateServiceProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _useUpdateServiceProxy;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _useUpdateServiceProxy = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxy"/>
        /// </summary>
        public string UpdateServiceProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _updateServiceProxy;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _updateServiceProxy = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxyKennung"/>
        /// </summary>
        public string UpdateServiceProxyKennung
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _updateServiceProxyKennung;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _updateServiceProxyKennung = value;
            }
        }

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxyPasswort"/>
        /// </summary>
        public string UpdateServiceProxyPasswort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _updateServiceProxyPasswort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _updateServiceProxyPasswort = value;
            }
        }
        /// <summary>
        /// Wiederholung des Passworts für den UpdateService Proxy
        /// </summary>
        public string UpdateServiceProxyPasswort_WDH
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _updateServiceProxyPasswort_WDH;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _updateServiceProxyPasswort_WDH = value;
            }
        }

        /// <summary>
        /// Webdienstprofil des Benutzers
        /// </summary>
        [Mandatory]
        public string WebserviceProfil
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _profil;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _profil = value;
            }
        }

        /// <summary>
        /// Pfadangabe des XMLExportVerzeichnisses
        /// </summary>
        [Mandatory][DirectoryMustExist]
        public string XmlExportVerzeichnis
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _xmlExportVerzeichnis;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _xmlExportVerzeichnis = value;
            }
        }

        /// <summary>
        /// Anzahl der Elemente je E-Mail
        /// </summary>
        [Range(1, 20, Severity = Severity.Information)]
        public int AnzahlElementeProEmail
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _nAnzahlElementeProEmail;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _nAnzahlElementeProEmail = value;
            }
        }

        /// <summary>
        /// Benutzerkennung des Mailservers
        /// </summary>
        public string MailserverUser
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverKennung;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverKennung = value;
            }
        }

        /// <summary>
        /// Mailserver-Passwort
        /// </summary>
        public string MailserverPass
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverPasswort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverPasswort = value;
            }
        }

        /// <summary>
        /// Wiederholung des Mailserver-Passworts
        /// </summary>
        public string MailserverPassWDH
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverPasswortWDH;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverPasswortWDH = value;
            }
        }

        /// <summary>
        /// Überprüfung, ob die Passwörter identisch sind
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Error, new string[] {"MailserverPass", "MailserverPassWDH"}, ResourceMessageTemplate = "passwort_und_wiederholung_muessen_identisch_sein")]
        public ValidationMethodResult Compare_MailserverPasswort()
        {

            using (LogManager.GetTracer(_logger))
            {
                // wenn Outlook als Mailserver verwendet wird
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);


                // wenn eines der zu überprüfenden Felder leer ist, wird nicht verglichen
                if (_mailserverPasswort == null || _mailserverPasswort.Length == 0 || _mailserverPasswortWDH == null || _mailserverPasswortWDH.Length == 0)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(_mailserverPasswort.Equals(_mailserverPasswortWDH));

            }
        }

        /// <summary>
        /// prüft, ob nur ein Passwortfeld leer ist
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailserverPass", "MailserverPassWDH" }, ResourceMessageTemplate = "passwort_und_wiederholung_muessen_identisch_sein")]
        public ValidationMethodResult Compare_MailserverPasswort_Empty()
        {
            using (LogManager.GetTracer(_logger))
            {
                // wenn Outlook als Mailserver verwendet wird
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);


                // wenn beide Passwortfelder leer sind, so ist das in Ordnung
                if (_mailserverPasswort == null ||  _mailserverPasswort.Length == 0)
                    if (_mailserverPasswortWDH == null || _mailserverPasswortWDH.Length == 0)
                        return new ValidationMethodResult(true);


                // wenn nur eines der beiden Passwortfelder gefüllt ist -> Fehler
                if ( ( _mailserverPasswort != null && _mailserverPasswort.Length >= 0 ) && ( _mailserverPasswortWDH == null || _mailserverPasswortWDH.Length == 0))
                    return new ValidationMethodResult(false);
                if (( _mailserverPasswortWDH != null && _mailserverPasswortWDH.Length >= 0 ) && ( _mailserverPasswort == null || _mailserverPasswort.Length == 0 ))
                    return new ValidationMethodResult(false);

                return new ValidationMethodResult(true);
            }
        }


        /// <summary>
        /// Mailserverpfad
        /// </summary>
        public string Mailserver
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserver;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserver = value;
            }
        }

        /// <summary>
        /// Überprüft, ob der Mailserver angegeben wurde
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "Mailserver" }, ResourceMessageTemplate = "kein_mailserver")]
        public ValidationMethodResult CheckMailserver()
        {
            using (LogManager.GetTracer(_logger))
            {

                // Outlook verwendet die E-Mails aus Outlook => muss nicht überprüft werden
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);

                if (_mailserver != null && _mailserver.Length > 0)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(false);


            }
        }


        /// <summary>
        /// Überprüft, ob der Mailserveruser angegeben wurde
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailserverUser" }, ResourceMessageTemplate = "kein_mailserver_user")]
        public ValidationMethodResult CheckMailserverUser()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Outlook verwendet die E-Mails aus Outlook => muss nicht überprüft werden
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);
                if (_mailserverKennung != null && _mailserverKennung.Length > 0)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(false);

            }
        }

        /// <summary>
        /// Überprüft, ob das Passwort gefüllt wurde
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailserverPass" }, ResourceMessageTemplate = "kein_mailserver_pass")]
        public ValidationMethodResult CheckMailserverPass()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Outlook verwendet die E-Mails aus Outlook => muss nicht überprüft werden
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);
                if (_mailserverPasswort != null && _mailserverPasswort.Length > 0)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(false);

            }
        }

        /// <summary>
        /// Authentifizierungsmodus
        /// </summary>
        public SmtpAuthenticationType SmtpAuthenticationType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _authenticationType;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _authenticationType = value;
            }
        }

        /// <summary>
        /// Empfängeradresse der Mail
        /// </summary>
        public string MailReceipientAddress
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailAdresseEmpfaenger;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailAdresseEmpfaenger = value;
            }
        }

        /// <summary>
        /// Überprüft die E-Mail-Empfängeradresse anhand eines regulären Ausdrucks
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailReceipientAddress" }, ResourceMessageTemplate = "ungueltige_emailadresse")]
        public ValidationMethodResult CheckMailAddressReceipient()
        {
            using (LogManager.GetTracer(_logger))
                return new ValidationMethodResult(
                     StringManipulation.CheckEmailAddress(_mailAdresseEmpfaenger));
        }

        /// <summary>
        /// Absenderadresse der Email
        /// </summary>
        public string MailFromAddress
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailAdresseAbsender;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailAdresseAbsender = value;
            }
        }

        /// <summary>
        /// Überprüft die E-Mail-Absenderadresse anhand eines regulären Ausdrucks
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailFromAddress" }, ResourceMessageTemplate = "ungueltige_emailadresse")]
        public ValidationMethodResult CheckMailAddressSender()
        {
            using (LogManager.GetTracer(_logger))
                return new ValidationMethodResult(
                     StringManipulation.CheckEmailAddress(_mailAdresseAbsender));
        }

        /// <summary>
        /// Portnummer des Mailservers. Wird immer verwendet, wenn Outlook nicht verwendet wird.
        /// </summary>
        public int MailserverPort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverPort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverPort = value;
            }
        }

        /// <summary>
        /// Speicherort der SMTPLogdatei
        /// </summary>
        public string SmtpLogFileName
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverSMTPLogfile;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverSMTPLogfile = value;
            }
        }

        /// <summary>
        /// Auswahl des SMTP-Verbindungsaufbaus
        /// </summary>
        public SMTPConnectType SmtpConnectType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _mailserverSMTPConnectType;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _mailserverSMTPConnectType = value;
            }
        }

        /// <summary>
        /// Benutzerkennung des Proxyservers für den Mailserver
        /// </summary>
        public string MailserverProxyUser
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyKennung;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyKennung = value;
            }
        }

        /// <summary>
        /// Passwort des Proxyservers für den Mailserver
        /// </summary>
        public string MailserverProxyPass
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyPasswort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyPasswort = value;
            }
        }

        /// <summary>
        /// Wiederholung des Passwortes des Proxyservers für den Mailserver
        /// </summary>
        public string MailserverProxyPassWDH
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyPasswortWDH;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyPasswortWDH = value;
            }
        }

        /// <summary>
        /// Überprüft, ob das Passwort mit der Passwortwiederholung identisch ist
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Error, new string[] { "MailserverProxyPass", "MailserverProxyPassWDH" }, MessageTemplate = "Passwort und Wiederholung müssen identisch sein")]
        public ValidationMethodResult Compare_ProxyPasswort()
        {
            using (LogManager.GetTracer(_logger))
            {
                // der Mailserverproxy wird nicht verwendet -> Überprüfung muss nicht stattfinden	
                if (!_useMailserverProxy)
                    return new ValidationMethodResult(true);

                // eines der Felder ist null -> es wird nicht verglichen
                if (_proxyPasswort == null || _proxyPasswortWDH == null)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(_proxyPasswort.Equals(_proxyPasswortWDH));

            }
        }





        /// <summary>
        /// Portnummer des Proxyservers für den Mailserver
        /// </summary>
        public int MailserverProxyPort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyPort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyPort = value;
            }
        }

        /// <summary>
        /// Pfadangabe des Proxyservers für den Mailserver
        /// </summary>
        public string MailserverProxy
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyMailserver;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyMailserver = value;
            }
        }

        /// <summary>
        /// Protokoll des Proxyservers für den Mailserver
        /// </summary>
        public MailserverProxyProtocolType MailserverProxyProtocolType
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _proxyProtocolType;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _proxyProtocolType = value;
            }
        }

        /// <summary>
        /// Kennung des Benutzers für den Webdiensteinstiegspunkt
        /// </summary>
        public string WebserviceKennung
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _webserviceKennung;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _webserviceKennung = value;
            }
        }

        /// <summary>
        /// Passwort für den Webdiensteinstiegspunkt
        /// </summary>
        public string WebservicePasswort
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _webservicePasswort;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _webservicePasswort = value;
            }
        }

        /// <summary>
        /// Wiederholung des Passworts für den Webdiensteinstiegspunkt
        /// </summary>
        public string WebservicePasswortWDH
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _webservicePasswortWDH;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _webservicePasswortWDH = value;
            }
        }

        /// <summary>
        /// Überprüft, ob die Passwörter identisch sind
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Error, new string[] { "WebservicePasswort", "WebservicePasswortWDH" }, MessageTemplate = "Passwort und Wiederholung müssen identisch sein")]
        public ValidationMethodResult Compare_WebservicePasswort()
        {
            using (LogManager.GetTracer(_logger))
            {
                // eines der Felder ist null -> es wird nicht verglichen
                if (_webservicePasswort == null || _webservicePasswortWDH == null)
                    return new ValidationMethodResult(true);

                return new ValidationMethodResult(_webservicePasswort.Equals(_webservicePasswortWDH));

            }
        }

        /// <summary>
        /// Überprüft, ob FromEmailAddress gültig ist
        /// Wird immer verwendet, wenn Outlook nicht verwendet wird.
        /// </summary>
        /// <returns></returns>
        [ValidationMethod(Severity.Warning, new string[] { "MailFromAddress" }, MessageTemplate = "Emailadresse wird zum Registrieren und zum Versenden von Outlookelementen benötigt")]
        public ValidationMethodResult Check_EmailAbsender()
        {
            using (LogManager.GetTracer(_logger))
            {
                // wenn das Optionsfeld 'Outlook als Mailserver' ausgewählt ist, dann muss diese Einstellung nicht überprüft werden
                if (_useOutlookAsMailserver)
                    return new ValidationMethodResult(true);

                if (_mailAdresseAbsender == null || _mailAdresseAbsender.Length < 2)
                    return new ValidationMethodResult(false);

                return new ValidationMethodResult(
                     StringManipulation.CheckEmailAddress(_mailAdresseAbsender));
            }
        }

        /// <summary>
        /// Adresse des Webdiensteinstiegspunkes
        /// </summary>
        public string WebserviceUrl
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _webserviceUrl;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _webserviceUrl = value;
            }
        }

        /// <summary>
        /// Vorname des Lizenznehmers
        /// </summary>
        public string Lizenznehmer_Vorname
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _Lizenznehmer_Vorname;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _Lizenznehmer_Vorname = value;
            }
        }

        /// <summary>
        /// Nachname des Lizenznehmers
        /// </summary>
        public string Lizenznehmer_Name
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _Lizenznehmer_Name;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _Lizenznehmer_Name = value;
            }
        }

        /// <summary>
        /// Registrierungsschlüssel des Benutzers
        /// </summary>
        public string Lizenznehmer_Key
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _Lizenznehmer_Key;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _Lizenznehmer_Key = value;
            }
        }

        /// <summary>
        /// EmailBestätigungscode des Lizenznehmers
        /// </summary>
        public string Lizenznehmer_EmailverificationCode
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _Lizenznehmer_EmailverificationCode;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _Lizenznehmer_EmailverificationCode = value;
            }
        }
 
        #endregion






        #region GetSet_Funktionen


        /// <summary>
        /// Webdienstprofil des Benutzers
        /// </summary>
        private string _profil;




        /// <summary>
        /// Pfadangabe des XMLExportVerzeichnisses
        /// </summary>
        private string _xmlExportVerzeichnis;



        /// <summary>
        /// Anzahl der Elemente je E-Mail
        /// </summary>
        private int _nAnzahlElementeProEmail;



        #region Constructor
        public Einstellungen_Dto()
        {
        }
        #endregion








        #region IletterPortoSettings















        #region combi-private-methods

        /// <summary>
        /// Einstellungen des Mailservers
        /// </summary>
        #region Mailserver_Get-Set-Methoden

        /// <summary>
        /// Outlook wird als Mailserver verwendet ja / nein
        /// </summary>
        private bool _useOutlookAsMailserver;



        /// <summary>
        /// Mailserver Proxy wird verwendet ja/nein
        /// </summary>
        private bool _useMailserverProxy;

        /// <summary>
        /// Mailserver-UID
        /// </summary>
        private string _mailserverKennung;



        /// <summary>
        /// Mailserver-Passwort
        /// </summary>
        private string _mailserverPasswort;



        /// <summary>
        /// Mailserver-Passwort-Wiederholung
        /// </summary>
        private string _mailserverPasswortWDH;



        /// <summary>
        /// Mailserver (Kann ohne Port-Adresse angegeben werden)
        /// </summary>
        private string _mailserver;



        /// <summary>
        /// Empfängeradresse der Mail
        /// </summary>
        private string _mailAdresseEmpfaenger;



        /// <summary>
        /// Absenderadresse der Email
        /// </summary>
        private string _mailAdresseAbsender;



        /// <summary>
        /// Portnummer des Mailservers. Wird immer verwendet, wenn Outlook nicht verwendet wird.
        /// </summary>
        private int _mailserverPort;



        /// <summary>
        /// Speicherort der SMTPLogdatei
        /// </summary>
        private string _mailserverSMTPLogfile;

        /// <summary>
        /// Authentifizierungsmodus
        /// </summary>
        SmtpAuthenticationType _authenticationType = new SmtpAuthenticationType();


        /// <summary>
        /// Auswahl des SMTP-Verbindungsaufbaus
        /// </summary>
        SMTPConnectType _mailserverSMTPConnectType = new SMTPConnectType();




        /// <summary>
        /// Benutzerkennung des Proxyservers für den Mailserver
        /// </summary>
        private string _proxyKennung;



        /// <summary>
        /// Passwort des Proxyservers für den Mailserver
        /// </summary>
        private string _proxyPasswort;



        /// <summary>
        /// Wiederholung des Passworts des Proxyservers für den Mailserver
        /// </summary>
        private string _proxyPasswortWDH;



        /// <summary>
        /// Portnummer des Proxyservers für den Mailserver
        /// </summary>
        private int _proxyPort;



        /// <summary>
        /// Pfadangabe des Proxyservers für den Mailserver
        /// </summary>
        private string _proxyMailserver;



        /// <summary>
        /// Protokoll des Proxyservers für den Mailserver
        /// </summary>
        MailserverProxyProtocolType _proxyProtocolType = new MailserverProxyProtocolType();



        #endregion


        /// <summary>
        /// Webdiensteinstiegspunkteinstellungen
        /// </summary>
        #region Webdiensteinstiegspunkt_Get-Set-Methoden


        /// <summary>
        /// Kennung des Benutzers für den Webdiensteinstiegspunkt
        /// </summary>
        private string _webserviceKennung;



        /// <summary>
        /// Passwort für den Webdiensteinstiegspunkt
        /// </summary>
        private string _webservicePasswort;



        /// <summary>
        /// Wiederholung des Passworts für den Webdiensteinstiegspunkt
        /// </summary>
        private string _webservicePasswortWDH;



        /// <summary>
        /// Adresse des Webdiensteinstiegspunktes
        /// </summary>
        private string _webserviceUrl;



        /// <summary>
        /// Vorname des Lizenznehmers
        /// </summary>
        private string _Lizenznehmer_Vorname;

        /// <summary>
        /// Nachname des Lizenznehmers
        /// </summary>
        private string _Lizenznehmer_Name;

        /// <summary>
        /// Registrierungsschlüssel des Benutzers
        /// </summary>
        private string _Lizenznehmer_Key;

        /// <summary>
        /// EmailBestätigungscode des Lizenznehmers
        /// </summary>
        private string _Lizenznehmer_EmailverificationCode;

        #endregion







        #region DTO-Eigenschaften

        /// <summary>
        /// <see cref="ISettings.IsoCode"/>
        /// </summary>
        private string _isoCode;

        /// <summary>
        /// <see cref="ISettings.UseUpdateServiceProxy"/>
        /// </summary>
        private bool _useUpdateServiceProxy;

        /// <summary>
        /// <see cref="ISettings.UpdateService"/>
        /// </summary>
        private string _updateService;

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxy"/>
        /// </summary>
        private string _updateServiceProxy;

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxyKennung"/>
        /// </summary>
        private string _updateServiceProxyKennung;

        /// <summary>
        /// <see cref="ISettings.UpdateServiceProxyPasswort"/>
        /// </summary>
        private string _updateServiceProxyPasswort;

        /// <summary>
        /// Wiederholung des Passworts für den UpdateService Proxy
        /// </summary>
        private string _updateServiceProxyPasswort_WDH;

        /// <summary>
        /// Timeout des Webservices in ms
        /// </summary>
        private int _timeoutWebservice;

        #endregion

        #endregion

        #endregion

        #endregion








        #region hilfsfunktionen

        /// <summary>
        /// Speichert die DTO in die Einstellungen
        /// </summary>
        /// <param name="settings"></param>
        public void SaveAppSettings(ref ISettings settings)
        {
            using (LogManager.GetTracer(_logger))
            {
                settings.AnzahlElementeProMail = AnzahlElementeProEmail;
                settings.MailFromAddress = MailFromAddress;
                settings.MailReceipientAddress = MailReceipientAddress;
                settings.UseOutlookAsMailserver = UseOutlookAsMailserver;
                settings.UseMailserverProxy = UseMailserverProxy;
                settings.Mailserver = Mailserver;
                settings.MailserverPass = MailserverPass;
                settings.MailserverPort = MailserverPort;
                settings.MailserverProxy = MailserverProxy;
                settings.MailserverProxyPass = MailserverProxyPass;
                settings.MailserverProxyPort = MailserverProxyPort;
                settings.MailserverProxyProtocolType =
                    MailserverProxyProtocolType.ToString();
                settings.MailserverProxyUser = MailserverProxyUser;
                settings.MailserverUser = MailserverUser;
                settings.SmtpAuthenticationType = SmtpAuthenticationType.ToString();
                settings.SmtpConnectType = SmtpConnectType.ToString();
                settings.SmtpLogFileName = SmtpLogFileName;
                settings.WebserviceKennung = WebserviceKennung;
                settings.WebservicePasswort = WebservicePasswort;
                settings.WebserviceProfil = WebserviceProfil;
                settings.WebserviceUrl = WebserviceUrl;
                settings.XmlExportVerzeichnis = XmlExportVerzeichnis;
                settings.UpdateService = UpdateService;
                settings.UseUpdateServiceProxy = UseUpdateServiceProxy;
                settings.UpdateServiceProxy = UpdateServiceProxy;
                settings.UpdateServiceProxyKennung = UpdateServiceProxyKennung;
                settings.UpdateServiceProxyPasswort = UpdateServiceProxyPasswort;
                settings.TimeoutWebservice = TimeoutWebservice;
                settings.IsoCode = IsoCode;
                settings.Lizenznehmer_Key = Lizenznehmer_Key;
                settings.Lizenznehmer_Name = Lizenznehmer_Name;
                settings.Lizenznehmer_Vorname = Lizenznehmer_Vorname;
                settings.Lizenznehmer_EmailverificationCode =
                    Lizenznehmer_EmailverificationCode;
            }
        }


        /// <summary>
        /// Lädt die DTO aus den Einstellungen
        /// </summary>
        /// <param name="settings"></param>
        public void LoadAppSettings(ISettings settings)
        {
            using (LogManager.GetTracer(_logger))
            {
                AnzahlElementeProEmail = settings.AnzahlElementeProMail;
                MailFromAddress = settings.MailFromAddress;
                MailReceipientAddress = settings.MailReceipientAddress;
                UseMailserverProxy = settings.UseMailserverProxy;
                UseOutlookAsMailserver = settings.UseOutlookAsMailserver;
                Mailserver = settings.Mailserver;
                MailserverPassWDH = MailserverPass = settings.MailserverPass;
                MailserverPort = settings.MailserverPort;
                MailserverProxy = settings.MailserverProxy;
                MailserverProxyPassWDH = MailserverProxyPass = settings.MailserverProxyPass;
                MailserverProxyPort = settings.MailserverProxyPort;
                MailserverProxyProtocolType =
                    new MailserverProxyProtocolType(settings.MailserverProxyProtocolType);
                MailserverProxyUser = settings.MailserverProxyUser;
                MailserverUser = settings.MailserverUser;
                SmtpAuthenticationType =
                    new SmtpAuthenticationType(settings.SmtpAuthenticationType);
                SmtpConnectType =
                    new SMTPConnectType(settings.SmtpConnectType);
                SmtpLogFileName = settings.SmtpLogFileName;
                WebserviceKennung = settings.WebserviceKennung;
                WebservicePasswortWDH = WebservicePasswort = settings.WebservicePasswort;
                WebserviceProfil = settings.WebserviceProfil;
                WebserviceUrl = settings.WebserviceUrl;
                XmlExportVerzeichnis = settings.XmlExportVerzeichnis;
                UpdateService = settings.UpdateService;
                UseUpdateServiceProxy = settings.UseUpdateServiceProxy;
                UpdateServiceProxy = settings.UpdateServiceProxy;
                UpdateServiceProxyKennung = settings.UpdateServiceProxyKennung;
                UpdateServiceProxyPasswort = settings.UpdateServiceProxyPasswort;
                TimeoutWebservice = settings.TimeoutWebservice;
                IsoCode = settings.IsoCode;
                Lizenznehmer_Key = settings.Lizenznehmer_Key;
                Lizenznehmer_Name = settings.Lizenznehmer_Name;
                Lizenznehmer_Vorname = settings.Lizenznehmer_Vorname;
                Lizenznehmer_EmailverificationCode =
                    settings.Lizenznehmer_EmailverificationCode;
            }
        }

        #endregion

    }
}
