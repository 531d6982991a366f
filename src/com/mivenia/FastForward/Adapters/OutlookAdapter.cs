/*
 * Exports Outlook items of one kind, or of every selected kind, from the default folders. Each
 * public Export method passes a delegate to Starte, which runs it on a background STA thread when
 * called from a Windows Forms thread and inline otherwise. Exportiere maps the kind to a metadata
 * object (Typ) and a folder (Ordner), filters and wraps each item (Objekt) and writes files
 * (Schreibe). It then merges the XML, zips (Packe) and mails (Versende), and every event goes
 * through Melde to the captured context. Filter and output properties are read while the export
 * runs, so set them before starting; _stop and _uiContext are shared with the worker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.OutlookAdapterTypes;
using com.mivenia.FastForward.OutlookObjects;
using com.mivenia.FastForward.OutlookObjects.Interfaces;

namespace com.mivenia.FastForward.Adapters
{
    /// <summary>
    /// Liest die Standardordner von Outlook, filtert ihre Elemente und gibt sie als Ergebnistabelle zurück;
    /// auf Wunsch schreibt er jedes Element als Datei nach DestinationPath, führt die Tabelle mit
    /// &lt;Plural&gt;.xml zusammen, packt die Dateien in ein Zip und versendet sie per E-Mail (ohne Ablage
    /// aus einem temporären Verzeichnis, das danach gelöscht wird).
    /// Aus einem UI-Thread gestartet läuft ein Export im Hintergrund und meldet seine Ereignisse im
    /// UI-Thread; ohne Windows-Forms-Synchronisationskontext läuft er im Aufrufer.
    /// </summary>
    public class OutlookAdapter : IOutlookAdapter
    {
        /// <summary>
        /// Typ throws ArgumentException for the Import values, so passing one to Exportiere ends in
        /// ExceptionImThread and a false result.
        /// </summary>
        public enum ServiceMethod
        {
            ExportTermine,
            ExportSerientermine,
            ExportKontakte,
            ExportNotizen,
            ExportEmails,
            ExportAufgaben,
            ImportTermine,
            ImportSerientermine,
            ImportKontakte,
            ImportNotizen,
            ImportEmails,
            ImportAufgaben
        }

        private static readonly ILog _logger = LogManager.GetLogger(typeof(OutlookAdapter));

        private readonly ISettings _settings;
        /// <summary>
        /// Captured anew by each Starte call; null means there is no Windows Forms context, and
        /// Melde then raises events on the calling thread.
        /// </summary>
        private SynchronizationContext _uiContext;
        /// <summary>
        /// Written by StopRunningProcess on the caller's thread and read by the worker before each
        /// item; volatile makes the worker see the write without a lock.
        /// </summary>
        private volatile bool _stop;

        public event TabelleErstellt ErgebnistabelleErstellt;
        public event ProcentProcessed ItemProcessed;
        public event VerarbeitungsErgebnis Verarbeitungsergebnis;
        public event ThrowException ExceptionImThread;
        public event CompressionFileCompressedEvent CompressionFileCompressed;
        public event CompressionFileDeCompressedEvent CompressionFileDeCompressed;

        /// <param name="settings">Einstellungen: Exportverzeichnis, Elemente pro E-Mail, Absender und Empfänger</param>
        public OutlookAdapter(ISettings settings)
        {
            using (LogManager.GetTracer(_logger))
            {
                _settings = settings;
                // Both values are read once here. Changing the settings later does not update
                // these properties, though callers can set the properties directly.
                DestinationPath = settings.XmlExportVerzeichnis;
                MaxElementePerEmail = settings.AnzahlElementeProMail;

                // The resource manager goes into static fields, so every object of each type
                // shares it, and another adapter would set it again.
                IResourceManager resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
                Termin.RessourceManager = resMgr;
                Serientermin.RessourceManager = resMgr;
                Kontakt.RessourceManager = resMgr;
                Notiz.RessourceManager = resMgr;
                Email.RessourceManager = resMgr;
                Aufgabe.RessourceManager = resMgr;
            }
        }

        #region Filter und Einstellungen

        public DateTime Aenderungsdatum_Von { get; set; }
        public DateTime Aenderungsdatum_Bis { get; set; }
        public bool FilterAenderungsdatum { get; set; }
        public DateTime Termindatum_Von { get; set; }
        public DateTime Termindatum_Bis { get; set; }
        public bool FilterTermindatum { get; set; }
        public bool NurZukuenftigeTermine { get; set; }
        public DateTime AufgabenStartdatum_Von { get; set; }
        public DateTime AufgabenStartdatum_Bis { get; set; }
        public bool FilterAufgabenStartdatum { get; set; }
        public DateTime AufgabenEndedatum_Von { get; set; }
        public DateTime AufgabenEndedatum_Bis { get; set; }
        public bool FilterAufgabenEndedatum { get; set; }
        public bool NurZukuenftigeAufgaben { get; set; }
        public DateTime EmailEmpfangsdatum_Von { get; set; }
        public DateTime EmailEmpfangsdatum_Bis { get; set; }
        public bool FilterEmailEmpfangsdatum { get; set; }
        public Vertraulichkeit VertraulichkeitsGrad { get; set; }
        public Wichtigkeit Wichtigkeitsgrad { get; set; }
        public Aufgabenstatus AufgabenStatus { get; set; }

        public bool VerarbeiteTermine { get; set; }
        public bool VerarbeiteSerientermine { get; set; }
        public bool VerarbeiteKontakte { get; set; }
        public bool VerarbeiteNotizen { get; set; }
        public bool VerarbeiteEmails { get; set; }
        public bool VerarbeiteAufgaben { get; set; }

        public bool ExportFiles { get; set; }
        public bool ExportXML { get; set; }
        public bool CompressExport { get; set; }
        public bool SendEmail { get; set; }
        public string DestinationPath { get; set; }
        public int MaxElementePerEmail { get; set; }

        /// <summary>
        /// Vorläufige Lizenz: der Export hält die Grenzen der Demo ein (kein Zip, ein Element pro E-Mail).
        /// </summary>
        public bool RestrictDemoVersion { get; set; }

        /// <summary>
        /// Name des derzeitigen Outlook-Nutzers
        /// </summary>
        public string MailSenderName
        {
            // Each read creates an Outlook Application object and asks the MAPI namespace for the
            // current user.
            get { return new Outlook.Application().GetNamespace("MAPI").CurrentUser.Name; }
        }

        #endregion

        #region Exporte

        public void ExportTermine()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportTermine); });
        }

        public void ExportSerienTermine()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportSerientermine); });
        }

        public void ExportKontakte()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportKontakte); });
        }

        public void ExportNotizen()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportNotizen); });
        }

        public void ExportEMails()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportEmails); });
        }

        public void ExportAufgaben()
        {
            Starte(delegate { Exportiere(ServiceMethod.ExportAufgaben); });
        }

        public void ExportAlles()
        {
            // weiter turns false after the first aborted or failed export, and every later kind is
            // then skipped; for example, a failed Kontakte export skips Notizen, Emails and
            // Aufgaben. A kind whose Verarbeite flag is false is skipped without changing weiter.
            Starte(delegate
            {
                bool weiter = true;
                if (weiter && VerarbeiteTermine) weiter = Exportiere(ServiceMethod.ExportTermine);
                if (weiter && VerarbeiteSerientermine) weiter = Exportiere(ServiceMethod.ExportSerientermine);
                if (weiter && VerarbeiteKontakte) weiter = Exportiere(ServiceMethod.ExportKontakte);
                if (weiter && VerarbeiteNotizen) weiter = Exportiere(ServiceMethod.ExportNotizen);
                if (weiter && VerarbeiteEmails) weiter = Exportiere(ServiceMethod.ExportEmails);
                if (weiter && VerarbeiteAufgaben) Exportiere(ServiceMethod.ExportAufgaben);
            });
        }

        /// <summary>
        /// Beendet einen laufenden Export nach dem Element, das er gerade verarbeitet.
        /// </summary>
        public void StopRunningProcess()
        {
            // Within ExportAlles the aborted kind returns false, so the remaining kinds do not
            // start either.
            _stop = true;
        }

        #endregion

        // Im UI-Thread gestartet läuft die Arbeit im Hintergrund, sonst gleich hier.
        private void Starte(ThreadStart arbeit)
        {
            // Reset before each start, so a stop requested for an earlier export does not cancel
            // this one.
            _stop = false;
            // Only a WindowsFormsSynchronizationContext counts; any other context yields null, and
            // the work then runs synchronously in the caller.
            _uiContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            if (_uiContext == null)
            {
                arbeit();
                return;
            }
            // The thread is a background thread, so it does not keep the process alive on exit. It
            // is set to STA before Start because the apartment cannot be changed once the thread
            // runs.
            Thread thread = new Thread(arbeit);
            thread.IsBackground = true;
            thread.Name = "OutlookAdapter";
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        // Ein Ereignis im UI-Thread auslösen (Post: der Aufrufer läuft weiter).
        private void Melde(ThreadStart ereignis)
        {
            if (_uiContext != null)
            {
                // Post queues the call and returns at once, so UI handlers do not hold up the
                // worker; the posted calls run in the order they were queued.
                _uiContext.Post(delegate { ereignis(); }, null);
            }
            else
            {
                ereignis();
            }
        }

        /// <summary>
        /// Exportiert einen Typ; false, wenn der Export abgebrochen oder gescheitert ist.
        /// </summary>
        private bool Exportiere(ServiceMethod method)
        {
            // Files go to DestinationPath when ExportFiles is set or no mail is sent. Only when
            // ExportFiles is false and SendEmail is true are they written to a fresh temporary
            // folder, which the finally block removes.
            using (LogManager.GetTracer(_logger))
            {
                // ohne Ablage in einen Ordner schreibt der Versand die Dateien in ein temporäres Verzeichnis
                string ziel = ExportFiles || !SendEmail ? DestinationPath
                    : Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FastForward-" + Guid.NewGuid().ToString("N"))).FullName;
                try
                {
                    IOutlookObject typ = Typ(method);
                    // The XML file adapter always uses DestinationPath, even when the single files
                    // go to the temporary folder.
                    XmlFileAdapter xml = new XmlFileAdapter(DestinationPath);
                    DataTable dt = xml.CreateDataTable(typ.Plural, typ.Singular, typ.GibSpalten());
                    List<IOutlookObject> objekte = new List<IOutlookObject>();
                    List<string> dateien = new List<string>();
                    int anzahl = 0;
                    int fehler = 0;

                    // A new Outlook Application object is created for each kind, and the folder
                    // comes from Ordner.
                    Outlook.Items items = new Outlook.Application().GetNamespace("MAPI").GetDefaultFolder(Ordner(method)).Items;
                    // gesamt counts every item in the folder, filtered ones included, so progress
                    // advances per item examined, not per item exported.
                    int gesamt = items.Count;
                    int n = 0;
                    foreach (object item in items)
                    {
                        // An abort returns before the XML, zip, mail and result events. The
                        // finally block still removes a temporary folder together with any files
                        // already written.
                        if (_stop)
                        {
                            _logger.Info(method + " wurde abgebrochen.");
                            return false;
                        }
                        // A failure on one item is logged and counted in fehler, and the loop goes
                        // on with the next item.
                        try
                        {
                            IOutlookObject o = Objekt(method, item);
                            if (o != null)
                            {
                                // With SendEmail alone the files are still written, into the
                                // temporary folder, because the mail needs them as attachments.
                                if (ExportFiles || SendEmail)
                                {
                                    dateien.Add(Schreibe(o, ziel));
                                }
                                // Only items that passed the filters reach dt and objekte, which
                                // feed the result table and the XML export.
                                dt.Rows.Add(o.Zeile);
                                objekte.Add(o);
                                anzahl++;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            _logger.Error(method + ": " + ex.Message);
                            fehler++;
                        }
                        // The loop only runs when gesamt is at least 1, so there is no division by
                        // zero. n is incremented before the multiplication, so the 3rd of 8 items
                        // gives 300 / 8 = 37 and the last gives 100. prozent is declared inside
                        // the loop, so each posted delegate keeps its own value.
                        int prozent = 100 * ++n / gesamt;
                        Melde(delegate { if (ItemProcessed != null) ItemProcessed(prozent); });
                    }

                    if (ExportXML)
                    {
                        // die Ergebnistabelle bleibt ohne die Zeilen, die aus der XML-Datei dazukommen
                        DataTable archiv = xml.CreateDataTable(typ.Plural, typ.Singular, typ.GibSpalten());
                        archiv.Merge(dt);
                        xml.Export2XML(typ.Plural, archiv, objekte);
                    }
                    // The zip replaces the file list with its own path, so the mail carries one
                    // attachment; the demo and an empty list skip zipping. With ExportFiles the
                    // single files stay next to the zip in DestinationPath.
                    if (CompressExport && !RestrictDemoVersion && dateien.Count > 0)
                    {
                        dateien = new List<string>(new string[] { Packe(typ.Plural, dateien, ziel) });
                    }
                    if (SendEmail)
                    {
                        // Versende runs before the finally block, so the temporary files still
                        // exist while they are attached.
                        Versende(typ.Plural, dateien);
                    }

                    _logger.Info(method + ": " + anzahl + " exportiert, " + fehler + " fehlgeschlagen.");
                    // die Tabelle zuerst: wer sie annimmt, leert die Statuszeile, in der das Ergebnis stehen bleibt
                    Melde(delegate { if (ErgebnistabelleErstellt != null) ErgebnistabelleErstellt(dt, method); });
                    Melde(delegate { if (Verarbeitungsergebnis != null) Verarbeitungsergebnis(anzahl, fehler); });
                    return true;
                }
                catch (System.Exception ex)
                {
                    // A failure outside the per-item handling ends the whole kind, and the false
                    // result stops ExportAlles.
                    _logger.Error(method + " ist gescheitert: " + ex);
                    Melde(delegate { if (ExceptionImThread != null) ExceptionImThread(ex.Message); });
                    return false;
                }
                finally
                {
                    // ziel differs from DestinationPath only when a temporary folder was created
                    // above. That folder is deleted with all its contents after success, abort or
                    // error.
                    if (ziel != DestinationPath)
                    {
                        Directory.Delete(ziel, true);
                    }
                }
            }
        }

        /// <summary>
        /// A fresh instance serves only for metadata here: Plural, Singular and the columns from
        /// GibSpalten.
        /// </summary>
        private static IOutlookObject Typ(ServiceMethod method)
        {
            switch (method)
            {
                case ServiceMethod.ExportTermine: return new Termin();
                case ServiceMethod.ExportSerientermine: return new Serientermin();
                case ServiceMethod.ExportKontakte: return new Kontakt();
                case ServiceMethod.ExportNotizen: return new Notiz();
                case ServiceMethod.ExportEmails: return new Email();
                case ServiceMethod.ExportAufgaben: return new Aufgabe();
            }
            throw new ArgumentException("Kein Export: " + method);
        }

        /// <summary>
        /// Termine and Serientermine both read the calendar, through the default branch.
        /// </summary>
        private static Outlook.OlDefaultFolders Ordner(ServiceMethod method)
        {
            switch (method)
            {
                case ServiceMethod.ExportKontakte: return Outlook.OlDefaultFolders.olFolderContacts;
                case ServiceMethod.ExportNotizen: return Outlook.OlDefaultFolders.olFolderNotes;
                case ServiceMethod.ExportEmails: return Outlook.OlDefaultFolders.olFolderInbox;
                case ServiceMethod.ExportAufgaben: return Outlook.OlDefaultFolders.olFolderTasks;
                default: return Outlook.OlDefaultFolders.olFolderCalendar;
            }
        }

        /// <summary>
        /// Das Outlook-Objekt zum Element, oder null, wenn ein Filter es ausschließt.
        /// </summary>
        private IOutlookObject Objekt(ServiceMethod method, object item)
        {
            // An item of another Outlook type in the folder fails the as-cast and gives null, so
            // it is skipped without counting as an error.
            switch (method)
            {
                case ServiceMethod.ExportTermine:
                case ServiceMethod.ExportSerientermine:
                    Outlook.AppointmentItem termin = item as Outlook.AppointmentItem;
                    bool serie = method == ServiceMethod.ExportSerientermine;
                    // IsRecurring must equal serie, so the Termine export takes only single
                    // appointments and the Serientermine export only recurring ones.
                    if (termin == null || termin.IsRecurring != serie
                        || !PasstAenderungsdatum(termin.LastModificationTime) || !PasstVertraulichkeit(termin.Sensitivity) || !PasstWichtigkeit(termin.Importance))
                        return null;
                    // With FilterTermindatum set, the Start date range alone decides. Without it,
                    // NurZukuenftigeTermine drops single appointments that start before now; it
                    // never drops recurring ones.
                    if (FilterTermindatum ? !Zwischen(termin.Start, Termindatum_Von, Termindatum_Bis) : !serie && NurZukuenftigeTermine && termin.Start < DateTime.Now)
                        return null;
                    return serie ? new Serientermin(termin) : new Termin(termin);

                // Contacts are filtered by change date and sensitivity only, not by importance.
                case ServiceMethod.ExportKontakte:
                    Outlook.ContactItem kontakt = item as Outlook.ContactItem;
                    if (kontakt == null || !PasstAenderungsdatum(kontakt.LastModificationTime) || !PasstVertraulichkeit(kontakt.Sensitivity))
                        return null;
                    return new Kontakt(kontakt);

                // Notes are filtered only by change date.
                case ServiceMethod.ExportNotizen:
                    Outlook.NoteItem notiz = item as Outlook.NoteItem;
                    if (notiz == null || !PasstAenderungsdatum(notiz.LastModificationTime))
                        return null;
                    return new Notiz(notiz);

                case ServiceMethod.ExportEmails:
                    Outlook.MailItem mail = item as Outlook.MailItem;
                    if (mail == null || !PasstAenderungsdatum(mail.LastModificationTime) || !PasstVertraulichkeit(mail.Sensitivity) || !PasstWichtigkeit(mail.Importance)
                        || FilterEmailEmpfangsdatum && !Zwischen(mail.ReceivedTime, EmailEmpfangsdatum_Von, EmailEmpfangsdatum_Bis))
                        return null;
                    return new Email(mail);

                default:
                    Outlook.TaskItem aufgabe = item as Outlook.TaskItem;
                    // AufgabenStatus Alle lets every status pass; otherwise the converted Outlook
                    // status must match it.
                    if (aufgabe == null || !PasstAenderungsdatum(aufgabe.LastModificationTime) || !PasstVertraulichkeit(aufgabe.Sensitivity) || !PasstWichtigkeit(aufgabe.Importance)
                        || AufgabenStatus != Aufgabenstatus.Alle && Converter.ConvertAufgabenstatus(aufgabe.Status) != AufgabenStatus
                        || FilterAufgabenStartdatum && !Zwischen(aufgabe.StartDate, AufgabenStartdatum_Von, AufgabenStartdatum_Bis))
                        return null;
                    // With FilterAufgabenEndedatum set, the due-date range alone decides.
                    // Otherwise NurZukuenftigeAufgaben drops tasks due before today's midnight, so
                    // a task due today stays.
                    if (FilterAufgabenEndedatum ? !Zwischen(aufgabe.DueDate, AufgabenEndedatum_Von, AufgabenEndedatum_Bis) : NurZukuenftigeAufgaben && aufgabe.DueDate < DateTime.Today)
                        return null;
                    return new Aufgabe(aufgabe);
            }
        }

        // Zeiträume gelten von "Von" an bis vor "Bis".
        private static bool Zwischen(DateTime zeit, DateTime von, DateTime bis)
        {
            // With von at 08:00 and bis at 12:00, 11:59 passes and 12:00 does not; a bis at
            // midnight therefore excludes that whole day.
            return von <= zeit && zeit < bis;
        }

        private bool PasstAenderungsdatum(DateTime zeit)
        {
            // With the filter off every item passes, whatever its date holds.
            return !FilterAenderungsdatum || Zwischen(zeit, Aenderungsdatum_Von, Aenderungsdatum_Bis);
        }

        private bool PasstVertraulichkeit(Outlook.OlSensitivity sensitivity)
        {
            // Alle lets every item pass; otherwise the converted Outlook sensitivity must equal
            // the chosen one.
            return VertraulichkeitsGrad == Vertraulichkeit.Alle || Converter.ConvertVertraulichkeit(sensitivity) == VertraulichkeitsGrad;
        }

        private bool PasstWichtigkeit(Outlook.OlImportance importance)
        {
            // Same rule as PasstVertraulichkeit, applied to importance.
            return Wichtigkeitsgrad == Wichtigkeit.Alle || Converter.ConvertWichtigkeit(importance) == Wichtigkeitsgrad;
        }

        // Schreibt das Objekt als Datei in das Verzeichnis.
        private static string Schreibe(IOutlookObject o, string ziel)
        {
            // Each Write method returns the path it wrote, and Exportiere collects these paths for
            // the zip and the mail.
            if (o is Termin)
                return ((Termin)o).WriteICS(ziel);
            if (o is Kontakt)
                return ((Kontakt)o).WriteVCF(ziel);
            if (o is Notiz)
                return ((Notiz)o).WriteTXT(ziel);
            if (o is Email)
                return ((Email)o).WriteTXT(ziel);
            return ((Aufgabe)o).WriteTXT(ziel);
        }

        // Packt die Dateien in ein Zip im Verzeichnis; meldet jede gepackte Datei weiter.
        private string Packe(string name, List<string> dateien, string ziel)
        {
            // The zip path is built in ziel from name and the .zip extension.
            string zip = Io.UniqueFilename(ziel, name, ".zip");
            CompressionFileCompressedEvent weiter = delegate(string filename)
            {
                Melde(delegate { if (CompressionFileCompressed != null) CompressionFileCompressed(filename); });
            };
            // The handler is attached only for this call and removed in finally, even when
            // compressing throws, so repeated exports do not pile up forwardings.
            Compressor.CompressionFileCompressed += weiter;
            try
            {
                Compressor.CompressFiles(dateien, zip);
            }
            finally
            {
                Compressor.CompressionFileCompressed -= weiter;
            }
            return zip;
        }

        // Versendet die Dateien, höchstens MaxElementePerEmail je E-Mail (in der Demo eine).
        private void Versende(string name, List<string> dateien)
        {
            // Math.Max keeps the step at least 1, so a MaxElementePerEmail of 0 or less still
            // moves the loop forward; the demo sends one file per mail.
            int max = RestrictDemoVersion ? 1 : Math.Max(1, MaxElementePerEmail);
            // Example with 7 files and max 3: i takes 0, 3 and 6, and the mails hold 3, 3 and 1
            // files. The subjects read (1/3), (2/3) and (3/3), since (7 + 3 - 1) / 3 = 3. An empty
            // list sends no mail.
            for (int i = 0; i < dateien.Count; i += max)
            {
                List<string> teil = dateien.GetRange(i, Math.Min(max, dateien.Count - i));
                List<string> namen = teil.ConvertAll<string>(Path.GetFileName);
                // The body lists the file names without folders, and the attachments are the full
                // paths joined by Mailer.AttachmentSeparator.
                Mailer.SendEmail(_settings.MailFromAddress, _settings.MailReceipientAddress,
                    "FastForward: " + name + " (" + (i / max + 1) + "/" + ((dateien.Count + max - 1) / max) + ")",
                    string.Join(Environment.NewLine, namen.ToArray()),
                    string.Join(Mailer.AttachmentSeparator.ToString(), teil.ToArray()));
            }
        }
    }
}
