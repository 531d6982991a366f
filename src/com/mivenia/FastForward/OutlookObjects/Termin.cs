/*
 * Wraps one calendar appointment as a flat record that can be built from an Outlook
 * AppointmentItem, from a 12-slot object array, or from a TOTermin transport object. It can be
 * read back out as that same 12-slot array (Zeile) or as a fresh transport object. The column
 * labels and the singular and plural names are static, so every instance shares them; assigning
 * RessourceManager subscribes a handler that rewrites them in place when the language changes.
 * Equality rests on last-modification time plus organizer, and IsUpdate uses this to spot a newer
 * copy of the same appointment. A second class holds recurrence settings and renders them as
 * readable German text or as an iCalendar RRULE line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.mivenia.FastForward.OutlookObjects.Interfaces;
using com.mivenia.FastForward.OutlookObjects.DTO;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.FastForward.OutlookAdapterTypes;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.OutlookObjects
{
    #region Termin
    public partial class Termin : IOutlookObject
    {
        #region ********* Klasse und Ressourcen ***********

        /// <summary>
        /// Shared by all instances and null until RessourceManager is assigned; the language
        /// handler dereferences it, so the handler must only be wired up through that setter.
        /// </summary>
        protected static com.mivenia.framework.gui.ressource.interfaces.IResourceManager _resMgr = null;

        private static readonly ILog _logger = LogManager.GetLogger(typeof(Termin));
        #region Label

        //Name eines Termins (Singular)
        public static string NameSingular = "Termin";
        //Name eines Termins (Plural)
        public static string NamePlural = "Termine";

        /// <summary>
        /// Twelve labels, one per slot of Zeile and of the object-array constructor. Spalten and
        /// GibSpalten hand out this array by reference, so the language handler's in-place writes
        /// reach every caller already holding it.
        /// </summary>
        private static string [] _spalten = new string[] { "Überschrift", "Thema", "Ort", "Beginn", "Ende","Ganztags", "Dauer", "Organisator", "Teilnehmer", "Wichtigkeit", "Vertraulichkeit", "Inhalt" };
        #endregion
        #endregion
        #region ************* Konstruktoren ****************

        /// <summary>
        /// Half of the identity used by Equals and the ordering key of IsUpdate; no property setter
        /// exists, so only the constructors and the TransportObjekt setter change it.
        /// </summary>
        protected DateTime _LetzteAenderung;
        private string _Thema;
        private string _Ort;
        private DateTime _Beginn;
        private DateTime _Ende;
        private bool _bGanztags;
        /// <summary>
        /// Kept as text, not as a number; from Outlook it is formatted by
        /// Converter.ConvertDuration, which also receives the all-day flag.
        /// </summary>
        private string _Dauer;
        private string _Teilnehmer;
        private string _Organisator;
        private Wichtigkeit _Wichtigkeit;
        private Vertraulichkeit _Vertraulichkeit;
        private string _Inhalt;

        /// <summary>
        /// Filled only by the Outlook constructor; instances built from an object array or with the
        /// parameterless constructor keep it empty.
        /// </summary>
        List<string> _icsListAttendee = new List<string>();
        /// <summary>
        /// Set by the ref overload of ConvertRecipients in the Outlook constructor, and copied from
        /// the Teilnehmer text in the array constructor.
        /// </summary>
        string _attendeesAsString = "";

        /// <summary>
        /// Leaves every string field null and both dates at DateTime.MinValue; Equals and IsUpdate
        /// call methods on Organisator and Thema, so such an instance must be filled through
        /// TransportObjekt or the setters before it is compared.
        /// </summary>
        public Termin() 
        { 
        }

        //Neue Instanz mit Outlook-Item anlegen
        public Termin(Microsoft.Office.Interop.Outlook.AppointmentItem item)
        {
            _icsListAttendee = new List<string>();
            _attendeesAsString = "";
            _LetzteAenderung = item.LastModificationTime;
            // Null subject, location and organizer become empty strings, so the string Equals
            // calls in Equals and IsUpdate have an object to work on.
            _Thema = ((item.Subject != null) ? item.Subject : "");
            _Ort = ((item.Location != null) ? item.Location : "");
            _Beginn = item.Start;
            _Ende = item.End;
            _bGanztags = item.AllDayEvent;
            _Dauer = Converter.ConvertDuration(item.Duration, item.AllDayEvent);
            _Organisator = ((item.Organizer != null) ? item.Organizer : "");
            // Recipients are converted three times, with the overload chosen by argument type:
            // once into the display string, once appended to the attendee list, and once into
            // _attendeesAsString through the ref parameter.
            _Teilnehmer = Converter.ConvertRecipients(item.Recipients);
            Converter.ConvertRecipients(item.Recipients, _icsListAttendee);
            Converter.ConvertRecipients(item.Recipients, ref _attendeesAsString);
            _Wichtigkeit= Converter.ConvertWichtigkeit(item.Importance);
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(item.Sensitivity);
            // Preset to empty so that, if reading Body throws, the content stays empty and the
            // rest of the already-filled object is still usable; any exception is swallowed.
            _Inhalt = "";
            try
            {
                _Inhalt = item.Body; 
                    
            }
            catch (Exception)
            {
            }
        }

        //Neue Instanz mit Object-Array anlegen
        public Termin(object[] itemArray)
        {
            // Expects at least 12 elements in Zeile's order, otherwise an IndexOutOfRangeException
            // is thrown. A null slot yields "" from Convert.ToString and DateTime.MinValue from
            // Convert.ToDateTime.
            _icsListAttendee = new List<string>();
            _attendeesAsString = "";
            _LetzteAenderung = Convert.ToDateTime(itemArray[0]);
            _Thema = Convert.ToString(itemArray[1]);
            _Ort = Convert.ToString(itemArray[2]);
            _Beginn = Convert.ToDateTime(itemArray[3]);
            _Ende = Convert.ToDateTime(itemArray[4]);
            // Slot 5 carries the text produced by GanztagsAsString. An all-day row holds "Ja",
            // which maps back to true; "Nein", "" or any other text gives false.
            _bGanztags = GanztagsFromString(Convert.ToString(itemArray[5]));
            _Dauer = Convert.ToString(itemArray[6]);
            _Organisator = Convert.ToString(itemArray[7]);
            _Teilnehmer = Convert.ToString(itemArray[8]);
            // No recipient objects are available here, so the attendee text itself serves as the
            // string form of the attendees.
            _attendeesAsString = _Teilnehmer;
            // The string overloads of the Converter methods are used; a Zeile array holds enum
            // values in these slots, which Convert.ToString turns into their names.
            _Wichtigkeit = Converter.ConvertWichtigkeit(Convert.ToString(itemArray[9]));
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(Convert.ToString(itemArray[10]));
            _Inhalt = Convert.ToString(itemArray[11]);
        }

        #endregion
        /// <summary>
        /// Neues Outlookobjekt erzeugen
        /// </summary>
        /// <param name="itemArray">abzubildendes Objekt im Objektarray</param>
        /// <returns>Instanz des erzeugtenn Outlook-objekts vom Typ IOutlookObject</returns>
        public IOutlookObject CreateInstance(object[] itemArray)
        {
            // Lets any existing instance act as a factory for a new one built from a row; the
            // state of this instance is not copied.
            IOutlookObject newTermin = new Termin(itemArray);
            return newTermin;
        }

        /// <summary>
        /// iCal(ICS)-Datei mit Termin-Daten schreiben
        /// </summary>
        /// <param name="pathDestination">Pfad, in dem Datei gespeichert wird</param>
        /// <returns>Dateiname mit Serial</returns>
        public string WriteICS(string pathDestination)
        {
            // Delegates to the two-argument overload with a fixed second argument and returns its
            // file name.
            return WriteICS(pathDestination, "pixCal");
        }

       
       
       #region ************ Vergleichsoperationen ***************

        /// <summary>
        /// Vergleichsoperator
        /// </summary>
        /// <param name="obj">Zu vergleichendes Objekt</param>
        /// <returns>False oder True</returns>
        public override bool Equals(object obj)
        {
            // Identity is exact type plus identical last-modification time and identical organizer
            // text (ordinal, case-sensitive); subject, times and content are ignored. Two copies
            // with the same timestamp and organizer but different subjects therefore compare
            // equal.
            if (obj == null)
            {
                return false;
            }
            // Exact type match is required, so an instance of a derived type never equals a base
            // Termin.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            Termin t = (Termin) obj;

            // The Organisator of obj must be non-null here, since its Equals method is invoked.
            if ((t.LetzteAenderung.Equals(this._LetzteAenderung))&&(t.Organisator.Equals(this._Organisator)))
            {
                return true;
            }
                return false;
           
        }

        /// <summary>
        /// Enthält das Objekt Veränderungen gegenüber obj?
        /// </summary>
        /// <param name="obj">Das zu vergleichende Objekt</param>
        /// <returns>True/False</returns>
        public bool IsUpdate(object obj)
        {
            // True only when this is a newer version of obj: not equal, same subject and
            // organizer, and obj strictly older. Example: obj modified at 10:00 and this at 10:05,
            // same subject and organizer, gives true; swapping the two gives false, and a changed
            // subject also gives false.
            if (obj == null)
            {
                return false;
            }
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            
            Termin t = (Termin)obj;
            
            // With organizers already equal, !Equals reduces to different timestamps, and the
            // final check then demands that this timestamp is the later one.
            if (!this.Equals(t) && (this._Thema.Equals(t.Thema)) && (this._Organisator.Equals(t.Organisator)) && (t.LetzteAenderung < this._LetzteAenderung))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The casts to object compare references without re-entering this operator. Two nulls are
        /// equal, null against non-null is not, and everything else falls to Equals.
        /// </summary>
        public static bool operator ==(Termin a, Termin b)
        {
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }
        public static bool operator !=(Termin a, Termin b)
        {
           return (!(a == b));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


#endregion
        #region ******** Eigenschaften ************
        /// <summary>
        /// Resourcemanager, der für die Entität verwendet wird
        /// </summary>
        public static IResourceManager RessourceManager
        {
            // Labels are not reloaded on assignment; they change only when the manager raises
            // LanguageChangedEvent, and until then the built-in German defaults remain. Each
            // assignment adds one more subscription, and the handler always reads the most
            // recently assigned manager.
            set
            {
                _resMgr = value;
                _resMgr.LanguageChangedEvent += new LanguageChanged(_resMgr_LanguageChangedEvent);
            }
        }

        //Label neu laden
        private static void _resMgr_LanguageChangedEvent()
        {
            // Overwrites the static names and every slot of _spalten in place, keeping the same
            // array instance, so references handed out earlier see the new labels.
            NameSingular = _resMgr.GetLabel("o_termin");
            NamePlural = _resMgr.GetLabel("o_termine");
            _spalten[0] = _resMgr.GetLabel("o_termin_last_name");
            _spalten[1] = _resMgr.GetLabel("o_termin_company_name");
            _spalten[2] = _resMgr.GetLabel("o_termin_first_name");
            _spalten[3] = _resMgr.GetLabel("o_termin_title");
            _spalten[4] = _resMgr.GetLabel("o_termin_street");
            _spalten[5] = _resMgr.GetLabel("o_termin_pobox");
            _spalten[6] = _resMgr.GetLabel("o_termin_zip");
            _spalten[7] = _resMgr.GetLabel("o_termin_city");
            _spalten[8] = _resMgr.GetLabel("o_termin_state");
            _spalten[9] = _resMgr.GetLabel("o_termin_country");
            _spalten[10] = _resMgr.GetLabel("o_termin_phone");
            _spalten[11] = _resMgr.GetLabel("o_termin_mobile");
        }
        
       /// <summary>
        /// Singular/eigener Wert
       /// </summary>
       public string Singular
        {
            // Returns the shared static value, so a language switch changes it for every instance
            // at once.
            get { return NameSingular; }
        }

        /// <summary>
        ///Plural/allgemeiner Wert
       /// </summary>
        public string Plural
        {
            get { return NamePlural; }
        }

        /// <summary>
        /// Ruft die Spalten des Objekts ab
        /// </summary>
        public static string[] Spalten()
        {
            // Returns the shared array itself rather than a copy; writing into it changes the
            // headers for all callers.
            return _spalten;
        }

        public DateTime LetzteAenderung
        {
            get
            {
                return _LetzteAenderung;
            }
        }
        public string Thema
        {
            get
            {
                return _Thema;
            }
            set
            {
                _Thema = value;
            }
        }
        public string Ort
        {
            get
            {
                return _Ort;
            }
            set
            {
                _Ort = value;
            }
        }
        public DateTime Beginn
        {
            get
            {
                return _Beginn;
            }
            set
            {
                _Beginn = value;
            }
        }
        public DateTime Ende
        {
            get
            {
                return _Ende;
            }
            set
            {
                _Ende = value;
            }
        }
        public bool Ganztags
        {
            get
            {
                return _bGanztags;
            }
            set
            {
                _bGanztags = value;
            }
        }
        /// <summary>
        /// Exact, case-sensitive match on "Ja", the inverse of GanztagsAsString; "ja" gives false,
        /// and a null argument throws.
        /// </summary>
        public bool GanztagsFromString(string str)
        {
            if (str.Equals("Ja"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These fixed German words are what the array constructor parses back; they are not
        /// localized through the resource manager.
        /// </summary>
        public string GanztagsAsString
        {
            get
            {
                if (_bGanztags == false)
                {
                    return "Nein";
                }
                return "Ja";
            }
        }
        public string Dauer
        {
            get
            {
                return _Dauer;
            }
            set
            {
                _Dauer = value;
            }
        }
        public string Inhalt
        {
            get
            {
                return _Inhalt;
            }
            set
            {
                _Inhalt = value;
            }
        }
        public string Organisator
        {
            get
            {
                return _Organisator;
            }
            set
            {
                _Organisator = value;
            }
        }
        public string Teilnehmer
        {
            get
            {
                return _Teilnehmer;
            }
            set
            {
                _Teilnehmer = value;
            }
        }
        public Wichtigkeit Wichtigkeit
        {
            get
            {
                return _Wichtigkeit;
            }
            set
            {
                _Wichtigkeit = value;
            }
        }
        public Vertraulichkeit Vertraulichkeit
        {
            get
            {
                return _Vertraulichkeit;
            }
            set
            {
                _Vertraulichkeit = value;
            }
        }
        /// <summary>
        /// Ruft die Spalten des Objekts ab
        /// </summary>
        public string[] GibSpalten()
        {
            // Instance access to the same shared array that Spalten returns.
            return _spalten;
        }
        /// <summary>
        /// Builds a new array on every read, in the order the array constructor reads. The all-day
        /// flag is stored as "Ja"/"Nein" text and the two enums as boxed values.
        /// </summary>
        public object[] Zeile
        {
            get
            {
                return new Object[] {_LetzteAenderung, _Thema, _Ort, _Beginn, _Ende, GanztagsAsString, _Dauer, _Organisator, _Teilnehmer, _Wichtigkeit, _Vertraulichkeit, _Inhalt};
            }
        }
        #endregion
        #region ********** Transportobjekt ************
        /// <summary>
        /// The getter creates a new TOTermin on each read. The setter copies every scalar field but
        /// leaves the attendee list and _attendeesAsString untouched, so they keep their earlier
        /// values.
        /// </summary>
        public TOTermin TransportObjekt
        {
            get
            {
                return new TOTermin(_LetzteAenderung, _Thema, _Ort , _Beginn, _Ende, _bGanztags, _Dauer, _Teilnehmer,_Organisator,_Wichtigkeit,_Vertraulichkeit, _Inhalt);
            }
            set
            {
                _LetzteAenderung = value.LetzteAenderung;
                _Thema = value.Thema;
                _Ort = value.Ort;

                _Beginn = value.Beginn;
                _Ende = value.Ende;
                _bGanztags = value.Ganztags;
                _Dauer = value.Dauer;
                _Teilnehmer = value.Teilnehmer;
                _Organisator = value.Organisator;
                _Wichtigkeit = value.Wichtigkeit;
                _Vertraulichkeit = value.Vertraulichkeit;
                _Inhalt = value.Inhalt;
            }
        }
        #endregion


    }
    #endregion

    /// <summary>
    /// Plain holder of recurrence settings with no validation; which fields matter depends on
    /// Serientyp, and ToString and ICSRegel read them accordingly.
    /// </summary>
    class Terminserienmuster
    { 
        /// <summary>
        /// Wochentag
        /// </summary>
        [FlagsAttribute]
        
        public enum Wochentag 
        { 
            /// <summary>
            /// Each day is one bit so days can be combined with OR, for example Montag | Mittwoch =
            /// 0x000A. ICSRegel tests every bit, whereas ToString names a day only for a single-day
            /// value.
            /// </summary>
            Sonntag = 0x0001, 
            Montag = 0x0002, 
            Dienstag = 0x0004, 
            Mittwoch = 0x0008, 
            Donnerstag = 0x0010, 
            Freitag = 0x0020, 
            Samstag = 0x0040 
        };

        private DateTime _patternStart;
        private Terminserientyp _patternType;
        private int _monatImJahr;
        private int _tagImMonat; //Tag im angegebenen Monat, z.B. 14. Juli (muss dann auch _monatImJahr = 7 gesetzt werden)
        private Wochentag _tagInDerWoche;
        /// <summary>
        /// ICSRegel adds COUNT or UNTIL only when this is true; when false the rule has no end.
        /// </summary>
        private bool _bTerminiert;
        private DateTime _endDatum;
        private int _intervall; //Intervall gibt die Tage bzw. Woechentage bzw. Monate bzw. Jahre im Abstand an, das nächste Muster gesetzt wird
        private int _vorkommen; // Anzahl des Auftretens

        /// <summary>
        /// All fields keep their defaults: Serientyp taeglich (0), Intervall 0, no weekday bit set,
        /// and both dates at DateTime.MinValue.
        /// </summary>
        public Terminserienmuster()
        {
        }

        /// <summary>
        /// Startdatum der Terminserie
        /// </summary>
        public DateTime Startdatum
        {
            get { return _patternStart; }
            set { _patternStart = value; }
        }

        /// <summary>
        /// Typ der Terminserie bestimmt den Zeitabstand zwischen den einzelnen Terminen
        /// </summary>
        public Terminserientyp Serientyp
        {
            get { return _patternType; }
            set { _patternType = value; }
        }
       
        /// <summary>
        /// Monat im Jahr, Inhalt abhängig vom Serientyp
        /// </summary>
        public int MonatImJahr
        {
            get { return _monatImJahr; }
            set { _monatImJahr = value; }
        }

        /// <summary>
        /// Tag im Monat (1 bis 31), Inhalt abhängig vom Serientyp
        /// </summary>
        public int TagImMonat
        {
            get { return _tagImMonat; }
            set { _tagImMonat = value; }
        }
        /// <summary>
        /// Tag in der Woche, Inhalt abhängig vom Serientyp
        /// </summary>
        public Wochentag TagInDerWoche
        {
            get { return _tagInDerWoche; }
            set { _tagInDerWoche = value; }
        }

        /// <summary>
        /// Gibt an, ob ein Endzeitpunkt gegeben
        /// </summary>
        public Boolean IstTerminiert
        {
            get { return _bTerminiert; }
            set { _bTerminiert = value; }
        }

        /// <summary>
        /// Endzeitpunkt der Terminserie
        /// </summary>
        public DateTime EndDatum
        {
            get { return _endDatum; }
            set { _endDatum = value; }
        }

        /// <summary>
        /// Intervall der Terminserie, z.B. jede 2. Woche, Inhalt richtet sich nach Serientyp
        /// </summary>
        public int Intervall
        {
            get { return _intervall; }
            set { _intervall = value; }
        }

        /// <summary>
        /// Anzahl der Vorkommen der Terminserie
        /// </summary>
        public int AnzahlTermine
        {
            get { return _vorkommen; }
            set { _vorkommen = value; }
        }

        /// <summary>
        /// Two switches on Serientyp run in turn: the first names the type (plus the day for weekly
        /// series), the second appends the unit after the interval. speziellesJahr has no case in
        /// either, so only its bare number appears. Example: weekly, Montag, interval 2, count 5,
        /// not terminated gives "Startdatum: …, Serientyp: wöchentlich, Tag in der Woche: Montag,
        /// Intervall: 2 Woche(n), Anzahl Termine: 5 (falls 0: Endedatum gültig bis), ohne
        /// Endedatum, ".
        /// </summary>
        public override String ToString()
        {
            StringBuilder ausgabe = new StringBuilder();

            ausgabe.Append("Startdatum: " + Startdatum.ToString() + ", Serientyp: ");
            switch (Serientyp) {
                case Terminserientyp.taeglich:
                    ausgabe.Append("täglich");
                    break;

                case Terminserientyp.woechentlich:
                    ausgabe.Append("wöchentlich, Tag in der Woche: ");
                    // Matches only exact single-day values, so a combined value such as Montag |
                    // Freitag appends no day name.
                    switch (TagInDerWoche)
                    {
                        case Wochentag.Sonntag:
                            ausgabe.Append("Sonntag");
                            break;
                        case Wochentag.Montag:
                            ausgabe.Append("Montag");
                            break;
                        case Wochentag.Dienstag:
                            ausgabe.Append("Dienstag");
                            break;
                        case Wochentag.Mittwoch:
                            ausgabe.Append("Mittwoch");
                            break;
                        case Wochentag.Donnerstag:
                            ausgabe.Append("Donnerstag");
                            break;
                        case Wochentag.Freitag:
                            ausgabe.Append("Freitag");
                            break;
                        case Wochentag.Samstag:
                            ausgabe.Append("Samstag");
                            break;
                    }
                    break;
                case Terminserientyp.monatlich:
                    // Only the number is printed; the rest of the text describes how a zero day is
                    // to be read.
                    ausgabe.Append("monatlich, Tag im Monat: " + TagImMonat.ToString() + ", falls 0 bedeutet wöchentlich: A (Anzahl) B (Wochentag): Monat");
                    break;

                case Terminserientyp.speziellerMonat:
                    ausgabe.Append("spezieller Monat, Monat im Jahr: " + MonatImJahr.ToString() + ", falls 0: monatlich: A (Anzahl) B(Tage) Zeit");
                    break;

                case Terminserientyp.jaehrlich:
                    ausgabe.Append("jährlich");
                    break;
            }

            ausgabe.Append(", Intervall: " + Intervall.ToString());

            switch(Serientyp)
            {
                case Terminserientyp.taeglich:
                    ausgabe.Append(" Tag(e)");
                    break;

                case Terminserientyp.woechentlich:
                    ausgabe.Append(" Woche(n)");
                    break;

                case Terminserientyp.monatlich:
                    ausgabe.Append(" Monat(e)");
                    break;

                case Terminserientyp.speziellerMonat:
                    ausgabe.Append(" Monat(e) (Spezial)");
                    break;

                case Terminserientyp.jaehrlich:
                    ausgabe.Append(" Jahr(e)");
                    break;

            }
            // The count is always printed, whereas the end date appears only when the series is
            // terminated; the output always ends with a comma and a space.
            ausgabe.Append(", Anzahl Termine: " + AnzahlTermine.ToString() + " (falls 0: Endedatum gültig bis), ");
            if (IstTerminiert == true)
            {
                ausgabe.Append("Endedatum " + EndDatum.ToString() + ", ");
            }
            else
            {
                ausgabe.Append("ohne Endedatum, ");
            }

            return ausgabe.ToString();
        }
        /// <summary>
        /// ICS-Regel-Definition für die Serie
        /// </summary>
        public String ICSRegel()
        {
            // Builds one RRULE line with its parts in a fixed order: FREQ, then COUNT or UNTIL,
            // then INTERVAL, then the BY parts, each ending in ';'. Example: weekly, Montag |
            // Freitag, terminated, count 10, interval 2 gives
            // "RRULE:FREQ=WEEKLY;COUNT=10;INTERVAL=2;BYDAY=MO,FR;WKST=SU;" followed by CRLF.
            StringBuilder ausgabe = new StringBuilder();

            ausgabe.Append("RRULE:");

            // speziellerMonat and speziellesJahr map to MONTHLY and YEARLY respectively but
            // receive no BY parts in the second switch.
            switch (Serientyp)
            {
                case Terminserientyp.woechentlich:
                    ausgabe.Append("FREQ=WEEKLY;");
                    break;
                case Terminserientyp.taeglich:
                    ausgabe.Append("FREQ=DAILY;");
                    break;
                case Terminserientyp.monatlich:
                    ausgabe.Append("FREQ=MONTHLY;");
                    break;
                case Terminserientyp.jaehrlich:
                    ausgabe.Append("FREQ=YEARLY;");
                    break;
                case Terminserientyp.speziellerMonat:
                    ausgabe.Append("FREQ=MONTHLY;");
                    break;
                case Terminserientyp.speziellesJahr:
                    ausgabe.Append("FREQ=YEARLY;");
                    break;
                

            }

            if (IstTerminiert == true)
            {
                // A positive count takes precedence over the end date when both are set; UNTIL is
                // written only when the count is zero or negative.
                if (AnzahlTermine > 0)
                {
                    ausgabe.Append("COUNT=" + AnzahlTermine.ToString() + ";");
                }
                else
                {
                    // in Ortszeit wie DTSTART, bis zum Ende des letzten Tages
                    ausgabe.Append("UNTIL=" + EndDatum.ToString("yyyyMMdd") + "T235959;");
                }
            }
            
            // Always written, including the default 0 when Intervall was never set.
            ausgabe.Append("INTERVAL=" + Intervall.ToString() + ";");

            // Records whether a day has been written yet, so commas appear only between days. Days
            // always come out in order SU to SA regardless of how the flags were combined; with no
            // bit set, BYDAY= stays empty.
            bool bGetrennt = false;
            switch (Serientyp)
            {
                case Terminserientyp.woechentlich:
                    ausgabe.Append("BYDAY=");

                    if ((TagInDerWoche & Wochentag.Sonntag) != 0)
                    {
                        ausgabe.Append("SU");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Montag) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("MO");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Dienstag) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("TU");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Mittwoch) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("WE");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Donnerstag) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("TH");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Freitag) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("FR");
                        bGetrennt = true;
                    }
                    if ((TagInDerWoche & Wochentag.Samstag) != 0)
                    {
                        if (bGetrennt == true)
                        {
                            ausgabe.Append(",");
                        }
                        ausgabe.Append("SA");
                        bGetrennt = true;
                    }
                    // Week start Sunday, matching Sonntag as the lowest flag bit.
                    ausgabe.Append(";WKST=SU");
                    ausgabe.Append(";");
                    break;
                
                case Terminserientyp.monatlich:
                    // A positive day of the month becomes BYMONTHDAY, for example 14 gives
                    // "BYMONTHDAY=14;".
                    if (TagImMonat > 0)
                    {
                        ausgabe.Append("BYMONTHDAY=" + TagImMonat.ToString());
                        ausgabe.Append(";");
                    }
                    else
                    {
                        ausgabe.Append("BYDAY=" + TagImMonat.ToString());
                        ausgabe.Append(";");
                    }
                    break;

                case Terminserientyp.jaehrlich:
                    
                    // A positive day writes the month and the day together, for example month 7
                    // and day 14 give "BYMONTH=7;BYMONTHDAY=14;"; MonatImJahr is written as is.
                    if (TagImMonat > 0)
                    {
                        ausgabe.Append("BYMONTH=" + MonatImJahr.ToString() + ";BYMONTHDAY=" + TagImMonat.ToString());
                        ausgabe.Append(";");
                    }
                    else
                    {
                        ausgabe.Append("BYDAY=" + TagImMonat.ToString());
                        ausgabe.Append(";");

                    }

                    break;
            }
            // Content lines in iCalendar end with CRLF, so the result can be concatenated directly
            // with other lines.
            ausgabe.Append("\r\n");

            return ausgabe.ToString();
        }

        /// <summary>
        /// Terminserientyp
        /// </summary>
        public enum Terminserientyp
        {
            /// <summary>
            /// taeglich is 0 and so is the value of an unset pattern; no member has the value
            /// 0x0004.
            /// </summary>
            taeglich = 0x0000,
            woechentlich = 0x0001,
            monatlich = 0x0002,
            speziellerMonat = 0x0003,
            jaehrlich = 0x0005,
            speziellesJahr = 0x0006
        };
        
    }
   
}
