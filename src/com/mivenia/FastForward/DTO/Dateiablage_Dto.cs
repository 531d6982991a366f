/*
 * Holds one set of file-filing choices (XML export, zipping attachments, sending by email, sender,
 * recipient and filing target) and checks whether they fit together. The constructor resolves
 * services from the dialog manager singleton and keeps them for the object's lifetime. Every
 * accessor and check opens a tracer scope on the shared logger. The check methods carry validation
 * attributes that give each one a severity, the properties it relates to and a message resource
 * key. They read the current field values together with the settings, network and current-dialog
 * state at the moment they run.
 */
using System;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.framework.common;

namespace com.mivenia.FastForward.DTO
{
    public class Dateiablage_Dto
    {
        #region Logging

        /// <summary>
        /// A single static logger is shared by all instances, so every tracer scope in the class
        /// reports under this type.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Dateiablage_Dto));

        #endregion
        #region Members
        /// <summary>
        /// This settings service is resolved once in the constructor, and Check_Absender reads its
        /// TO_Einstellungen on every call.
        /// </summary>
        private IEinstellungenDTOService _service;
        /// <summary>
        /// Check_Objects_Selection uses this to learn which business object belongs to the dialog
        /// that is current when the check runs.
        /// </summary>
        private ICurrentBOService _currentBOService;
        
        /// <summary>
        /// All three flags start false, so every email- and XML-dependent check passes until a flag
        /// is switched on.
        /// </summary>
        private bool _perEmailVersenden;
        private bool _alsXMLSpeichern;
        private bool _anhaengeZippen;

        /// <summary>
        /// Check_Ablage_XML and Check_Objects_Selection both compare this object's Value, so it
        /// starts as a fresh instance rather than null.
        /// </summary>
        private DateiablageType _ablage = new DateiablageType();
        /// <summary>
        /// Sender and recipient start as empty strings so that the Length tests in the checks can
        /// run before any value is assigned.
        /// </summary>
        private string _absender = "";
        private string _empfaenger = "";
        #endregion

        #region "Konstruktor"
        /// <summary>
        /// DialogManagerBase.Instanz must already be set up when this object is created, because
        /// both services are fetched here and never looked up again.
        /// </summary>
        public Dateiablage_Dto()
        {
            using (LogManager.GetTracer(_logger))
            {
                _currentBOService = DialogManagerBase.Instanz.GetService<ICurrentBOService>();
                _service = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
            }
        }
        #endregion

        #region Properties

