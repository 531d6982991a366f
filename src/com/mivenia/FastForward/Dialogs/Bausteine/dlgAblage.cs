/*
 * Lets the user choose how an export is stored (folder, XML, zipped attachments, e-mail), then
 * starts the export for the wizard's current business object and takes back its result.
 * dlgAblage_Load resolves the services, subscribes to the adapter's events and fetches only the
 * DTO service that matches the current business object. FinishWizard saves the wizard state and
 * calls the matching Export* method, which copies that DTO's filter and storage options onto the
 * shared adapter _oA and starts it. Adapter events may arrive on another thread, so each handler
 * re-posts itself to the UI thread through _chkBoxEmail.BeginInvoke. oA_ErgebnistabelleErstellt
 * then stores the result table, writes the export timestamp and moves the wizard on. The Export*
 * methods read _einstellungenService, which only dlgAblage_Paint assigns, so the dialog must have
 * painted once and loaded once before FinishWizard runs.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.service;


using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Adapters;
using com.mivenia.FastForward.Dialogs.Management;



namespace com.mivenia.FastForward.Dialogs.Bausteine
{
    public partial class dlgAblage : CheckDirtyDialog, IWizardStepDialog
    {
        /// <summary>
        /// Shared by every member for the tracer scopes that wrap each method and for the Info and
        /// Error entries written during an export.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgAblage));

        /// <summary>
        /// Reports which business object the wizard is working on; every switch in this class
        /// branches on it, and it discards the stored result when the data turns dirty. Assigned in
        /// dlgAblage_Load.
        /// </summary>
        private ICurrentBOService _currentBOService;
        /// <summary>
        /// Settings source for the labels and the e-mail addresses. It is assigned anew on every
        /// Paint and is also read by the Export* methods through isMailServerConfigured.
        /// </summary>
        private com.mivenia.FastForward.Interfaces.IEinstellungenDTOService _einstellungenService;
        /// <summary>
        /// Its IsOnline value is one of the three conditions that must all be true before the
        /// adapter is told to send e-mail.
        /// </summary>
        private framework.common.INetworkConnectionAvailability _networkService;
        /// <summary>
        /// Each Export* method shows it before starting the adapter. The result, error and cancel
        /// handlers hide it again, and its Cancelled event leads to ProgressCancelled.
        /// </summary>
        private framework.gui.IProgressbarService _progressbarService;
        /// <summary>
        /// The export engine shared by all six export paths. Its filter properties are set one by
        /// one before each Export* call, and its events feed the result, progress, status and error
        /// handlers below.
        /// </summary>
        private IOutlookAdapter _oA;
        /// <summary>
        /// Maps the DTO enum values to adapter values, passes the change period to the adapter and
        /// stores the export timestamp.
        /// </summary>
        private com.mivenia.FastForward.Interfaces.IFastForwardCommonFunctionsService _commonServices;
        /// <summary>
        /// Of the six DTO services, dlgAblage_Load fetches only the one for the current business
        /// object; the others stay null, so each Export* method and result branch may touch only
        /// its own service.
        /// </summary>
        private ITerminDTOService _terminDtoService;
        private ISerienterminDTOService _serienTerminDtoService;
        private IKontaktDTOService _kontaktDtoService;
        private INotizDTOService _notizDtoService;
        private IEmailDTOService _emailDtoService;
        private IAufgabeDTOService _aufgabeDtoService;

        /// <summary>
        /// These delegate types mirror the handler signatures, so a handler can pass itself to
        /// BeginInvoke and run again with the same arguments on the UI thread.
        /// </summary>
        private delegate void LblSynch_Delegate(int Synchronized, int SynchError);
        private delegate void ErgebnisUebergabe_Delegate(DataTable Ergebnis, OutlookAdapter.ServiceMethod method);
        private delegate void ExceptionImThread_Delegate(string Message);
        private delegate void progress_Delegate(int Percent);

        

        /// <summary>
        /// Builds the controls and wires Paint, Load and DirtyChanged. No services are resolved
        /// here; that happens in dlgAblage_Load, so every handler that uses a service depends on
        /// Load having run first.
        /// </summary>
        public dlgAblage()
            : base()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();
                // Runs on every repaint and refreshes the settings labels from the current
                // settings each time, not only once.
                Paint += new PaintEventHandler(dlgAblage_Paint);
                this.Load+=new EventHandler(dlgAblage_Load);
                this.DirtyChanged +=new DirtyChangedEvent(dlgAblage_DirtyChanged);
            }
        }

        
        /// <summary>
        /// Sobald sich Daten ändern, wird das bisherige Ergebnis verworfen.
        /// </summary>
        private void dlgAblage_DirtyChanged(bool bDirty)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Only the change to dirty discards the result; a change back to clean (false) is
                // ignored.
                if (bDirty)
                {
                    _currentBOService.ErgebnisVerwerfen(this);
                }
            }
        }
        
        private void dlgAblage_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Must come first, because the switch at the end of this method calls it.
                this._currentBOService = this.GetService<ICurrentBOService>();

                // Each option control gets a ControlInfo carrying a key string. The enum radio
                // group takes it through its own Tags property rather than Tag.
                _chkBoxEmail.Tag = new ControlInfo("Outlook_Emails");
                _chkBoxZipAttachment.Tag = new ControlInfo("Zip_Attachment");
                _chkBoxXML.Tag = new ControlInfo("XML_Speichern");
                _enumRadioGroupAblage.Tags = new ControlInfo("DateiablageType");

                _oA = this.GetService<IOutlookAdapter>();
                _progressbarService = this.GetService<com.mivenia.framework.gui.IProgressbarService>();
                // Unlike the other services, this one comes from the root services of the
                // DialogManagerBase singleton, not from this dialog's GetService.
                _networkService = com.mivenia.framework.gui.service.DialogManagerBase.Instanz.GetRootService<framework.common.INetworkConnectionAvailability>();
                this._commonServices = this.GetService<com.mivenia.FastForward.Interfaces.IFastForwardCommonFunctionsService>();

                // These adapter subscriptions are made once per Load. ExceptionImThread is
                // different: each Export* method adds it and the result, error and cancel handlers
                // remove it.
                _oA.ErgebnistabelleErstellt += new TabelleErstellt(oA_ErgebnistabelleErstellt);
                _oA.ItemProcessed += new ProcentProcessed(oA_ItemProcessed);
                _progressbarService.Cancelled += new com.mivenia.framework.gui.service.ProgressCancelled(ProgressCancelled);
                _oA.Verarbeitungsergebnis += new VerarbeitungsErgebnis(_oA_Verarbeitungsergebnis);
                _oA.CompressionFileCompressed += new com.mivenia.framework.common.CompressionFileCompressedEvent(_oA_CompressionFileCompressed);
                _oA.CompressionFileDeCompressed += new com.mivenia.framework.common.CompressionFileDeCompressedEvent(_oA_CompressionFileDeCompressed);
                
                           
                // Fetches only the DTO service for the current object. Batch and any other value
                // fetch none, so no DTO service field is set in those cases.
                switch (_currentBOService.GetCurrentBusinessObject(this))
                {
                    case FastForwardDialogNames.FastForwardDialog.Termin:
                        this._terminDtoService = this.GetService<ITerminDTOService>();
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Serientermin:
                        _serienTerminDtoService = this.GetService<ISerienterminDTOService>();
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Kontakt:
                        _kontaktDtoService = this.GetService<IKontaktDTOService>();
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Notiz:
                        _notizDtoService = this.GetService<INotizDTOService>();
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Email:
                        _emailDtoService = this.GetService<IEmailDTOService>();
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                        _aufgabeDtoService = this.GetService<IAufgabeDTOService>();
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the adapter's counts in the status bar. Example: 12 synchronized and 0 failed
        /// gives "&lt;Synchronisiert&gt;  12"; 12 and 3 adds "  &lt;Fehlgeschlagen&gt;  3", because
        /// the failure part is added only when SynchError &gt; 0.
        /// </summary>
        void _oA_Verarbeitungsergebnis(int Synchronized, int SynchError)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Any control of this form can serve as the marshalling target, since all of them
                // belong to the same UI thread; _chkBoxEmail is the one used throughout this
                // class.
                if (_chkBoxEmail.InvokeRequired)
                {
                    _chkBoxEmail.BeginInvoke(new LblSynch_Delegate(_oA_Verarbeitungsergebnis), new object[] { Synchronized, SynchError });
                    return;
                }
                string strErgebnis = _resMgr.GetLabel("Synchronisiert") + "  " + Synchronized.ToString();
                if (SynchError > 0)
                {
                    strErgebnis += "  " + _resMgr.GetLabel("Fehlgeschlagen") + "  " + SynchError.ToString();
                }
                _messageService.StatusbarMessage_Plain(strErgebnis, false);

            }

        }

        /// <summary>
        /// Reacts to the progress bar's cancel: it stops the adapter, detaches the per-export error
        /// handler, hides the bar and clears the status bar, in that order.
        /// </summary>
        private void ProgressCancelled(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _oA.StopRunningProcess();
                // der Adapter bricht ohne Meldung ab: der Export endet hier
                _oA.ExceptionImThread -= new ThrowException(_oA_ExceptionImThread);
                _progressbarService.Visible = false;
                _messageService.StatusbarMessageClear();
            }           

        }

        /// <summary>
        /// Returns true only when the method is the export or import method of the current business
        /// object. Example: Kontakt with ExportTermine gives false; Batch and any unlisted value
        /// always give false.
        /// </summary>
        private bool ErgebnisseFuerMich(FastForwardDialogNames.FastForwardDialog dlg, OutlookAdapter.ServiceMethod method)
        {
            bool result = false;             
            switch (dlg)
            {
                case FastForwardDialogNames.FastForwardDialog.Termin:
                    result = method == OutlookAdapter.ServiceMethod.ExportTermine
                            || method == OutlookAdapter.ServiceMethod.ImportTermine; 
                    break;
                case FastForwardDialogNames.FastForwardDialog.Serientermin:
                    result = method == OutlookAdapter.ServiceMethod.ExportSerientermine
                            || method == OutlookAdapter.ServiceMethod.ImportSerientermine;
                    break;
                case FastForwardDialogNames.FastForwardDialog.Kontakt:
                    result = method == OutlookAdapter.ServiceMethod.ExportKontakte
                            || method == OutlookAdapter.ServiceMethod.ImportKontakte;
                    break;
                case FastForwardDialogNames.FastForwardDialog.Notiz:
                    result = method == OutlookAdapter.ServiceMethod.ExportNotizen
                            || method == OutlookAdapter.ServiceMethod.ImportNotizen;
                    break;
                case FastForwardDialogNames.FastForwardDialog.Email:
                    result = method == OutlookAdapter.ServiceMethod.ExportEmails
                            || method == OutlookAdapter.ServiceMethod.ImportEmails;
                    break;
                case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                    result = method == OutlookAdapter.ServiceMethod.ExportAufgaben
                            || method == OutlookAdapter.ServiceMethod.ImportAufgaben;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Takes the adapter's finished result table, hands it to the current DTO service and sends
        /// the wizard to the output step.
        /// </summary>
        private void oA_ErgebnistabelleErstellt(DataTable Ergebnis, OutlookAdapter.ServiceMethod method)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Detaching happens before the relevance check, so even a result meant for another
                // object type removes the error handler. On the re-posted UI-thread call it runs
                // again; removing a handler that is no longer attached changes nothing, because
                // delegates compare by target and method.
                _oA.ExceptionImThread -= new ThrowException(_oA_ExceptionImThread);

                FastForwardDialogNames.FastForwardDialog dlg = _currentBOService.GetCurrentBusinessObject(this);
                // Results for another business object type end here, on whatever thread raised the
                // event, before any marshalling.
                if (!ErgebnisseFuerMich(dlg, method)) { return; }
                //Wenn dieses Event nicht im der UI-Thread feuert, rufen wir uns nochmal auf diese Weise auf.
                if (_chkBoxEmail.InvokeRequired)
                {
                    // Re-posts the same table and method; the UI-thread call repeats the check
                    // above and then falls through to the storing below.
                    _chkBoxEmail.BeginInvoke(new ErgebnisUebergabe_Delegate(oA_ErgebnistabelleErstellt), new object[] { Ergebnis, method });
                    return;
                }


                // Für welchen Dialog müssen wir Daten speichern ?
                switch (dlg)
                {
                    // The DataTable is assigned as it is to the matching DTO service. For the
                    // current object the service was fetched in Load, so this is the only branch
                    // whose field is set.
                    case FastForwardDialogNames.FastForwardDialog.Termin:
                        _terminDtoService.DataSource = Ergebnis;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Serientermin:
                        _serienTerminDtoService.DataSource = Ergebnis;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Kontakt:
                        _kontaktDtoService.DataSource = Ergebnis;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Notiz:
                        _notizDtoService.DataSource = Ergebnis;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Email:
                        _emailDtoService.DataSource = Ergebnis;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                        _aufgabeDtoService.DataSource = Ergebnis;
                        break;
                }

                // Local time of the moment the result was stored, not of the moment the export
                // started.
                this._commonServices.WriteExportTimeStamp(DateTime.Now);

                _messageService.StatusbarMessageClear();

                // Nun sind alle Daten ermittelt, also darf der User weiter..
                if (ComplexParent is IWizardDialog)
                {
                    // The output step is enabled before navigating to it. Without a wizard parent
                    // no navigation happens, but the progress bar below is still hidden.
                    IWizardDialog wizDlg = (IWizardDialog)ComplexParent;
                    wizDlg.EnableWizardStep("dlgAusgabe", true);
                    wizDlg.NavigateToWizardStep("dlgAusgabe");

                }
                // Hidden last, after the data is stored and the wizard has moved on.
                this._progressbarService.Visible = false;

            }
        }

        /// <summary>
        /// Wir aktualisieren die ProgressBar, aber nur im UI-Thread !
        /// </summary>
        void oA_ItemProcessed(int Percent)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_chkBoxEmail.InvokeRequired)
                {
                    _chkBoxEmail.BeginInvoke(new progress_Delegate(oA_ItemProcessed), new object[] { Percent });
                    return;
                }

                // The adapter's percentage is passed on unchanged; any range check is left to the
                // progress bar service.
                this._progressbarService.Percent(Percent);

            }

        }
        /// <summary>
        /// Reports an adapter error raised during an export. It detaches itself first, so later
        /// ExceptionImThread events from the same run no longer reach this dialog.
        /// </summary>
        private void _oA_ExceptionImThread(string Message)
        {
            using (LogManager.GetTracer(_logger))
            {
                _oA.ExceptionImThread -= new ThrowException(_oA_ExceptionImThread);
                if (_chkBoxEmail.InvokeRequired)
                {
                    _chkBoxEmail.BeginInvoke(new ExceptionImThread_Delegate(_oA_ExceptionImThread), new object[] { Message });
                    return;
                }
                _messageService.StatusbarMessage("Es wurden von MAPI wahrscheinlich verbotene Methoden für den falschen Thread aufgerufen.");
                _messageService.ShowErrorBox("Da es sich um die Kombination von OutlookCtrl und .NET-Interfaces handelt, hätten wir einen MAPI-Thread benötigen", "Es wurden von MAPI wahrscheinlich verbotene Methoden für den falschen Thread aufgerufen.");
                // The adapter's own message only goes into the log; the user sees fixed texts in
                // the status bar and the error box.
                _logger.Error("Wir haben ein MAPI-Exception, da MAPI wahrscheinlich verbotene Methoden für den falschen Thread aufgerufen hat.msg from Outlook is:" + Message);
                this._progressbarService.Visible=false; 
            }

        }
        
        /// <summary>
        /// Path.GetFileName drops the directory, so a file such as "out\\a.zip" is shown as "a.zip"
        /// after the localized label.
        /// </summary>
        private void _oA_CompressionFileDeCompressed(string filename)
        {
            _messageService.StatusbarMessage_Plain(_resMgr.GetLabel("decompress") + "  " + Path.GetFileName(filename));
        }
        
        /// <summary>
        /// Same pattern as the decompression message, using the "Compress" label.
        /// </summary>
        private void _oA_CompressionFileCompressed(string filename)
        {
            _messageService.StatusbarMessage_Plain(_resMgr.GetLabel("Compress") + "  " + Path.GetFileName(filename));
        }

        #region Eigenschaften

        /// <summary>
        /// Connects the storage DTO to the binding source, which drives the bound check boxes,
        /// radio group and e-mail labels. The getter casts whatever the binding source holds, so
        /// setEmail works only after the setter has been given a Dateiablage_Dto.
        /// </summary>
        public com.mivenia.FastForward.DTO.Dateiablage_Dto DataSource
        {
            private get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return (com.mivenia.FastForward.DTO.Dateiablage_Dto)this.miveniaBindingSource1.DataSource;
                }
            }

            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    miveniaBindingSource1.DataSource = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Looks up the settings service again on every paint, copies the XML export directory and
        /// the web service URL into the link labels, then calls setEmail.
        /// </summary>
        private void dlgAblage_Paint(object sender, PaintEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _einstellungenService = framework.gui.service.DialogManagerBase.Instanz.GetRootService<com.mivenia.FastForward.Interfaces.IEinstellungenDTOService>();
                _lblFolderSetting.Text = _einstellungenService.TO_Einstellungen.XmlExportVerzeichnis;
                _lblWebserviceURL.Text = _einstellungenService.TO_Einstellungen.WebserviceUrl;
                setEmail();

            }
        }

        /// <summary>
        /// Picks the configured sender and recipient or a fallback text, and writes each value both
        /// to its label and to the DTO. Example: an empty MailFromAddress gives "Kein Absender
        /// konfiguriert". The Length test expects non-null strings.
        /// </summary>
        private void setEmail()
        {
            using (LogManager.GetTracer(_logger))
            {
                com.mivenia.FastForward.DTO.Dateiablage_Dto dataSource = DataSource;

                string from = "Kein Absender konfiguriert";
                string empf = "Kein Empfänger konfiguriert";

                // The sender and recipient labels are also bound to Absender and Empfaenger in the
                // designer, so the DTO assignments below keep them consistent with the text set
                // here.
                if (_einstellungenService.TO_Einstellungen.MailFromAddress.Length > 0)
                    from = _einstellungenService.TO_Einstellungen.MailFromAddress;
                _lblEmail_Setting_Sender.Text = from;
                if (_einstellungenService.TO_Einstellungen.MailReceipientAddress.Length > 0)
                    empf = _einstellungenService.TO_Einstellungen.MailReceipientAddress;
                _lblEmail_Setting_Receiver.Text = empf;

                dataSource.Absender = from;
                dataSource.Empfaenger = empf;

            }
        }

        /// <summary>
        /// Relabels every visible text from resource keys after a language switch, then lets the
        /// radio group and the binding source update their own texts.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                this._lblFolder.Text = _resMgr.GetLabel("Folder");
                this._lblWebservice.Text = _resMgr.GetLabel("Webservice");
                this._lblEmailSender.Text = _resMgr.GetLabel("From");
                this._lblEmailEmpfaenger.Text = _resMgr.GetLabel("To");

                // The group caption is set first; ChangeLanguage then updates the texts of the
                // individual options.
                this._enumRadioGroupAblage.Text = _resMgr.GetLabel("Ablage");
                this._enumRadioGroupAblage.ChangeLanguage();

                this._chkBoxEmail.Text = _resMgr.GetLabel("Per_Email_versenden");
                this._chkBoxXML.Text = _resMgr.GetLabel("XML_Speichern");
                this._chkBoxZipAttachment.Text = _resMgr.GetLabel("Zip_Attachment");

                this._groupAktuelleEinstellungen.Text = _resMgr.GetLabel("Automatische_Custom_Einstellungen");
                this._groupOptionen.Text = _resMgr.GetLabel("Optionen");

                this.miveniaBindingSource1.LanguageChange();

                // The base reaction runs after the local labels have been set.
                base.LanguageChangedEvent_Reaction();
            }
        }

        /// <summary>
        /// Copies the appointment filter settings onto the adapter and starts the export. If the
        /// appointment period filter is on, its start and end are used; otherwise the future-only
        /// flag decides.
        /// </summary>
        private void ExportTermin()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Subscribed before the adapter starts, so an error from this run reaches the
                // dialog. The result, error and cancel handlers remove it again.
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die Termine exportiert.");
                _logger.Info("Der Termin-Export wird eröffnet.");

                // The adapter itself is passed in, so the common service sets the change period
                // directly on it.
                this._commonServices.SetAenderungszeitraum(this._terminDtoService.Termin_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._terminDtoService.Termin_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                // The DTO enum values are mapped to the adapter's own values; only the raw DTO
                // values are logged.
                _oA.VertraulichkeitsGrad = this._commonServices.MapVertraulichkeit(this._terminDtoService.Termin_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info("VertraulichkeitsGrad: " + this._terminDtoService.Termin_Dto.Vertraulichkeit.Vertraulichkeit.Value);

                _oA.Wichtigkeitsgrad = this._commonServices.MapWichtigkeit(this._terminDtoService.Termin_Dto.Wichtigkeit.Wichtigkeit.Value);
                _logger.Info("Wichtigkeitsgrad: " + this._terminDtoService.Termin_Dto.Wichtigkeit.Wichtigkeit.Value);
                
                if (this._terminDtoService.Termin_Dto.Filter.TerminZeitraum)
                {
                    _oA.Termindatum_Von = this._terminDtoService.Termin_Dto.Filter.TerminZeitraum_Start;
                    _oA.Termindatum_Bis = this._terminDtoService.Termin_Dto.Filter.TerminZeitraum_Ende;
                    _oA.FilterTermindatum = true;
                    _logger.Info("FilterTermindatum-Von: " + _oA.Termindatum_Von.ToString() + "  bis: " + _oA.Termindatum_Bis.ToString());
                }
                else 
                {
                    _oA.FilterTermindatum = false;
                    if (this._terminDtoService.Termin_Dto.Filter.Nur_zukuenftige_Termine)
                    {
                        _oA.NurZukuenftigeTermine = true;
                        _logger.Info("NurZukuenftigeTermine: true");
                    }
                    else
                    {
                        _oA.NurZukuenftigeTermine = false;
                        _logger.Info("NurZukuenftigeTermine: false");
                    }
                }

                // When this filter is off, FilterAenderungsdatum is not written here; the adapter
                // keeps whatever value it already holds.
                if (this._terminDtoService.Termin_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._terminDtoService.Termin_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._terminDtoService.Termin_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info("FilterAenderungsdatum-Von: " + _oA.Aenderungsdatum_Von.ToString() + "  bis: " + _oA.Aenderungsdatum_Bis.ToString());
                }
                else
                {
                    _logger.Info("FilterAenderungsdatum: alle Änderungen werden exportiert.");
                }

                // True only for the folder storage option; any other Ablage value turns file
                // export off.
                _oA.ExportFiles = this._terminDtoService.Termin_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true");

                _oA.ExportXML = this._terminDtoService.Termin_Dto.Ablage.AlsXMLSpeichern;
                if(_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._terminDtoService.Termin_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 
                
                // E-mail is sent only if all three hold. Example: the check box is ticked but
                // IsOnline is false, so SendEmail is false and nothing is mailed.
                _oA.SendEmail = this._terminDtoService.Termin_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 

                // Shown before the start, so that progress events from oA_ItemProcessed have a
                // visible bar to update.
                _progressbarService.Visible = true;
                // The result comes back through ErgebnistabelleErstellt. The handlers allow for
                // that event firing on a thread other than the UI thread.
                this._oA.ExportTermine();
 
            }
         }

        /// <summary>
        /// Same flow as the appointment export, except that there is no future-only option: without
        /// a period filter, FilterTermindatum is simply set to false.
        /// </summary>
        private void ExportSerientermin()
        {
            using (LogManager.GetTracer(_logger))
            {
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die Serientermine exportiert.");
                _logger.Info("Der Serientermin-Export wird eröffnet.");

                this._commonServices.SetAenderungszeitraum(this._serienTerminDtoService.Serientermin_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._serienTerminDtoService.Serientermin_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                _oA.VertraulichkeitsGrad = this._commonServices.MapVertraulichkeit(this._serienTerminDtoService.Serientermin_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info("VertraulichkeitsGrad: " + this._serienTerminDtoService.Serientermin_Dto.Vertraulichkeit.Vertraulichkeit.Value);

                _oA.Wichtigkeitsgrad = this._commonServices.MapWichtigkeit(this._serienTerminDtoService.Serientermin_Dto.Wichtigkeit.Wichtigkeit.Value);
                _logger.Info("Wichtigkeitsgrad: " + this._serienTerminDtoService.Serientermin_Dto.Wichtigkeit.Wichtigkeit.Value);
              
                if (this._serienTerminDtoService.Serientermin_Dto.Filter.TerminZeitraum)
                {
                    _oA.Termindatum_Von = this._serienTerminDtoService.Serientermin_Dto.Filter.TerminZeitraum_Start;
                    _oA.Termindatum_Bis = this._serienTerminDtoService.Serientermin_Dto.Filter.TerminZeitraum_Ende;
                    _oA.FilterTermindatum = true;
                    _logger.Info("FilterTermindatum-Von: " + _oA.Termindatum_Von.ToString() + "  bis: " + _oA.Termindatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterTermindatum = false;
                    _logger.Info("FilterTermindatum: false");
                }

                if (this._serienTerminDtoService.Serientermin_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._serienTerminDtoService.Serientermin_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._serienTerminDtoService.Serientermin_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info("FilterAenderungsdatum-Von: " + _oA.Aenderungsdatum_Von.ToString() + "  bis: " + _oA.Aenderungsdatum_Bis.ToString());
                }
                else
                {
                    _logger.Info("FilterAenderungsdatum: alle Änderungen werden exportiert.");
                }

                _oA.ExportFiles = this._serienTerminDtoService.Serientermin_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true");

                _oA.ExportXML = this._serienTerminDtoService.Serientermin_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._serienTerminDtoService.Serientermin_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 

                _oA.SendEmail = this._serienTerminDtoService.Serientermin_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 

                _progressbarService.Visible = true;
                this._oA.ExportSerienTermine();

            }
        }

        /// <summary>
        /// Task export: besides the common settings it maps the task status and applies separate
        /// end-date and start-date filters. Only the end-date branch sets NurZukuenftigeAufgaben;
        /// the start-date else branch just logs the flag.
        /// </summary>
        private void ExportAufgabe()
        {
            using (LogManager.GetTracer(_logger))
            {
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die Aufgaben exportiert.");
                _logger.Info("Der Aufgaben-Export wird eröffnet.");

                this._commonServices.SetAenderungszeitraum(this._aufgabeDtoService.Aufgabe_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._aufgabeDtoService.Aufgabe_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                _oA.VertraulichkeitsGrad = this._commonServices.MapVertraulichkeit(this._aufgabeDtoService.Aufgabe_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info("VertraulichkeitsGrad: " + this._aufgabeDtoService.Aufgabe_Dto.Vertraulichkeit.Vertraulichkeit.Value);

                _oA.Wichtigkeitsgrad = this._commonServices.MapWichtigkeit(this._aufgabeDtoService.Aufgabe_Dto.Wichtigkeit.Wichtigkeit.Value);
                _logger.Info("Wichtigkeitsgrad: " + this._aufgabeDtoService.Aufgabe_Dto.Wichtigkeit.Wichtigkeit.Value);

                // Task status is mapped the same way as confidentiality and importance, using its
                // own mapping method.
                _oA.AufgabenStatus = this._commonServices.MapAufgabenstatus(this._aufgabeDtoService.Aufgabe_Dto.Aufgabenstatus.Aufgabenstatus.Value);
                _logger.Info("Aufgabenstatus: " + this._aufgabeDtoService.Aufgabe_Dto.Aufgabenstatus.Aufgabenstatus.Value);


                if (this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenEndeZeitraum)
                {
                    _oA.AufgabenEndedatum_Von = this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenEndeZeitraum_Start;
                    _oA.AufgabenEndedatum_Bis = this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenEndeZeitraum_Ende;
                    _oA.FilterAufgabenEndedatum = true;
                    _logger.Info("AufgabenEndedatum-Von: " + _oA.AufgabenEndedatum_Von.ToString() + "  bis: " + _oA.AufgabenEndedatum_Bis.ToString());
                }
                else 
                {
                    _oA.FilterAufgabenEndedatum = false;
                    if (this._aufgabeDtoService.Aufgabe_Dto.Filter.Nur_zukuenftige_Aufgaben)
                    {
                        _oA.NurZukuenftigeAufgaben = true;
                        _logger.Info("NurZukuenftigeAufgaben: true");
                    }
                    else
                    {
                        _oA.NurZukuenftigeAufgaben = false;
                        _logger.Info("NurZukuenftigeAufgaben: false");
                    }
                }
                if (this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenStartZeitraum)
                {
                    _oA.AufgabenStartdatum_Von = this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenStartZeitraum_Start;
                    _oA.AufgabenStartdatum_Bis = this._aufgabeDtoService.Aufgabe_Dto.Filter.AufgabenStartZeitraum_Ende;
                    _oA.FilterAufgabenStartdatum = true;
                    _logger.Info("AufgabenStartdatum-Von: " + _oA.AufgabenStartdatum_Von.ToString() + "  bis: " + _oA.AufgabenStartdatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterAufgabenStartdatum = false;
                    if (this._aufgabeDtoService.Aufgabe_Dto.Filter.Nur_zukuenftige_Aufgaben)
                    {
                        _logger.Info("NurZukuenftigeAufgaben: true"); 
                    }
                    else
                    {
                        _logger.Info("NurZukuenftigeAufgaben: false");
                    }
                }

                if (this._aufgabeDtoService.Aufgabe_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._aufgabeDtoService.Aufgabe_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._aufgabeDtoService.Aufgabe_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info("FilterAenderungsdatum-Von: " + _oA.Aenderungsdatum_Von.ToString() + "  bis: " + _oA.Aenderungsdatum_Bis.ToString());
                }
                else
                {
                    _logger.Info("FilterAenderungsdatum: alle Änderungen werden exportiert.");
                }

                _oA.ExportFiles = this._aufgabeDtoService.Aufgabe_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true"); 

                _oA.ExportXML = this._aufgabeDtoService.Aufgabe_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._aufgabeDtoService.Aufgabe_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 

                _oA.SendEmail = this._aufgabeDtoService.Aufgabe_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 

                _progressbarService.Visible = true;
                this._oA.ExportAufgaben();

            }
        }
        /// <summary>
        /// Contact export sets no importance and no date filter other than the change period. The
        /// change-period range is applied but not logged, and without the filter nothing is
        /// written.
        /// </summary>
        private void ExportKontakt()
        {
           
            using (LogManager.GetTracer(_logger))
            {
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die Kontakte exportiert.");
                _logger.Info("Der Kontakt-Export wird eröffnet.");

                this._commonServices.SetAenderungszeitraum(this._kontaktDtoService.Kontakt_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._kontaktDtoService.Kontakt_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                _oA.VertraulichkeitsGrad = this._commonServices.MapVertraulichkeit(this._kontaktDtoService.Kontakt_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info("VertraulichkeitsGrad: " + this._kontaktDtoService.Kontakt_Dto.Vertraulichkeit.Vertraulichkeit.Value);

                if (this._kontaktDtoService.Kontakt_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._kontaktDtoService.Kontakt_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._kontaktDtoService.Kontakt_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                }
                _oA.ExportFiles = this._kontaktDtoService.Kontakt_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true"); 

                _oA.ExportXML = this._kontaktDtoService.Kontakt_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._kontaktDtoService.Kontakt_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 

                _oA.SendEmail = this._kontaktDtoService.Kontakt_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 
   
                _progressbarService.Visible = true;
                this._oA.ExportKontakte();

            }
        }

        /// <summary>
        /// E-mail export adds a receive-date filter. Unlike the change-period filter, it is set to
        /// false explicitly when its range is off.
        /// </summary>
        private void ExportEmail()
        {
            
            using (LogManager.GetTracer(_logger))
            {
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die E-Mails exportiert.");
                _logger.Info("Der E-Mail-Export wird eröffnet.");

                this._commonServices.SetAenderungszeitraum(this._emailDtoService.Email_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._emailDtoService.Email_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                _oA.VertraulichkeitsGrad = this._commonServices.MapVertraulichkeit(this._emailDtoService.Email_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info("VertraulichkeitsGrad: " + this._emailDtoService.Email_Dto.Vertraulichkeit.Vertraulichkeit.Value);

                _oA.Wichtigkeitsgrad = this._commonServices.MapWichtigkeit(this._emailDtoService.Email_Dto.Wichtigkeit.Wichtigkeit.Value);
                _logger.Info("Wichtigkeitsgrad: " + this._emailDtoService.Email_Dto.Wichtigkeit.Wichtigkeit.Value);

                if (this._emailDtoService.Email_Dto.Filter.EmailEmpfangsZeitraum)
                {
                    _oA.EmailEmpfangsdatum_Von = this._emailDtoService.Email_Dto.Filter.EmailEmpfangsZeitraum_Start;
                    _oA.EmailEmpfangsdatum_Bis = this._emailDtoService.Email_Dto.Filter.EmailEmpfangsZeitraum_Ende;
                    _oA.FilterEmailEmpfangsdatum = true;
                    _logger.Info("FilterEmailEmpfangsdatum-Von: " + _oA.EmailEmpfangsdatum_Von.ToString() + "  bis: " + _oA.EmailEmpfangsdatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterEmailEmpfangsdatum = false;
                    _logger.Info("FilterEmailEmpfangsdatum: alle E-Mails werden exportiert."); 
                }

                if (this._emailDtoService.Email_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._emailDtoService.Email_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._emailDtoService.Email_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info("FilterAenderungsdatum-Von: " + _oA.Aenderungsdatum_Von.ToString() + "  bis: " + _oA.Aenderungsdatum_Bis.ToString());
                }
                else
                {
                    _logger.Info("FilterAenderungsdatum: alle Änderungen werden exportiert.");
                }

                _oA.ExportFiles = this._emailDtoService.Email_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true"); 

                _oA.ExportXML = this._emailDtoService.Email_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._emailDtoService.Email_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 

                _oA.SendEmail = this._emailDtoService.Email_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 

                _progressbarService.Visible = true;
                this._oA.ExportEMails();

            }
        }

        /// <summary>
        /// Note export maps neither confidentiality nor importance; only the change period and the
        /// storage options reach the adapter.
        /// </summary>
        private void ExportNotiz()
        {
            using (LogManager.GetTracer(_logger))
            {
                this._oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);
                _messageService.StatusbarMessage("Es werden die Notizen exportiert.");
                _logger.Info("Der Notiz-Export wird eröffnet.");

                this._commonServices.SetAenderungszeitraum(this._notizDtoService.Notiz_Dto.Aenderungszeitraum, this._oA);
                _logger.Info("Aenderungszeitraum: " + this._notizDtoService.Notiz_Dto.Aenderungszeitraum.AenderungsZeitraum.Value);

                if (this._notizDtoService.Notiz_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = this._notizDtoService.Notiz_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = this._notizDtoService.Notiz_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info("FilterAenderungsdatum-Von: " + _oA.Aenderungsdatum_Von.ToString() + "  bis: " + _oA.Aenderungsdatum_Bis.ToString());

                }
                else
                {
                    _logger.Info("FilterAenderungsdatum: alle Änderungen werden exportiert.");
                }

                _oA.ExportFiles = this._notizDtoService.Notiz_Dto.Ablage.Ablage.Value == DateiablageType.Dateiablage.Dateiablage_Ordner;
                if (_oA.ExportFiles)
                    _logger.Info("FilterExportFiles: true"); 

                _oA.ExportXML = this._notizDtoService.Notiz_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                    _logger.Info("ExportXML: true"); 

                _oA.CompressExport = this._notizDtoService.Notiz_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                    _logger.Info("CompressExport: true"); 

                _oA.SendEmail = this._notizDtoService.Notiz_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                    _logger.Info("SendEmail: true"); 

                _progressbarService.Visible = true;
                this._oA.ExportNotizen();

            }
        }

        #region IWizardStepDialog

        /// <summary>
        /// Forward navigation is never blocked by this step.
        /// </summary>
        public bool NextDialog()
        {
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        /// <summary>
        /// Backward navigation is never blocked either.
        /// </summary>
        public bool PrevDialog()
        {
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        /// <summary>
        /// Starts the export but does not wait for it. It returns true once the wizard state is
        /// saved, and false when there is no wizard parent or SaveState fails; in those cases
        /// nothing is exported.
        /// </summary>
        public bool FinishWizard()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Set before any export starts, because the Export* methods launch the adapter
                // right away.
                this._oA.RestrictDemoVersion = this.GetService<IFastForwardCommonFunctionsService>().IsTemporaryLicense();
                FastForwardDialogNames.FastForwardDialog dlg = _currentBOService.GetCurrentBusinessObject(this);
                if (ComplexParent is IWizardDialog)
                {
                    IWizardDialog wizDlg = (IWizardDialog)ComplexParent;

                    if (wizDlg.SaveState())
                    {
                        // Für welchen Dialog gehen wir denn ?
                        switch (dlg)
                        {
                            case FastForwardDialogNames.FastForwardDialog.Termin:
                                this.ExportTermin();
                                break;
                            case FastForwardDialogNames.FastForwardDialog.Serientermin:
                                this.ExportSerientermin();
                                break;
                            case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                                this.ExportAufgabe();
                                break;
                            case FastForwardDialogNames.FastForwardDialog.Kontakt:
                                this.ExportKontakt();
                                break;
                            case FastForwardDialogNames.FastForwardDialog.Email:
                                this.ExportEmail();
                                break;
                            case FastForwardDialogNames.FastForwardDialog.Notiz:
                                this.ExportNotiz();
                                break;
                            // Batch starts no export here, but FinishWizard still returns true.
                            case FastForwardDialogNames.FastForwardDialog.Batch:
                                break;

                            default:
                                // An unhandled business object type is only logged; the method
                                // still returns true.
                                _logger.Error("Es soll der Dialog " + dlg.ToString() + " exportiert werden, im Switch ist dieser Fall nicht behandelt.");
                                break;
                        }
                        return true;
                    }
                }
                return false;
            }
        }
        
        #endregion

        /// <summary>
        /// Each link label opens the settings dialog. The second argument differs per link:
        /// "Einstellungen" here, and a control name in the three handlers below.
        /// </summary>
        private void _lblWebserviceURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "Einstellungen");
            }
        }

        private void _lblFolderSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtXMLExportVerzeichnis");
            }
        }

        private void _lblEmail_Setting_Sender_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtEmailSender");
            }
        }

        private void _lblEmail_Setting_Receiver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtEmpfaengerAdresse");
            }
        }

        /// <summary>
        /// Unticks the zip option when the common service reports a restricted demo version.
        /// Resetting Checked raises CheckedChanged again, but that second call sees false and does
        /// nothing.
        /// </summary>
        private void _chkBoxZipAttachment_CheckedChanged(object sender, EventArgs e)
        {
            if (_chkBoxZipAttachment.Checked && this.GetService<IFastForwardCommonFunctionsService>().RestrictDemoVersion())
            {
                _chkBoxZipAttachment.Checked = false;
            }
        }
   }
}
