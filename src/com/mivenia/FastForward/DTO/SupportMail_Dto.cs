/*
 * Holds the input of a support-mail form (message text, sender, mail server, preview flag) and the
 * checks run on it. Each check carries a ValidationMethod attribute that gives its severity, the
 * properties it relates to and a resource message key. Every check except Check_Nachricht passes
 * at once while Vorschau is true, so the sender, server, network and server-configuration rules
 * apply only when preview is off. The server-related checks fetch settings from the dialog
 * manager's root services on each call, and the UseOutlookAsMailserver setting lets them pass.
 */
using System;
using com.mivenia.framework.gui.validation;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    public class SupportMail_Dto
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(SupportMail_Dto));

        private string _absender = "fastforward-support@mivenia.com";
        private string _mailserver = "smtp.telekom.de";
        /// <summary>
        /// Preview starts on, so a new instance passes every Vorschau-gated check until Vorschau is
        /// set to false.
        /// </summary>
        private bool _bVorschau = true;
        /// <summary>
        /// The default message is a non-empty template with two prompts, so Check_Nachricht passes
        /// on a fresh instance.
        /// </summary>
        private string _nachricht = "Beschreibung des Problems: \r\n\r\nWie kann der Fehler reproduziert werden: \r\n";

        public string Nachricht
        {
            get { using (LogManager.GetTracer(_logger)) return _nachricht; }
            set { using (LogManager.GetTracer(_logger)) _nachricht = value; }
        }
        public string Absender
        {
            get { using (LogManager.GetTracer(_logger)) return _absender; }
            set { using (LogManager.GetTracer(_logger)) _absender = value; }
        }
        public string Mailserver
        {
            get { using (LogManager.GetTracer(_logger)) return _mailserver; }
            set { using (LogManager.GetTracer(_logger)) _mailserver = value; }
        }
        public bool Vorschau
        {
            get { using (LogManager.GetTracer(_logger)) return _bVorschau; }
            set { using (LogManager.GetTracer(_logger)) _bVorschau = value; }
        }

        /// <summary>
        /// Error severity, reported against both Absender and Vorschau, because changing either one
        /// can change the result.
        /// </summary>
        [ValidationMethod(Severity.Error, 
        new string[] {"Absender", "Vorschau"}, 
        ResourceMessageTemplate="bei_mailversandt_muss_absender_angegeben_sein")]
        public ValidationMethodResult Check_Absender()
        {
            using(LogManager.GetTracer(_logger))
            {
            if (_bVorschau) return new ValidationMethodResult(true);
            // Passes only if the sender is non-empty, is not the placeholder prompt text, and
            // passes StringManipulation.CheckEmailAddress; Length is read first, so _absender must
            // not be null here.
            return new ValidationMethodResult((_absender.Length > 0 
                && _absender.Equals("schreiben Sie hier Ihre Absenderadresse") == false
                && StringManipulation.CheckEmailAddress(_absender)));
            }
        }

        [ValidationMethod(Severity.Error,
        new string[] {"Mailserver", "Vorschau" }, 
        ResourceMessageTemplate="mailversand_nur_bei_konfiguriertem_mailserver_moeglich")]
        public ValidationMethodResult Check_Mailserver()
        {
            using(LogManager.GetTracer(_logger))
            {
            if (_bVorschau) return new ValidationMethodResult(true);

            IEinstellungenDTOService einstellungenService 
                = DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
            // When the settings use Outlook as mail server, the server field on this form is not
            // needed, so the check passes.
            if (einstellungenService.TO_Einstellungen.UseOutlookAsMailserver == true) 
                return new ValidationMethodResult(true);
            
            // Only rejects an empty value or the placeholder prompt; the server name's format is
            // not checked.
            return new ValidationMethodResult((_mailserver.Length > 0 
                && _mailserver.Equals("schreiben Sie hier Ihren Mailserver") == false));
            }
        }

        [ValidationMethod(Severity.Warning,
        new string[] {"Vorschau" },
        ResourceMessageTemplate = "mailversand_nur_bei_netzverbindung_moeglich")]
        public ValidationMethodResult Check_Email_And_Network()
        {
            using (LogManager.GetTracer(_logger))
            {
            if (_bVorschau) return new ValidationMethodResult(true);

            // The network service is taken from DialogManagerBase.Instanz, while the settings
            // checks use DialogManager.Instanz.
            INetworkConnectionAvailability network_service
                = DialogManagerBase.Instanz.GetRootService<INetworkConnectionAvailability>();
            return new ValidationMethodResult(network_service.IsOnline);
            }
        }

        [ValidationMethod(Severity.Warning,
        new string[] {"Vorschau", "Mailserver"}, 
        ResourceMessageTemplate="mailversand_nur_bei_konfiguriertem_mailserver_moeglich")]
        public ValidationMethodResult Check_Email_And_Mailserver()
        {
            using(LogManager.GetTracer(_logger))
            {
            if (_bVorschau) return new ValidationMethodResult(true);

            IEinstellungenDTOService einstellungenService 
                = DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
            if (einstellungenService.TO_Einstellungen.UseOutlookAsMailserver == true) 
                return new ValidationMethodResult(true);

            // Unlike Check_Mailserver, which checks this form's own field, this checks the mail
            // server state reported by the settings service.
            return new ValidationMethodResult(einstellungenService.isMailServerConfigured);
            }
        }

        [ValidationMethod(Severity.Warning,
        new string[] {"Nachricht"},
        ResourceMessageTemplate="es_muss_eine_nachricht_angegeben_werden")]
        public ValidationMethodResult Check_Nachricht()
        {
            // Not gated by Vorschau, so a null or empty message is reported as a warning even in
            // preview.
            using (LogManager.GetTracer(_logger))
            return new ValidationMethodResult((_nachricht != null && _nachricht.Length > 0));
        }
    }
}