        public bool AlsXMLSpeichern
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _alsXMLSpeichern;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _alsXMLSpeichern = value;
                }
            }
        }

        public string Absender
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _absender;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _absender = value;

                }
            }
        }
        public bool AnhaengeZippen
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _anhaengeZippen;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _anhaengeZippen = value;
                }
            }
        }

        public string Empfaenger
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _empfaenger;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _empfaenger = value;
                }
            }
        }

        public bool PerEmailVersenden
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _perEmailVersenden;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _perEmailVersenden = value;

                }
            }
        }

        /// <summary>
        /// The checks read Value from whatever object is assigned here, so replacing the object
        /// changes their results at the next validation.
        /// </summary>
        public DateiablageType Ablage
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _ablage;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _ablage = value;
                }
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Prueft ob der Absender angegeben ist, wenn die Datei per Email versandt wird.
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Error,
            "PerEmailVersenden",
            "Absender",
            ResourceMessageTemplate = "bei_mailversandt_muss_absender_angegeben_sein")]
        public ValidationMethodResult Check_Absender()
        {
            using (LogManager.GetTracer(_logger))
            {
                // With email off, no sender is needed and the check passes.
                if (!_perEmailVersenden)
                {
                    return new ValidationMethodResult(true);
                }
                // When Outlook acts as the mail server, the sender is not checked at all.
                if (_service.TO_Einstellungen.UseOutlookAsMailserver)
                {
                    return new ValidationMethodResult(true);
                }
                // Otherwise the sender must be non-empty and must not equal the placeholder text.
                // For example, email on, Outlook off and Absender "" gives false. Absender must
                // not be null here, because Length is read directly.
                return new ValidationMethodResult((_absender.Length > 0 && !_absender.Equals("Kein Absender konfiguriert")));
            }
        }

        /// <summary>
        /// Prueft ob der Empfaenger angegeben ist, wenn die Datei per Email versandt wird.
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Error,
            "PerEmailVersenden",
            "Empfaenger",
            ResourceMessageTemplate = "bei_mailversandt_muss_empfaenger_angegeben_sein")]
        public ValidationMethodResult Check_Empfaenger()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!_perEmailVersenden)
                {
                    return new ValidationMethodResult(true);
                }
                // Unlike the sender check, this one ignores the Outlook setting. With email on,
                // any non-empty recipient other than the placeholder text passes. For example, ""
                // or "Kein Empfänger konfiguriert" both give false.
                return new ValidationMethodResult((_empfaenger.Length > 0 && !_empfaenger.Equals("Kein Empfänger konfiguriert")));
            }
        }

        /// <summary>
        /// Prueft ob XML-Exports nur bei Ablage in Ordner moeglich sind
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Warning,
            "AlsXMLSpeichern",
            "Ablage",
            ResourceMessageTemplate = "xml_nur_bei_ablage_in_ordner")]
        public ValidationMethodResult Check_Ablage_XML()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!_alsXMLSpeichern)
                {
                    return new ValidationMethodResult(true);
                }
                // Only an active XML export is restricted: it passes only when the filing target
                // is Dateiablage_Ordner, and any other target yields this warning.
                return new ValidationMethodResult(_ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner);
            }
        }

        /// <summary>
        /// Prueft ob Netzverbindung vorhanden ist, falls Email-Versand aktiviert ist
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Warning,
            "PerEmailVersenden",
            ResourceMessageTemplate = "mailversand_nur_bei_netzverbindung_moeglich")]
        public ValidationMethodResult Check_Email_And_Network()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!_perEmailVersenden)
                {
                    return new ValidationMethodResult(true);
                }
                // The network service is looked up on each call rather than cached, so the result
                // reflects the online state at validation time.
                INetworkConnectionAvailability _networkService = DialogManagerBase.Instanz.GetRootService<INetworkConnectionAvailability>();
                bool isOnline = _networkService.IsOnline;
                // _perEmailVersenden is already known to be true at this point, so the result
                // equals isOnline.
                return new ValidationMethodResult(_perEmailVersenden && isOnline);
            }
        }

        /// <summary>
        /// Prueft ob Mailserver konfiguriert ist, falls Email-Versand aktiviert ist
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Warning,
            "PerEmailVersenden",
            ResourceMessageTemplate = "mailversand_nur_bei_konfiguriertem_mailserver_moeglich")]
        public ValidationMethodResult Check_Email_And_Mailserver()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!_perEmailVersenden)
                {
                    return new ValidationMethodResult(true);
                }
                // This lookup goes through DialogManager.Instanz on each call instead of reusing
                // the _service field.
                IEinstellungenDTOService service =
                    DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
                // As in the network check, the email flag is already true here, so the result is
                // simply isMailServerConfigured.
                return new ValidationMethodResult(_perEmailVersenden && service.isMailServerConfigured);
            }
        }

        /// <summary>
        /// Prueft ob bei Stapelverarbeitung die Ablage Anzeigen deaktiviert wurde
        /// </summary>
        [ValidationMethodAttribute(com.mivenia.framework.gui.validation.Severity.Error,
            "Ablage",
            ResourceMessageTemplate = "bei_stapelverarbeitung_darf_nur_anzeige_nicht_gewaehlt_werden")]
        public ValidationMethodResult Check_Objects_Selection()
        {
            using (LogManager.GetTracer(_logger))
            {
                // The current business object is determined for
                // DialogManagerBase.Instanz.CurrentDialog, so the outcome depends on which dialog
                // is active when validation runs.
                FastForwardDialogNames.FastForwardDialog currentBO = _currentBOService.GetCurrentBusinessObject(
                                    DialogManagerBase.Instanz.CurrentDialog);
                // In the Status and Batch dialogs, the display-only target
                // Dateiablage_Nur_Anzeigen is rejected with an error, and every other target
                // passes.
                if ((currentBO == FastForwardDialogNames.FastForwardDialog.Status)
                    || (currentBO == FastForwardDialogNames.FastForwardDialog.Batch))
                {
                    return new ValidationMethodResult(Ablage.Value != DateiablageType.Dateiablage.Dateiablage_Nur_Anzeigen);
                }
                else
                {
                    // Any other dialog accepts every filing target, including display-only.
                    return new ValidationMethodResult(true);
                }
            }
        }

        #endregion
    }
}
