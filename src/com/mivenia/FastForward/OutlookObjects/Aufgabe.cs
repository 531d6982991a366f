/*
 * Wraps an Outlook task in a business object that can be built from a live TaskItem, from an
 * object array of stored values, or from a TOAufgabe transport object. It can be turned back into
 * a display row, a transport object or a text file. Display names and column headings live in
 * static fields shared by every instance; they start as German defaults and are replaced from the
 * resource manager when that manager raises its language event. WriteTXT and the language handler
 * both read _resMgr, so RessourceManager must be set before either runs. The Converter class maps
 * Outlook enums and stored strings onto the program's own status, importance, sensitivity and
 * recurrence types; its status, importance and sensitivity mappings fall back to a default for
 * input they don't match.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

using com.mivenia.framework.common.logging;

using com.mivenia.FastForward.OutlookObjects.Interfaces;
using com.mivenia.FastForward.OutlookObjects.DTO;
using com.mivenia.FastForward.OutlookAdapterTypes;

namespace com.mivenia.FastForward.OutlookObjects
{
    /// <summary>
    /// Business Hülle für Outlook-Aufgaben
    /// </summary>
    public class Aufgabe : IOutlookObject
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Aufgabe));

        /// <summary>
        /// Stays null until the RessourceManager setter runs; WriteTXT and
        /// _resMgr_LanguageChangedEvent dereference it without a check.
        /// </summary>
        protected static com.mivenia.framework.gui.ressource.interfaces.IResourceManager _resMgr = null;

        /// <summary>
        /// Public, static and writable, so one value serves all instances through Singular; the
        /// language handler overwrites it.
        /// </summary>
        public static string NameSingular = "Aufgabe";
        public static string NamePlural = "Aufgaben";
        /// <summary>
        /// Seven headings whose indexes are the ones the language handler rewrites in place;
        /// Spalten and GibSpalten hand out this same array object.
        /// </summary>
        private static string[] _spalten = { "Zuletzt geändert", "Thema", "Start", "Fällig", "Status", "Empfänger", "Inhalt" };

        /// <summary>
        /// Runs only when the resource manager raises LanguageChangedEvent, not when the manager is
        /// first set, so the German defaults stay until the first language change.
        /// </summary>
        private static void _resMgr_LanguageChangedEvent()
        {
            NameSingular = _resMgr.GetLabel("ADPTR_MDL_AUFGABE");
            NamePlural = _resMgr.GetLabel("ADPTR_MDL_AUFGABEN");

            // Array elements are replaced rather than the array itself, so callers still holding
            // the result of Spalten or GibSpalten see the new labels.
            _spalten[0] = _resMgr.GetLabel("ADPTR_SPALTE_ZUL_ADENDERT");
            _spalten[1] = _resMgr.GetLabel("ADPTR_SPALTE_THEMA");
            _spalten[2] = _resMgr.GetLabel("ADPTR_SPALTE_START");
            _spalten[3] = _resMgr.GetLabel("ADPTR_SPALTE_FAELLIG");
            _spalten[4] = _resMgr.GetLabel("ADPTR_SPALTE_STATUS");
            _spalten[5] = _resMgr.GetLabel("ADPTR_SPALTE_EMPFAENGER");
            _spalten[6] = _resMgr.GetLabel("ADPTR_SPALTE_INHALT");
        }

        /// <summary>
        /// Instance-level factory: a prototype object can create further tasks from stored rows
        /// through the object-array constructor.
        /// </summary>
        public IOutlookObject CreateInstance(object[] itemArray)
        {
            return new Aufgabe(itemArray);
        }


        public string WriteTXT(string pathDestination)
        {
            // The framework helper builds the name from the destination folder, the subject and
            // the .txt extension; that name is both where the lines go and the return value.
            string filename = com.mivenia.framework.common.Io.UniqueFilename(pathDestination, this._Thema, ".txt");
            // Five labelled values, a "---" separator, then the body; dates and the status use
            // their default string form, so a 4501-01-01 start date is written as that date, not
            // as "Keins|keins".
            string[] lines = {
                _resMgr.GetLabel("ADPTR_SPALTE_ZUL_ADENDERT") + ": " + this._LetzteAenderung,
                _resMgr.GetLabel("ADPTR_SPALTE_THEMA") + ": " + this._Thema,
                _resMgr.GetLabel("ADPTR_SPALTE_START") + ": " + this._Beginn,
                _resMgr.GetLabel("ADPTR_SPALTE_FAELLIG") + ": " + this._Zieltermin,
                _resMgr.GetLabel("ADPTR_SPALTE_STATUS") + ": " + this._Status,
                "---",
                _resMgr.GetLabel("ADPTR_SPALTE_INHALT") + ": " + this._Inhalt
            };

            try
            {
                // Writes the lines as UTF-8; an existing file of the same name is overwritten.
                System.IO.File.WriteAllLines(filename, lines, System.Text.Encoding.UTF8);
            }
            catch (System.Exception)
            {
                // Any write failure is replaced by a general Exception naming the file; the
                // original exception is not attached.
                throw new System.Exception("Fehler beim Schreiben folgender Datei: " + filename);
            }

            return filename;
        }
 
        /// <summary>
        /// Equality depends only on the runtime type and LetzteAenderung: two tasks with different
        /// subjects but the same modification time compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {

            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of another type return false.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if modification date is the same
            Aufgabe a = (Aufgabe)obj;

            if (a.LetzteAenderung.Equals(this._LetzteAenderung))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Two null references are equal; a null left side with a non-null right side is unequal;
        /// otherwise Equals handles a null right side by returning false.
        /// </summary>
        public static bool operator == (Aufgabe a, Aufgabe b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator != (Aufgabe a, Aufgabe b)
        {
            return !(a == b);
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Answers whether this instance is a newer version of obj. Example: obj changed at 10:00
        /// and this at 11:00, both with subject "X", gives true; swapping the times gives false,
        /// and different subjects give false.
        /// </summary>
        public bool IsUpdate(Object obj)
        {
            // Return false wenn leerer Parameter
            if (obj == null)
            {
                return false;
            }

            // Return false wenn anderes Objekt
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true wenn Thema identisch und bei neuer Version das Datum jünger ist.
            Aufgabe a = (Aufgabe)obj;

            // Equal modification times are ruled out here, so the comparison below only has to
            // decide the direction.
            if (!this.Equals(a))
            {
                // Needs this instance's _Thema to be set; the default constructor leaves it null.
                if (this._Thema.Equals(a.Thema) && a.LetzteAenderung < this._LetzteAenderung)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Write-only. Each assignment adds one subscription of the static handler to the new
        /// manager's event and removes none. The value must not be null, since the event is
        /// accessed right after storing it.
        /// </summary>
        public static com.mivenia.framework.gui.ressource.interfaces.IResourceManager RessourceManager
        {
            set
            {
                _resMgr = value;
                _resMgr.LanguageChangedEvent += _resMgr_LanguageChangedEvent;
            }
        }

        /// <summary>
        /// Liefert den Namen dieses Objekttyps zurück.
        /// </summary>
        public string Singular 
        {
            // Instance access to the shared static name, as required by IOutlookObject.
            get { return NameSingular; }
        }

        public string Plural 
        {
            get { return NamePlural; }
        }

        /// <summary>
        /// Liefert die Anzeigespalten dieses Aufgabe-Objekttyps als Array zurück.
        /// </summary>
        /// <returns>Spaltenbezeichnungen als eindimensionales Array</returns>
        public static string[] Spalten()
        {
            // Returns the shared array itself, not a copy.
            return _spalten;
        }

        public string[] GibSpalten()
        {
            return _spalten;
        }

        /// <summary>
        /// No public setter: only the constructors and the TransportObjekt setter assign it, and
        /// Equals uses it as the task's identity.
        /// </summary>
        private DateTime _LetzteAenderung;
        public DateTime LetzteAenderung
        {
            get { return _LetzteAenderung; }
        }

        private string _Thema;

        public string Thema
        {
            get { return _Thema; }
            set { _Thema = value; }
        }
        
        private DateTime _Beginn;

        public DateTime Beginn
        {
            get { return _Beginn; }
            set { _Beginn = value; }
        }

        private DateTime _Zieltermin;
        
        public DateTime Zieltermin
        {
            get { return _Zieltermin; }
            set { _Zieltermin = value; }
        }

        private Aufgabenstatus _Status;

        public Aufgabenstatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private Vertraulichkeit _Vertraulichkeit;

        public Vertraulichkeit Vertraulichkeit
        {
            get { return _Vertraulichkeit; }
            set { _Vertraulichkeit = value; }
        }

        private string _Inhalt;

        public string Inhalt
        {
            get { return _Inhalt; }
            set { _Inhalt = value; }
        }

        /// <summary>
        /// Liefert eine Bildschirmzeile für Outlook-Aufgaben
        /// </summary> 
        public object[] Zeile
        {
            get
            {
                // Dates equal to DateTime.MaxValue or 4501-01-01 become "Keins|keins", the same
                // marker the array constructor maps back to 4501-01-01. So a MaxValue date comes
                // back from a round trip as 4501-01-01.
                object[] zeile = { LetzteAenderung,
                               Thema,
                               Beginn == DateTime.MaxValue || Beginn == new DateTime(4501, 1, 1) ? "Keins|keins" : Beginn.ToString(),
                               Zieltermin == DateTime.MaxValue  || Zieltermin == new DateTime(4501, 1, 1)? "Keins|keins" : Zieltermin.ToString(),
                               Status,
                               Vertraulichkeit,
                               Inhalt
                           };
                return zeile;
            }
        }

        /// <summary>
        /// Liefert ein Transportobjekt DTO.TOAufgabe (für Web-Services)
        /// </summary>
        public TOAufgabe TransportObjekt
        {
            get
            {
                // Builds a new TOAufgabe on every read from the current property values.
                TOAufgabe aufgabe = new TOAufgabe(LetzteAenderung, Thema, Beginn, Zieltermin,
                                                  Status, Vertraulichkeit, Inhalt);

                return aufgabe;
            }
            // Copies all seven fields, including LetzteAenderung, which has no other setter; value
            // must not be null.
            set
            {
                this._LetzteAenderung = value.LetzteAenderung;
                this._Thema = value.Thema;
                this._Beginn = value.Beginn;
                this._Zieltermin = value.Zieltermin;
                this._Status = value.Status;
                this._Vertraulichkeit = value.Vertraulichkeit;
                this._Inhalt = value.Inhalt;
            }
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Aufgabe()
        {
        }

        /// <summary>
        /// Kopierkonstruktor
        /// </summary>
        /// <param name="item">Outlook TaskItem mit Informationen</param>
        public Aufgabe(TaskItem item)
        {
            _LetzteAenderung = item.LastModificationTime;
            // A null subject is replaced by a fixed placeholder string, so _Thema is never null
            // for tasks built this way.
            _Thema = (item.Subject != null) ? item.Subject : "<core/Mail/AufgabenServer:Kein Thema>";
            _Beginn = item.StartDate;
            _Zieltermin = item.DueDate;
            // Outlook's task status and sensitivity enums are translated into the program's own
            // enums by the Converter mappings.
            _Status = Converter.ConvertAufgabenstatus(item.Status);
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(item.Sensitivity);
            // A null body gets its own placeholder, just as a null subject does.
            _Inhalt = (item.Body != null) ? item.Body : "<core/Mail/AufgabenServer:Kein Inhalt>";
        }

        /// <summary>
        /// Konstruktor für Clientseite (aus DB-String-Array)
        /// </summary>
        public Aufgabe(Object[] itemArray)
        {
            // Expects at least seven entries in Zeile's order. Convert.ToDateTime turns a null
            // entry into DateTime.MinValue, and Convert.ToString turns null into an empty string.
            _LetzteAenderung = Convert.ToDateTime(itemArray[0]);
            _Thema = Convert.ToString(itemArray[1]);
            // The "Keins|keins" marker written by Zeile maps back to 4501-01-01; any other text is
            // parsed with the current culture, as Zeile's ToString wrote it.
            _Beginn = Convert.ToString(itemArray[2]) == "Keins|keins" ? new DateTime(4501, 1, 1) : Convert.ToDateTime(itemArray[2]);
            _Zieltermin = Convert.ToString(itemArray[3]) == "Keins|keins" ? new DateTime(4501, 1, 1) : Convert.ToDateTime(itemArray[3]);
            // A row from Zeile holds the enum object, so ToString gives its member name, e.g.
            // "InArbeit", which ConvertAufgabenstatus maps back; "NichtGestartet" falls to that
            // method's default, which is the same value.
            _Status = Converter.ConvertAufgabenstatus(Convert.ToString(itemArray[4]));
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(Convert.ToString(itemArray[5]));
            _Inhalt = Convert.ToString(itemArray[6]);
        }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly; all members are
    /// static helpers.
    /// </summary>
    class Converter
    {
        /// <summary>
        /// Duration is in minutes. Examples: allDay gives "Ganztagig"; 90 gives "90 Minuten"; 120
        /// gives "2 Stunden"; 1500 (25 hours) gives "25 Stunden"; 2880 gives "2 Tage"; 0 gives "0
        /// Minuten".
        /// </summary>
        public static string ConvertDuration(int duration, bool allDay)
        {
            if (allDay)
		        return "Ganztagig";
	
	        if (duration < 60 || duration % 60 != 0)
		        return (duration.ToString() + " Minuten");

	        int hours = duration / 60;

	        if (hours < 24 || hours % 24 != 0)
		        return (hours.ToString() + " Stunden");

	        return ((hours/24).ToString() + " Tage");
        }

        /// <summary>
        /// Each name is followed by a space, so a non-empty result ends with one; an empty
        /// collection gives an empty string, and only null gives the "(Kein Empfänger)" text.
        /// </summary>
        public static string ConvertRecipients(Outlook.Recipients r)
        {
            if (r == null)
                return "(Kein Empfänger)";

            StringBuilder s = new StringBuilder();

            foreach (Outlook.Recipient item in r)
            {
                s.Append(item.Name + " ");
            }

            return s.ToString();
        }

        /// <summary>
        /// Adds one entry per recipient to lst, which must not be null when there are recipients.
        /// Because typename already starts with "|", a required recipient "A" with address "x"
        /// becomes "{A||Erforderlich|x"; any type other than olRequired is labelled Optional.
        /// </summary>
        public static void ConvertRecipients(Outlook.Recipients r, List<string> lst)
        {
            if (r == null)
                return;

            foreach (Outlook.Recipient item in r)
            {
                string name = item.Name;
                string address = item.Address;

                int type = item.Type;
                string typename;
                if (type == (int)Outlook.OlMeetingRecipientType.olRequired)
                    typename = "|Erforderlich";
                else
                    typename = "|Optional";
                string lin = "{" + name + "|" + typename + "|" + address;
                lst.Add(lin);
            }
        }

        /// <summary>
        /// Appends names to the caller's string joined by "|": starting from "" with A and B gives
        /// "A|B", starting from "X" gives "X|A|B". strAttendees must not be null, because its
        /// Length is read.
        /// </summary>
        public static void ConvertRecipients(Outlook.Recipients r, ref string strAttendees)
        {
            if (r == null)
                return;

            foreach (Outlook.Recipient item in r)
            {
                string name = item.Name;

                if (strAttendees.Length > 0)
                    strAttendees += "|" + name;
                else
                    strAttendees = name;
            }
        }

        /// <summary>
        /// Accepts both the enum member names and the words "Keine", "Ja", "Rot", "Nein" and
        /// "Orange" as aliases. Null or unmatched text leaves the initial NichtGestartet.
        /// </summary>
        public static Aufgabenstatus ConvertAufgabenstatus(string statusIn)
        {
            Aufgabenstatus status = Aufgabenstatus.NichtGestartet;

            switch (statusIn)
            {
                case "Keine":
                case "Abgeschlossen":
                    status = Aufgabenstatus.Abgeschlossen;
                    break;

                case "Ja":
                case "Abgebrochen":
                    status = Aufgabenstatus.Abgebrochen;
                    break;

                case "Rot":
                case "InArbeit":
                    status = Aufgabenstatus.InArbeit;
                    break;

                case "Nein":
                    status = Aufgabenstatus.NichtGestartet;
                    break;

                case "Orange":
                case "Wartend":
                    status = Aufgabenstatus.Wartend;
                    break;
            }

            return status;
        }

        /// <summary>
        /// One-to-one mapping of Outlook's five task states; any other value keeps NichtGestartet.
        /// </summary>
        public static Aufgabenstatus ConvertAufgabenstatus(OlTaskStatus statusIn)
        {
            Aufgabenstatus status = Aufgabenstatus.NichtGestartet;

            switch (statusIn)
            {
                case (Outlook.OlTaskStatus.olTaskComplete):
                    status = Aufgabenstatus.Abgeschlossen;
                    break;

                case (Outlook.OlTaskStatus.olTaskDeferred):
                    status = Aufgabenstatus.Abgebrochen;
                    break;

                case (Outlook.OlTaskStatus.olTaskInProgress):
                    status = Aufgabenstatus.InArbeit;
                    break;

                case (Outlook.OlTaskStatus.olTaskNotStarted):
                    status = Aufgabenstatus.NichtGestartet;
                    break;

                case (Outlook.OlTaskStatus.olTaskWaiting):
                    status = Aufgabenstatus.Wartend;
                    break;
            }

            return status;
        }

        /// <summary>
        /// Outlook's three importance levels map one-to-one; anything else stays Normal.
        /// </summary>
        public static Wichtigkeit ConvertWichtigkeit(OlImportance Importance)
        {
            Wichtigkeit wichtigkeit = Wichtigkeit.Normal;

            switch (Importance)
            {
                case (OlImportance.olImportanceHigh):
                    wichtigkeit = Wichtigkeit.Hoch;
                    break;

                case (OlImportance.olImportanceLow):
                    wichtigkeit = Wichtigkeit.Gering;
                    break;

                case (OlImportance.olImportanceNormal):
                    wichtigkeit = Wichtigkeit.Normal;
                    break;
            }

            return wichtigkeit;
        }

        /// <summary>
        /// "Rot" and "Hoch" give Hoch, "Weiß" and "Gering" give Gering, "Blau" gives Normal; null
        /// or unmatched text also gives Normal.
        /// </summary>
        public static Wichtigkeit ConvertWichtigkeit(string Importance)
        {
            Wichtigkeit wichtigkeit = Wichtigkeit.Normal;

            switch (Importance)
            {
                case "Rot":
                case "Hoch":
                    wichtigkeit = Wichtigkeit.Hoch;
                    break;

                case "Weiß":
                case "Gering":
                    wichtigkeit = Wichtigkeit.Gering;
                    break;

                case "Blau":
                    wichtigkeit = Wichtigkeit.Normal;
                    break;
            }

            return wichtigkeit;
        }

        /// <summary>
        /// Gering, Normal and Hoch give 9, 5 and 1; any other value gives 0.
        /// </summary>
        public static int ConvertWichtigkeit(Wichtigkeit Importance)
        {
            switch (Importance)
            {
                case Wichtigkeit.Gering:
                    return 9;

                case Wichtigkeit.Normal:
                    return 5;

                case Wichtigkeit.Hoch:
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Outlook's four sensitivity levels map one-to-one; anything else stays Normal.
        /// </summary>
        public static Vertraulichkeit ConvertVertraulichkeit(OlSensitivity Sensitivity)
        {
            Vertraulichkeit sens = Vertraulichkeit.Normal;

            switch (Sensitivity)
            {
                case (OlSensitivity.olConfidential):
                    sens = Vertraulichkeit.Vertraulich;
                    break;

                case (OlSensitivity.olNormal):
                    sens = Vertraulichkeit.Normal;
                    break;

                case (OlSensitivity.olPersonal):
                    sens = Vertraulichkeit.Persoenlich;
                    break;

                case (OlSensitivity.olPrivate):
                    sens = Vertraulichkeit.Privat;
                    break;
            }

            return sens;
        }

        /// <summary>
        /// Accepts "Persönlich" with the umlaut, as the enum-to-string overload writes it, and the
        /// transliterated "Persoenlich", which is the enum member name; null or unmatched text
        /// gives Normal.
        /// </summary>
        public static Vertraulichkeit ConvertVertraulichkeit(string Sensitivity)
        {
            Vertraulichkeit sens = Vertraulichkeit.Normal;

            switch (Sensitivity)
            {
                case "Vertraulich":
                    sens = Vertraulichkeit.Vertraulich;
                    break;

                case "Normal":
                    sens = Vertraulichkeit.Normal;
                    break;

                case "Persönlich":
                case "Persoenlich":
                    sens = Vertraulichkeit.Persoenlich;
                    break;

                case "Privat":
                    sens = Vertraulichkeit.Privat;
                    break;
            }

            return sens;
        }

        /// <summary>
        /// Reverse of the string overload above: Persoenlich is written with the umlaut, and any
        /// unlisted value gives "Normal".
        /// </summary>
        public static string ConvertVertraulichkeit(Vertraulichkeit Sensitivity)
        {
            string sens = "Normal";

            switch (Sensitivity)
            {
                case Vertraulichkeit.Vertraulich:
                    sens = "Vertraulich";
                    break;

                case Vertraulichkeit.Normal:
                    sens = "Normal";
                    break;

                case Vertraulichkeit.Persoenlich:
                    sens = "Persönlich";
                    break;

                case Vertraulichkeit.Privat:
                    sens = "Privat";
                    break;
            }

            return sens;
        }

        /// <summary>
        /// A null pattern gives null instead of an empty Terminserienmuster; callers must handle
        /// that.
        /// </summary>
        public static Terminserienmuster ConvertRecurrencePattern(Outlook.RecurrencePattern rp)
        {
            if (rp == null)
                return null;

            Terminserienmuster tsm = new Terminserienmuster();
            tsm.Startdatum = rp.PatternStartDate;

            // Each of Outlook's recurrence types maps to one Terminserientyp; the fields after the
            // switch are copied whatever the type.
            switch (rp.RecurrenceType)
            {
                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursDaily):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.taeglich;
                    break;

                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursWeekly):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.woechentlich;
                    break;

                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthly):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.monatlich;
                    break;

                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthNth):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.speziellerMonat;
                    break;

                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearly):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.jaehrlich;
                    break;

                case (Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearNth):
                    tsm.Serientyp = Terminserienmuster.Terminserientyp.speziellesJahr;
                    break;
            }

            tsm.MonatImJahr = rp.MonthOfYear;
            tsm.TagImMonat = rp.DayOfMonth;

            // die Tage der Woche als Flags, wie Outlook sie angibt
            tsm.TagInDerWoche = (Terminserienmuster.Wochentag)(int)rp.DayOfWeekMask;

            // Outlook stores the absence of an end date, while IstTerminiert stores its presence,
            // hence the negation.
            tsm.IstTerminiert = !rp.NoEndDate;
            tsm.EndDatum = rp.PatternEndDate;
            tsm.Intervall = rp.Interval;
            tsm.AnzahlTermine = rp.Occurrences;

            return tsm;
        }
    }
}
