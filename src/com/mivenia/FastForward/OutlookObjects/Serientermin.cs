/*
 * Extends Termin with a recurrence pattern. It adds one column header and one row value after
 * Termin's and supplies the RRULE that Termin.WriteICS writes. The class lists IOutlookObject
 * again, so interface calls reach its `new` members, while calls through a Termin reference reach
 * Termin's. Type names and the extra header come from the shared resource manager on a language
 * change.
 */
using System;
using System.Collections.Generic;
using com.mivenia.FastForward.OutlookObjects.Interfaces;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.FastForward.OutlookObjects
{
    /// <summary>
    /// Business Hülle für Outlook-Serientermine: ein Termin mit seinem Wiederholungsmuster
    /// </summary>
    public class Serientermin : Termin, IOutlookObject
    {
        public static new string NameSingular = "Serientermin";
        public static new string NamePlural = "Serientermine";
        /// <summary>
        /// Header of the one column appended after Termin's columns.
        /// </summary>
        private static string _spalteMuster = "Wiederholungsmuster";

        /// <summary>
        /// Only the Outlook-item constructor sets this. An instance rebuilt from a row has none, so
        /// its ICS file carries no RRULE.
        /// </summary>
        private Terminserienmuster _muster;
        private string _Wiederholungsmuster = "";

        public Serientermin()
        {
        }

        //Neue Instanz mit Outlook-Item anlegen
        public Serientermin(Microsoft.Office.Interop.Outlook.AppointmentItem item)
            : base(item)
        {
            // If the converter gives null, the pattern text stays "".
            _muster = Converter.ConvertRecurrencePattern(item.GetRecurrencePattern());
            if (_muster != null)
            {
                _Wiederholungsmuster = _muster.ToString();
            }
        }

        //Neue Instanz mit Object-Array anlegen
        public Serientermin(object[] itemArray)
            : base(itemArray)
        {
            // Index 12 is where Zeile appends the pattern, which holds while Termin's row has
            // exactly 12 values.
            _Wiederholungsmuster = Convert.ToString(itemArray[12]);
        }

        public new IOutlookObject CreateInstance(object[] itemArray)
        {
            return new Serientermin(itemArray);
        }

        /// <summary>
        /// RRULE-Zeile der ICS-Datei aus dem Wiederholungsmuster
        /// </summary>
        protected override string Wiederholungsregel()
        {
            // Without a pattern the result is "", and WriteICS then writes UTC times and no RRULE.
            return _muster != null ? _muster.ICSRegel() : "";
        }

        public static new IResourceManager RessourceManager
        {
            set
            {
                // This class declares no _resMgr, so the inherited static field is set, and
                // Termin's manager changes with it.
                _resMgr = value;
                _resMgr.LanguageChangedEvent += new LanguageChanged(_resMgr_LanguageChangedEvent);
            }
        }

        //Label neu laden
        private static void _resMgr_LanguageChangedEvent()
        {
            NameSingular = _resMgr.GetLabel("o_serientermin");
            NamePlural = _resMgr.GetLabel("o_serientermine");
            _spalteMuster = _resMgr.GetLabel("o_serientermin_muster");
        }

        public new string Singular
        {
            get { return NameSingular; }
        }

        public new string Plural
        {
            get { return NamePlural; }
        }

        /// <summary>
        /// Ruft die Spalten des Objekts ab: die eines Termins und das Wiederholungsmuster
        /// </summary>
        public static new string[] Spalten()
        {
            // Builds a fresh array on each call, so the current labels of both classes are used.
            List<string> spalten = new List<string>(Termin.Spalten());
            spalten.Add(_spalteMuster);
            return spalten.ToArray();
        }

        public new string[] GibSpalten()
        {
            return Spalten();
        }

        public new object[] Zeile
        {
            get
            {
                // Appends after Termin's values, keeping the index the row constructor reads.
                List<object> zeile = new List<object>(base.Zeile);
                zeile.Add(_Wiederholungsmuster);
                return zeile.ToArray();
            }
        }
    }
}
