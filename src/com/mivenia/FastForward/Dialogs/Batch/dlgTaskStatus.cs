/*
 * Shows, starts, repeats and stops a batch export carried out by an IOutlookAdapter, and displays
 * per-type counts of exported rows that are bound from a TaskStatus_Dto. The start button reads
 * the interval from IBatchDTOService. A positive interval runs ExportBatch at once and then on
 * every timer tick; zero or less runs it once. ExportBatch copies the filters, object-type flags
 * and output options from the batch DTO onto the adapter, counts the selected types and calls
 * ExportAlles. Each ErgebnistabelleErstellt result adds its row count to the matching counter and
 * lowers that open count. Activity changes on the DTO switch the buttons, the status text and
 * several settings dialogs, and the stop button, cancel button, link label and adapter thread
 * errors all end a run through StopProcess.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.FastForward.Adapters;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Enumerations;

namespace com.mivenia.FastForward.Dialogs.Batch
{
    /// <summary>
    /// Relies on its base classes for GetService, BindData, _resMgr, Dialogwechsel and the
    /// LanguageChangedEvent_Reaction hook used below.
    /// </summary>
    public class dlgTaskStatus : SimpleDialog
    {
        #region instance variables
        /// <summary>
        /// Set in the Load handler, so every method that uses it assumes the dialog has loaded
        /// before a button or the timer fires.
        /// </summary>
        private IOutlookAdapter _oA;
        /// <summary>
        /// Fetched again on each start click and in each ExportBatch call, so changes to the batch
        /// settings are picked up by the next run.
        /// </summary>
        private IBatchDTOService _batchDtoService;
        /// <summary>
        /// This service and the next are read only to decide whether the output is mailed; both
        /// must report ready for SendEmail to be set.
        /// </summary>
        private INetworkConnectionAvailability _networkService;
        private IEinstellungenDTOService _einstellungenService;
        /// <summary>
        /// Holds the counters shown by the labels through miveniaBindingSource1. It is created once
        /// in the constructor, so counts add up across runs until ResetCounters clears them.
        /// </summary>
        private TaskStatus_Dto _dto;
        private IFastForwardCommonFunctionsService _commonServices;
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgTaskStatus));

        /// <summary>
        /// Object-type selection of the previous ExportBatch call. CheckChangedParameters compares
        /// the current settings with these and clears the counters when any of them differs. All
        /// start false, so a first run with any type selected resets counters that are already
        /// zero.
        /// </summary>
        private bool _bExportTermine;
        private bool _bExportSerientermine;
        private bool _bExportKontakte;
        private bool _bExportNotizen;
        private bool _bExportEmails;
        private bool _bExportAufgaben;
        /// <summary>
        /// Änderungszeitraum as it was at the start click. The cancel button restores it after
        /// timer ticks have replaced it with the since-last-export value.
        /// </summary>
        private AenderungsZeitraumType.AenderungsZeitraum _aenderungszeitraumBeforeBatch;
        /// <summary>
        /// Number of selected object types whose result table is still pending in the current run.
        /// It is set in ExportBatch and lowered once per result.
        /// </summary>
        private int _offeneExporte;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private com.mivenia.framework.gui.databinding.MiveniaBindingSource miveniaBindingSource1;
        private com.mivenia.framework.gui.databinding.MiveniaErrorProvider miveniaErrorProvider1;
        private System.Windows.Forms.GroupBox _groupStatus;
        private System.Windows.Forms.Label _lblExportierteTermine_Wert;
        private System.Windows.Forms.Label _lblExportierteTermine;
        private System.Windows.Forms.Label _lblAnzahlLaeufe_Wert;
        private System.Windows.Forms.Label _lblAnzahlLaeufe;
        private System.Windows.Forms.Label _lblStatus_Wert;
        private System.Windows.Forms.Label _lblStatus;
        private System.Windows.Forms.Button _btnStopProcess;
        private System.Windows.Forms.Button _btnStartProcess;
        private System.Windows.Forms.Label _lblExportierteNotizen_Wert;
        private System.Windows.Forms.Label _lblExportierteNotizen;
        private System.Windows.Forms.Label _lblExportierteAufgaben_Wert;
        private System.Windows.Forms.Label _lblExportierteAufgaben;
        private System.Windows.Forms.Label _lblExportierteKontakte_Wert;
        private System.Windows.Forms.Label _lblExportierteKontakte;
        private System.Windows.Forms.Label _lblExportierteEmails_Wert;
        private System.Windows.Forms.Label _lblExportierteEmails;
        private System.Windows.Forms.Label _lblExportierteSerientermine_Wert;
        private System.Windows.Forms.Label _lblExportierteSerientermine;
        private System.Windows.Forms.Timer _timer_Export;
        private System.Windows.Forms.LinkLabel _lblExportBeenden;
        private System.Windows.Forms.Button _btnCancel;
        #endregion

        #region constructor
        /// <summary>
        /// Services are not fetched here but in dlgTaskStatus_Load, so nothing that uses _oA may
        /// run before Load.
        /// </summary>
        public dlgTaskStatus()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Fenstererstellung
                InitializeComponent();
                this.Load += new EventHandler(dlgTaskStatus_Load);

                // Databinding
                _dto = new TaskStatus_Dto();
                // Subscribing in the constructor keeps the button states in step with the DTO from
                // its first activity change on.
                _dto.BatchActivityChanged += new BatchActivityChangedEvent(_dto_BatchActivityChanged);
            }
        }
        #endregion

        #region event handler
        /// <summary>
        /// Switches the UI between running and idle. Running enables stop and cancel and disables
        /// start and, through EnableSimpleObjectDialogs, the listed settings dialogs; idle does the
        /// reverse.
        /// </summary>
        private void _dto_BatchActivityChanged(bool bActiv)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnStopProcess.Enabled = bActiv;
                _btnCancel.Enabled = bActiv;
                _btnStartProcess.Enabled = !bActiv;
                _lblStatus_Wert.Text = bActiv ? _resMgr.GetLabel(Constants.StatusbarMessages.BatchExportActive) : _resMgr.GetLabel(Constants.StatusbarMessages.BatchExportInActive);
                EnableSimpleObjectDialogs(!bActiv);
                if (!bActiv)
                {
                    // Wenn der Export beendet wird, obwohl der Job noch Zeit bis zum nächsten Aufruf gehabt hätte:
                    // stoppe den Timer.
                    _timer_Export.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Resolves the adapter and the services once the dialog is hosted, hooks the result event
        /// and binds _dto so the value labels show its counts.
        /// </summary>
        private void dlgTaskStatus_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _oA = GetService<IOutlookAdapter>();
                // These two come from the root service registry of DialogManagerBase, not from
                // this dialog's GetService.
                _networkService = DialogManagerBase.Instanz.GetRootService<INetworkConnectionAvailability>();
                _einstellungenService = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
                _commonServices = GetService<IFastForwardCommonFunctionsService>();

                // Subscribed once per load; the results of every run arrive through this handler.
                _oA.ErgebnistabelleErstellt += new TabelleErstellt(_oA_ErgebnistabelleErstellt);

                BindData(_dto);
            }
        }

        /// <summary>
        /// Handles an error reported by the adapter's export thread. It detaches itself before the
        /// thread check, so detaching also happens when the call is only forwarded. Off the UI
        /// thread it reposts itself through the start button with BeginInvoke and returns, and the
        /// reposted call then takes the normal path on the UI thread.
        /// </summary>
        private void _oA_ExceptionImThread(string Message)
        {
            using (LogManager.GetTracer(_logger))
            {
                _oA.ExceptionImThread -= new ThrowException(_oA_ExceptionImThread);

                if (_btnStartProcess.InvokeRequired)
                {
                    _btnStartProcess.BeginInvoke(new ExceptionImThread_Delegate(_oA_ExceptionImThread), new object[] { Message });
                    return;
                }

                // Stopping comes first, so IsActive and the timer are cleared and no further tick
                // starts a run while the error is reported.
                StopProcess();

                DialogBase._messageService.StatusbarMessage(Constants.StatusbarMessages.ErrorMessage);
                DialogBase._messageService.ShowErrorBox(Constants.Messageboxes.Title.BatchExportError,
                    Constants.Messageboxes.Message.BatchExportError);
                _logger.Error("BatchExport wurde wegen einer unerwarteten Ausnahme abgebrochen: " + Message);
            }
        }

        /// <summary>
        /// Hauptroutine um Count-Werte der DTO zu aktualisieren
        /// </summary>
        private void _oA_ErgebnistabelleErstellt(System.Data.DataTable Ergebnis, OutlookAdapter.ServiceMethod method)
        {
            // Adds the row count of each result table to the counter of its object type. Method
            // values not listed in the switch leave the counters unchanged but still count as a
            // finished export below. It also detaches one exception-handler subscription, which
            // ExportBatch adds again on the next run.
            using (LogManager.GetTracer(_logger))
            {
                _oA.ExceptionImThread -= new ThrowException(_oA_ExceptionImThread);

                switch (method)
                {
                    case OutlookAdapter.ServiceMethod.ExportTermine:
                        _dto.CountTermineExported += Ergebnis.Rows.Count;
                        break;
                    case OutlookAdapter.ServiceMethod.ExportSerientermine:
                        _dto.CountSerientermineExported += Ergebnis.Rows.Count;
                        break;
                    case OutlookAdapter.ServiceMethod.ExportKontakte:
                        _dto.CountKontakteExported += Ergebnis.Rows.Count;
                        break;
                    case OutlookAdapter.ServiceMethod.ExportNotizen:
                        _dto.CountNotizenExported += Ergebnis.Rows.Count;
                        break;
                    case OutlookAdapter.ServiceMethod.ExportEmails:
                        _dto.CountEmailsExported += Ergebnis.Rows.Count;
                        break;
                    case OutlookAdapter.ServiceMethod.ExportAufgaben:
                        _dto.CountAufgabenExported += Ergebnis.Rows.Count;
                        break;
                }
                miveniaBindingSource1.Refresh();
                // Example: with Termine, Kontakte and Emails selected, _offeneExporte is 3 and the
                // third result brings it to 0. Activity ends here only when the timer is disabled,
                // as in a single run. In interval mode the run stays active until it is stopped,
                // and the next tick sets the count again.
                if (--_offeneExporte == 0 && !_timer_Export.Enabled)
                {
                    _dto.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Reapplies the localised captions of the static labels. The value labels are bound, and
        /// the status text changes only on the next activity change.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                _groupStatus.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatus);
                _lblStatus.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusStatus);
                _lblAnzahlLaeufe.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusAnzahlLaeufe);
                _lblExportierteAufgaben.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteAufgaben);
                _lblExportierteEmails.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteEmails);
                _lblExportierteKontakte.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteKontakte);
                _lblExportierteNotizen.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteNotizen);
                _lblExportierteSerientermine.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteSerientermine);
                _lblExportierteTermine.Text = _resMgr.GetLabel(Constants.GroupBoxTitles.TaskStatusExportierteTermine);

                // Lets the binding source react to the language change before the base class
                // handles it.
                miveniaBindingSource1.LanguageChange();
                base.LanguageChangedEvent_Reaction();
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Überprüft, ob Änderungen an den Einstellungen seit dem letzten Export vorgenommen worden sind.
        /// In dem Fall werden die Statistiken zurückgesetzt.
        /// </summary>
        /// <param name="dtoService"></param>
        private void CheckChangedParameters(IBatchDTOService dtoService)
        {
            // Any difference in the six ExportObjekte flags against the previous run resets every
            // counter, the run count included. ExportBatch increments the run count afterwards, so
            // it restarts at 1.
            if (dtoService.Batch_Dto.ExportObjekte.ExportAufgaben != _bExportAufgaben ||
                    dtoService.Batch_Dto.ExportObjekte.ExportEmails != _bExportEmails ||
                    dtoService.Batch_Dto.ExportObjekte.ExportKontakte != _bExportKontakte ||
                    dtoService.Batch_Dto.ExportObjekte.ExportNotizen != _bExportNotizen ||
                    dtoService.Batch_Dto.ExportObjekte.ExportSerientermine != _bExportSerientermine ||
                    dtoService.Batch_Dto.ExportObjekte.ExportTermine != _bExportTermine)
            {
                ResetCounters();
            }
        }

        /// <summary>
        /// Sets the run count and all six type counters to zero, then refreshes the binding so the
        /// labels show the zeros.
        /// </summary>
        private void ResetCounters()
        {

            _dto.CountExportJobs = 0;
            _dto.CountAufgabenExported = 0;
            _dto.CountEmailsExported = 0;
            _dto.CountKontakteExported = 0;
            _dto.CountNotizenExported = 0;
            _dto.CountSerientermineExported = 0;
            _dto.CountTermineExported = 0;
            miveniaBindingSource1.Refresh();
        }

        /// <summary>
        /// Startet den BatchExport-Job, bestehend aus dem Export der konfigurierten
        /// Objekttypen sowie einer eventuell folgenden Dateiausgabe samt Mailversand
        /// </summary>
        private void ExportBatch()
        {
            // Order matters: the settings are compared before the _bExport fields are overwritten
            // further down, because CheckChangedParameters reads the values from the previous run.
            using (LogManager.GetTracer(_logger))
            {
                _oA.ExceptionImThread += new ThrowException(_oA_ExceptionImThread);

                _batchDtoService = GetService<IBatchDTOService>();

                CheckChangedParameters(_batchDtoService);

                // The run is marked active and counted before the adapter starts, so the run count
                // also includes runs that later fail.
                _dto.IsActive = true;
                _dto.CountExportJobs += 1;
                miveniaBindingSource1.Refresh();

                DialogBase._messageService.StatusbarMessage(Constants.StatusbarMessages.BatchExportRunning);
                _logger.Info("Setze Einstellungen für den BatchExport");

                // Set Aenderungszeitraum:
                _commonServices.SetAenderungszeitraum(_batchDtoService.Batch_Dto.Aenderungszeitraum, _oA);
                _logger.Info(" -- Single Aenderungszeitraum: " + _batchDtoService.Batch_Dto.Aenderungszeitraum.AenderungsZeitraum.Value.ToString());

                // Set Vertraulichkeit
                _oA.VertraulichkeitsGrad = _commonServices.MapVertraulichkeit(_batchDtoService.Batch_Dto.Vertraulichkeit.Vertraulichkeit.Value);
                _logger.Info(" -- Vertraulichkeitsgrad: " + _batchDtoService.Batch_Dto.Vertraulichkeit.Vertraulichkeit.Value.ToString());

                // Set Wichtigkeit
                _oA.Wichtigkeitsgrad = _commonServices.MapWichtigkeit(_batchDtoService.Batch_Dto.Wichtigkeit.Wichtigkeit.Value);
                _logger.Info(" -- Wichtigkeitsgrad: " + _batchDtoService.Batch_Dto.Wichtigkeit.Wichtigkeit.Value.ToString());

                // Termindatum
                if (_batchDtoService.Batch_Dto.Filter.TerminZeitraum)
                {
                    // Each date filter below follows one pattern. When its flag is set, the start
                    // and end are copied and the adapter filter is enabled; otherwise only the
                    // adapter's filter flag is cleared and its earlier bounds are left as they
                    // were.
                    _oA.Termindatum_Von = _batchDtoService.Batch_Dto.Filter.TerminZeitraum_Start;
                    _oA.Termindatum_Bis = _batchDtoService.Batch_Dto.Filter.TerminZeitraum_Ende;
                    _oA.FilterTermindatum = true;
                    _logger.Info(" -- Termindatum von " + _oA.Termindatum_Von.ToString() + " bis " + _oA.Termindatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterTermindatum = false;
                    _logger.Info(" -- Termindatum ignorieren");
                }
                // Copied on every run, independent of the date filter flags.
                _oA.NurZukuenftigeTermine = _batchDtoService.Batch_Dto.Filter.Nur_zukuenftige_Termine;
                _oA.NurZukuenftigeAufgaben = _batchDtoService.Batch_Dto.Filter.Nur_zukuenftige_Aufgaben;

                // Aenderungsdatum
                if (_batchDtoService.Batch_Dto.Filter.AenderungsZeitraum)
                {
                    _oA.Aenderungsdatum_Von = _batchDtoService.Batch_Dto.Filter.AenderungsZeitraum_Start;
                    _oA.Aenderungsdatum_Bis = _batchDtoService.Batch_Dto.Filter.AenderungsZeitraum_Ende;
                    _oA.FilterAenderungsdatum = true;
                    _logger.Info(" -- Aenderungsdatum von " + _oA.Aenderungsdatum_Von.ToString() + " bis " + _oA.Aenderungsdatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterAenderungsdatum = false;
                    _logger.Info(" -- Aenderungsdatum ignorieren");
                }

                // Aufgabenstartdatum
                if (_batchDtoService.Batch_Dto.Filter.AufgabenStartZeitraum)
                {
                    _oA.AufgabenStartdatum_Von = _batchDtoService.Batch_Dto.Filter.AufgabenStartZeitraum_Start;
                    _oA.AufgabenStartdatum_Bis = _batchDtoService.Batch_Dto.Filter.AufgabenStartZeitraum_Ende;
                    _oA.FilterAufgabenStartdatum = true;
                    _logger.Info(" -- Aufgabenstartdatum von " + _oA.AufgabenStartdatum_Von.ToString() + " bis " + _oA.AufgabenStartdatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterAufgabenStartdatum = false;
                    _logger.Info(" -- Aufgabenstartdatum ignorieren");
                }

                // Aufgabenendedatum
                if (_batchDtoService.Batch_Dto.Filter.AufgabenEndeZeitraum)
                {
                    _oA.AufgabenEndedatum_Von = _batchDtoService.Batch_Dto.Filter.AufgabenEndeZeitraum_Start;
                    _oA.AufgabenEndedatum_Bis = _batchDtoService.Batch_Dto.Filter.AufgabenEndeZeitraum_Ende;
                    _oA.FilterAufgabenEndedatum = true;
                    _logger.Info(" -- Aufgabenendedatum von " + _oA.AufgabenEndedatum_Von.ToString() + " bis " + _oA.AufgabenEndedatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterAufgabenEndedatum = false;
                    _logger.Info(" -- Aufgabenendedatum ignorieren");
                }

                // Aufgabenstatus
                _oA.AufgabenStatus = _commonServices.MapAufgabenstatus(_batchDtoService.Batch_Dto.AufgabenStatus.Aufgabenstatus.Value);
                _logger.Info(" -- Aufgabenstatus: " + _batchDtoService.Batch_Dto.AufgabenStatus.Aufgabenstatus.Value.ToString());

                // EmailEmpfangsdatum
                if (_batchDtoService.Batch_Dto.Filter.EmailEmpfangsZeitraum)
                {
                    _oA.EmailEmpfangsdatum_Von = _batchDtoService.Batch_Dto.Filter.EmailEmpfangsZeitraum_Start;
                    _oA.EmailEmpfangsdatum_Bis = _batchDtoService.Batch_Dto.Filter.EmailEmpfangsZeitraum_Ende;
                    _oA.FilterEmailEmpfangsdatum = true;
                    _logger.Info(" -- Emailempfangsdatum von " + _oA.EmailEmpfangsdatum_Von.ToString() + " bis " + _oA.EmailEmpfangsdatum_Bis.ToString());
                }
                else
                {
                    _oA.FilterEmailEmpfangsdatum = false;
                    _logger.Info(" -- Emailempfangsdatum ignorieren");
                }

                // Objekttypen
                _bExportAufgaben = _oA.VerarbeiteAufgaben = _batchDtoService.Batch_Dto.ExportObjekte.ExportAufgaben;
                // Each type flag is stored both on the adapter and in its _bExport field. The
                // stored copy serves CheckChangedParameters on the next run and the open-export
                // count below.
                if (_oA.VerarbeiteAufgaben)
                {
                    _logger.Info(" -- Aufgaben Exportieren");
                }
                else
                {
                    _logger.Info(" -- Aufgaben NICHT Exportieren");
                }
                

                _bExportEmails = _oA.VerarbeiteEmails = _batchDtoService.Batch_Dto.ExportObjekte.ExportEmails;
                if (_oA.VerarbeiteEmails)
                {
                    _logger.Info(" -- E-Mails Exportieren");
                }
                else
                {
                    _logger.Info(" -- E-Mails NICHT Exportieren");
                }


                _bExportKontakte = _oA.VerarbeiteKontakte = _batchDtoService.Batch_Dto.ExportObjekte.ExportKontakte;
                if (_oA.VerarbeiteKontakte)
                {
                    _logger.Info(" -- Kontakte Exportieren");
                }
                else
                {
                    _logger.Info(" -- Kontakte NICHT Exportieren");
                }


                _bExportNotizen = _oA.VerarbeiteNotizen = _batchDtoService.Batch_Dto.ExportObjekte.ExportNotizen;
                if (_oA.VerarbeiteNotizen)
                {
                    _logger.Info(" -- Notizen Exportieren");
                }
                else
                {
                    _logger.Info(" -- Notizen NICHT Exportieren");
                }
                

                _bExportSerientermine = _oA.VerarbeiteSerientermine = _batchDtoService.Batch_Dto.ExportObjekte.ExportSerientermine;
                if (_oA.VerarbeiteSerientermine)
                {
                    _logger.Info(" -- Serientermine Exportieren");
                }
                else
                {
                    _logger.Info(" -- Serientermine NICHT Exportieren");
                }
                

                _bExportTermine = _oA.VerarbeiteTermine = _batchDtoService.Batch_Dto.ExportObjekte.ExportTermine;
                if (_oA.VerarbeiteTermine)
                {
                    _logger.Info(" -- Termine Exportieren");
                }
                else
                {
                    _logger.Info(" -- Termine NICHT Exportieren");
                }
                

                // Dateiausgabe
                _oA.ExportFiles = _batchDtoService.Batch_Dto.Ablage.Ablage.Value == Enumerations.DateiablageType.Dateiablage.Dateiablage_Ordner;
                // Export to a folder is chosen only when Ablage equals Dateiablage_Ordner; any
                // other storage value turns file export off.
                if (_oA.ExportFiles)
                {
                    _logger.Info(" -- Dateien Exportieren");
                }
                

                _oA.ExportXML = _batchDtoService.Batch_Dto.Ablage.AlsXMLSpeichern;
                if (_oA.ExportXML)
                {
                    _logger.Info(" -- XML Speichern");
                }
                

                _oA.CompressExport = _batchDtoService.Batch_Dto.Ablage.AnhaengeZippen;
                if (_oA.CompressExport)
                {
                    _logger.Info(" -- Stapelausgabe nach ZIP verpacken");
                }
                

                // Mailing needs three conditions at once: the option set, the network online and a
                // mail server configured. If any of them is false, SendEmail is false.
                _oA.SendEmail = _batchDtoService.Batch_Dto.Ablage.PerEmailVersenden && _networkService.IsOnline && _einstellungenService.isMailServerConfigured;
                if (_oA.SendEmail)
                {
                    _logger.Info(" -- Stapelausgabe per Email versenden");
                }
                

                // Ein einzelner Lauf endet mit dem Ergebnis des letzten gewählten Objekttyps
                _offeneExporte = (_bExportTermine ? 1 : 0) + (_bExportSerientermine ? 1 : 0) + (_bExportKontakte ? 1 : 0)
                    + (_bExportNotizen ? 1 : 0) + (_bExportEmails ? 1 : 0) + (_bExportAufgaben ? 1 : 0);
                // The count is set before ExportAlles so that every result of this run lowers the
                // fresh value; with all six types selected it is 6.
                _oA.ExportAlles();
            }
        }


        /// <summary>
        /// Enables or disables seven settings and filter dialogs by name through the dialog
        /// manager. It is called with the inverse of the activity flag.
        /// </summary>
        private void EnableSimpleObjectDialogs(bool bEnable)
        {
            using (LogManager.GetTracer(_logger))
            {
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgEinstellungenBenachrichtigung, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgEinstellungenExport, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgVorgaenge, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgFilterTermin, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgFilterAufgabe, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgFilterEmail, bEnable);
                DialogManagerBase.Instanz.EnableDialog(DialogConstants.DialogNames.dlgWeitereEinstellungen, bEnable);
            }
        }
        
        #endregion

        #region ablaufsteuerung

        /// <summary>
        /// Stopt den Export
        /// </summary>
        private void StopProcess()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Möglicherweise wurde der Adapter gerade verwendet und rennt noch im Zeitlimit, zu welchem er zum Beenden
                // aufgefordert wurde: In dem Fall ist ja noch OK, denn er wird das Ergebnis nun posten.
                // In allen anderen Fällen wird die Abarbeitung nun gestoppt.
                _oA.StopRunningProcess();

                // Clearing IsActive and stopping the timer keeps any further tick from calling
                // ExportBatch; the Refresh shows the final counts.
                _dto.IsActive = false;
                _timer_Export.Stop();
                _timer_Export.Enabled = false;
                miveniaBindingSource1.Refresh();
            }
        }

        #endregion

        #region Button behaviour
        /// <summary>
        /// Stops the run but keeps the counters and the Änderungszeitraum changed by the ticks,
        /// unlike the cancel button.
        /// </summary>
        private void _btnStopProcess_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                StopProcess();
            }
        }

        /// <summary>
        /// Restoring the setting depends on _aenderungszeitraumBeforeBatch from the start click,
        /// because every timer tick replaces it with the since-last-export value.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                StopProcess();

                // Setze Aenderungszeitraum zurück.
                _batchDtoService.Batch_Dto.Aenderungszeitraum.AenderungsZeitraum.Value = _aenderungszeitraumBeforeBatch;

                // Reset Counters
                ResetCounters();

                // Wechsel zurück zur Stapelverarbeitungsart
                this.Dialogwechsel(Management.DialogManager.Dialoge.Stapelverarbeitung.ToString());
            }
        }

        /// <summary>
        /// Returns without starting anything when RestrictDemoVersion reports true.
        /// </summary>
        private void _btnStartProcess_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Überprüfe zuerst, ob die Demo-Limitierung bereits erreicht wurde
                if (GetService<IFastForwardCommonFunctionsService>().RestrictDemoVersion())
                {
                    return;
                }

                _batchDtoService = GetService<IBatchDTOService>();
                
                // Check Interval:
                int iInterval = _batchDtoService.Batch_Dto.Intervall.Intervall.AsMilliSeconds;
                // Saved before the first ExportBatch or tick changes it, so the cancel button can
                // restore it.
                _aenderungszeitraumBeforeBatch = _batchDtoService.Batch_Dto.Aenderungszeitraum.AenderungsZeitraum.Value;

                // A positive interval means repeated runs. For example, 300000 ms starts the timer
                // and calls the tick handler once right away, so the first export happens now and
                // the next ones every five minutes. Zero or less runs ExportBatch once with the
                // timer disabled, which lets the result handler end the activity.
                if (iInterval > 0)
                {
                    _timer_Export.Interval = iInterval;
                    _timer_Export.Enabled = true;
                    _timer_Export.Start();
                    _timer_Export_Tick(this, EventArgs.Empty);
                }
                else
                {
                    _timer_Export.Enabled = false;
                    ExportBatch();
                }
            }
        }
        #endregion

        #region Timer/Job-Behaviour
        /// <summary>
        /// Each tick runs one export and then rewrites the batch settings for the runs that follow:
        /// only changes since the last export, and none of the five date-range filters.
        /// </summary>
        private void _timer_Export_Tick(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // ExportBatch reads the settings before they are overwritten below, so the first
                // run uses the user's filters and later runs use the reduced ones. In single-run
                // mode this handler is not involved, so the settings stay as the user set them.
                ExportBatch();

                // A convenient side effect: we can update some parameters.
                // Set Änderungszeitraum follow-ups to "since the last export"
                _batchDtoService.Batch_Dto.Aenderungszeitraum.AenderungsZeitraum.EnumValue = AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Objekte_seit_dem_letzten_Export;
                // If "Zeitfilter" is enabled, reset Zeitfilter-Radiobuttons -> Use no Filter
                _batchDtoService.Batch_Dto.Filter.TerminZeitraum = false;
                _batchDtoService.Batch_Dto.Filter.AenderungsZeitraum = false;
                _batchDtoService.Batch_Dto.Filter.EmailEmpfangsZeitraum = false;
                _batchDtoService.Batch_Dto.Filter.AufgabenStartZeitraum = false;
                _batchDtoService.Batch_Dto.Filter.AufgabenEndeZeitraum = false;
            }
        }

        #endregion

        #region Link label behaviour
        /// <summary>
        /// Leaves the dialog after stopping. Unlike cancel, it keeps the counters and does not
        /// restore the Änderungszeitraum.
        /// </summary>
        private void _lblExportBeenden_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                StopProcess();
                this.Dialogwechsel(Management.DialogManager.Dialoge.Stapelverarbeitung.ToString());
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which holds the timer and binding source created with
        /// it, and then the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()
        /// <summary>
        /// Designer layout. It creates the controls, binds each _Wert label's Text to a count
        /// property of TaskStatus_Dto with format N0, and wires the click, link and tick handlers.
        /// Stop and cancel start disabled, which matches the idle state.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgTaskStatus));
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._groupStatus = new System.Windows.Forms.GroupBox();
            this._lblExportBeenden = new System.Windows.Forms.LinkLabel();
            this._lblExportierteNotizen_Wert = new System.Windows.Forms.Label();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this._lblExportierteNotizen = new System.Windows.Forms.Label();
            this._lblExportierteAufgaben_Wert = new System.Windows.Forms.Label();
            this._lblExportierteAufgaben = new System.Windows.Forms.Label();
            this._lblExportierteKontakte_Wert = new System.Windows.Forms.Label();
            this._lblExportierteKontakte = new System.Windows.Forms.Label();
            this._lblExportierteEmails_Wert = new System.Windows.Forms.Label();
            this._lblExportierteEmails = new System.Windows.Forms.Label();
            this._lblExportierteSerientermine_Wert = new System.Windows.Forms.Label();
            this._lblExportierteSerientermine = new System.Windows.Forms.Label();
            this._lblExportierteTermine_Wert = new System.Windows.Forms.Label();
            this._lblExportierteTermine = new System.Windows.Forms.Label();
            this._lblAnzahlLaeufe_Wert = new System.Windows.Forms.Label();
            this._lblAnzahlLaeufe = new System.Windows.Forms.Label();
            this._lblStatus_Wert = new System.Windows.Forms.Label();
            this._lblStatus = new System.Windows.Forms.Label();
            this._timer_Export = new System.Windows.Forms.Timer(this.components);
            this._btnStartProcess = new System.Windows.Forms.Button();
            this._btnStopProcess = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._groupStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // _groupStatus
            // 
            this._groupStatus.Controls.Add(this._lblExportBeenden);
            this._groupStatus.Controls.Add(this._lblExportierteNotizen_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteNotizen);
            this._groupStatus.Controls.Add(this._lblExportierteAufgaben_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteAufgaben);
            this._groupStatus.Controls.Add(this._lblExportierteKontakte_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteKontakte);
            this._groupStatus.Controls.Add(this._lblExportierteEmails_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteEmails);
            this._groupStatus.Controls.Add(this._lblExportierteSerientermine_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteSerientermine);
            this._groupStatus.Controls.Add(this._lblExportierteTermine_Wert);
            this._groupStatus.Controls.Add(this._lblExportierteTermine);
            this._groupStatus.Controls.Add(this._lblAnzahlLaeufe_Wert);
            this._groupStatus.Controls.Add(this._lblAnzahlLaeufe);
            this._groupStatus.Controls.Add(this._lblStatus_Wert);
            this._groupStatus.Controls.Add(this._lblStatus);
            this._groupStatus.Location = new System.Drawing.Point(12, 12);
            this._groupStatus.Name = "_groupStatus";
            this._groupStatus.Size = new System.Drawing.Size(270, 180);
            this._groupStatus.TabIndex = 55;
            this._groupStatus.TabStop = false;
            this._groupStatus.Text = "Status";
            // 
            // _lblExportBeenden
            // 
            this._lblExportBeenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblExportBeenden.AutoSize = true;
            this._lblExportBeenden.Location = new System.Drawing.Point(6, 164);
            this._lblExportBeenden.Name = "_lblExportBeenden";
            this._lblExportBeenden.Size = new System.Drawing.Size(106, 13);
            this._lblExportBeenden.TabIndex = 82;
            this._lblExportBeenden.TabStop = true;
            this._lblExportBeenden.Text = "Export beenden";
            this._lblExportBeenden.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblExportBeenden_LinkClicked);
            // 
            // _lblExportierteNotizen_Wert
            // 
            this._lblExportierteNotizen_Wert.AutoSize = true;
            this._lblExportierteNotizen_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountNotizenExported", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this._lblExportierteNotizen_Wert.Location = new System.Drawing.Point(198, 140);
            this._lblExportierteNotizen_Wert.Name = "_lblExportierteNotizen_Wert";
            this._lblExportierteNotizen_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteNotizen_Wert.TabIndex = 15;
            this._lblExportierteNotizen_Wert.Text = "0";
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.TaskStatus_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // _lblExportierteNotizen
            // 
            this._lblExportierteNotizen.AutoSize = true;
            this._lblExportierteNotizen.Location = new System.Drawing.Point(6, 140);
            this._lblExportierteNotizen.Name = "_lblExportierteNotizen";
            this._lblExportierteNotizen.Size = new System.Drawing.Size(96, 13);
            this._lblExportierteNotizen.TabIndex = 14;
            this._lblExportierteNotizen.Text = "Exportierte Notizen:";
            // 
            // _lblExportierteAufgaben_Wert
            // 
            this._lblExportierteAufgaben_Wert.AutoSize = true;
            this._lblExportierteAufgaben_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountAufgabenExported", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this._lblExportierteAufgaben_Wert.Location = new System.Drawing.Point(198, 127);
            this._lblExportierteAufgaben_Wert.Name = "_lblExportierteAufgaben_Wert";
            this._lblExportierteAufgaben_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteAufgaben_Wert.TabIndex = 13;
            this._lblExportierteAufgaben_Wert.Text = "0";
            // 
            // _lblExportierteAufgaben
            // 
            this._lblExportierteAufgaben.AutoSize = true;
            this._lblExportierteAufgaben.Location = new System.Drawing.Point(6, 127);
            this._lblExportierteAufgaben.Name = "_lblExportierteAufgaben";
            this._lblExportierteAufgaben.Size = new System.Drawing.Size(106, 13);
            this._lblExportierteAufgaben.TabIndex = 12;
            this._lblExportierteAufgaben.Text = "Exportierte Aufgaben:";
            // 
            // _lblExportierteKontakte_Wert
            // 
            this._lblExportierteKontakte_Wert.AutoSize = true;
            this._lblExportierteKontakte_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountKontakteExported", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this._lblExportierteKontakte_Wert.Location = new System.Drawing.Point(198, 114);
            this._lblExportierteKontakte_Wert.Name = "_lblExportierteKontakte_Wert";
            this._lblExportierteKontakte_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteKontakte_Wert.TabIndex = 11;
            this._lblExportierteKontakte_Wert.Text = "0";
            // 
            // _lblExportierteKontakte
            // 
            this._lblExportierteKontakte.AutoSize = true;
            this._lblExportierteKontakte.Location = new System.Drawing.Point(6, 114);
            this._lblExportierteKontakte.Name = "_lblExportierteKontakte";
            this._lblExportierteKontakte.Size = new System.Drawing.Size(103, 13);
            this._lblExportierteKontakte.TabIndex = 10;
            this._lblExportierteKontakte.Text = "Exportierte Kontakte:";
            // 
            // _lblExportierteEmails_Wert
            // 
            this._lblExportierteEmails_Wert.AutoSize = true;
            this._lblExportierteEmails_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountEmailsExported", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
            this._lblExportierteEmails_Wert.Location = new System.Drawing.Point(198, 101);
            this._lblExportierteEmails_Wert.Name = "_lblExportierteEmails_Wert";
            this._lblExportierteEmails_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteEmails_Wert.TabIndex = 9;
            this._lblExportierteEmails_Wert.Text = "0";
            // 
            // _lblExportierteEmails
            // 
            this._lblExportierteEmails.AutoSize = true;
            this._lblExportierteEmails.Location = new System.Drawing.Point(6, 101);
            this._lblExportierteEmails.Name = "_lblExportierteEmails";
            this._lblExportierteEmails.Size = new System.Drawing.Size(90, 13);
            this._lblExportierteEmails.TabIndex = 8;
            this._lblExportierteEmails.Text = "Exportierte Mails:";
            // 
            // _lblExportierteSerientermine_Wert
            // 
            this._lblExportierteSerientermine_Wert.AutoSize = true;
            this._lblExportierteSerientermine_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountSerientermineExported", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this._lblExportierteSerientermine_Wert.Location = new System.Drawing.Point(198, 88);
            this._lblExportierteSerientermine_Wert.Name = "_lblExportierteSerientermine_Wert";
            this._lblExportierteSerientermine_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteSerientermine_Wert.TabIndex = 7;
            this._lblExportierteSerientermine_Wert.Text = "0";
            // 
            // _lblExportierteSerientermine
            // 
            this._lblExportierteSerientermine.AutoSize = true;
            this._lblExportierteSerientermine.Location = new System.Drawing.Point(6, 88);
            this._lblExportierteSerientermine.Name = "_lblExportierteSerientermine";
            this._lblExportierteSerientermine.Size = new System.Drawing.Size(124, 13);
            this._lblExportierteSerientermine.TabIndex = 6;
            this._lblExportierteSerientermine.Text = "Exportierte Serientermine:";
            // 
            // _lblExportierteTermine_Wert
            // 
            this._lblExportierteTermine_Wert.AutoSize = true;
            this._lblExportierteTermine_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountTermineExported", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this._lblExportierteTermine_Wert.Location = new System.Drawing.Point(198, 75);
            this._lblExportierteTermine_Wert.Name = "_lblExportierteTermine_Wert";
            this._lblExportierteTermine_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblExportierteTermine_Wert.TabIndex = 5;
            this._lblExportierteTermine_Wert.Text = "0";
            // 
            // _lblExportierteTermine
            // 
            this._lblExportierteTermine.AutoSize = true;
            this._lblExportierteTermine.Location = new System.Drawing.Point(6, 75);
            this._lblExportierteTermine.Name = "_lblExportierteTermine";
            this._lblExportierteTermine.Size = new System.Drawing.Size(98, 13);
            this._lblExportierteTermine.TabIndex = 4;
            this._lblExportierteTermine.Text = "Exportierte Termine:";
            // 
            // _lblAnzahlLaeufe_Wert
            // 
            this._lblAnzahlLaeufe_Wert.AutoSize = true;
            this._lblAnzahlLaeufe_Wert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "CountExportJobs", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this._lblAnzahlLaeufe_Wert.Location = new System.Drawing.Point(198, 42);
            this._lblAnzahlLaeufe_Wert.Name = "_lblAnzahlLaeufe_Wert";
            this._lblAnzahlLaeufe_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblAnzahlLaeufe_Wert.TabIndex = 3;
            this._lblAnzahlLaeufe_Wert.Text = "0";
            // 
            // _lblAnzahlLaeufe
            // 
            this._lblAnzahlLaeufe.AutoSize = true;
            this._lblAnzahlLaeufe.Location = new System.Drawing.Point(6, 42);
            this._lblAnzahlLaeufe.Name = "_lblAnzahlLaeufe";
            this._lblAnzahlLaeufe.Size = new System.Drawing.Size(69, 13);
            this._lblAnzahlLaeufe.TabIndex = 2;
            this._lblAnzahlLaeufe.Text = "Anzahl Läufe:";
            // 
            // _lblStatus_Wert
            // 
            this._lblStatus_Wert.AutoSize = true;
            this._lblStatus_Wert.Location = new System.Drawing.Point(198, 29);
            this._lblStatus_Wert.Name = "_lblStatus_Wert";
            this._lblStatus_Wert.Size = new System.Drawing.Size(13, 13);
            this._lblStatus_Wert.TabIndex = 1;
            this._lblStatus_Wert.Text = "--";
            // 
            // _lblStatus
            // 
            this._lblStatus.AutoSize = true;
            this._lblStatus.Location = new System.Drawing.Point(6, 29);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(37, 13);
            this._lblStatus.TabIndex = 0;
            this._lblStatus.Text = "Status:";
            // 
            // _timer_Export
            // 
            this._timer_Export.Tick += new System.EventHandler(this._timer_Export_Tick);
            // 
            // _btnStartProcess
            // 
            this._btnStartProcess.Image = global::com.mivenia.FastForward.Properties.Resources.Button_Play_24x24;
            this._btnStartProcess.Location = new System.Drawing.Point(12, 204);
            this._btnStartProcess.Name = "_btnStartProcess";
            this._btnStartProcess.Size = new System.Drawing.Size(43, 43);
            this._btnStartProcess.TabIndex = 57;
            this._btnStartProcess.UseVisualStyleBackColor = true;
            this._btnStartProcess.Click += new System.EventHandler(this._btnStartProcess_Click);
            // 
            // _btnStopProcess
            // 
            this._btnStopProcess.Enabled = false;
            this._btnStopProcess.Image = new System.Drawing.Bitmap(24, 24);
            this._btnStopProcess.Location = new System.Drawing.Point(61, 204);
            this._btnStopProcess.Name = "_btnStopProcess";
            this._btnStopProcess.Size = new System.Drawing.Size(43, 43);
            this._btnStopProcess.TabIndex = 56;
            this._btnStopProcess.UseVisualStyleBackColor = true;
            this._btnStopProcess.Click += new System.EventHandler(this._btnStopProcess_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Enabled = false;
            this._btnCancel.Image = new System.Drawing.Bitmap(24, 24);
            this._btnCancel.Location = new System.Drawing.Point(110, 204);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(43, 43);
            this._btnCancel.TabIndex = 58;
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // dlgTaskStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(313, 264);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnStartProcess);
            this.Controls.Add(this._btnStopProcess);
            this.Controls.Add(this._groupStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgTaskStatus";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this._groupStatus.ResumeLayout(false);
            this._groupStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region delegates
        /// <summary>
        /// Signature used to repost _oA_ExceptionImThread to the UI thread through BeginInvoke.
        /// </summary>
        private delegate void ExceptionImThread_Delegate(string Message);
        #endregion
    }
}
