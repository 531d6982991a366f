/*
 * Wraps an Outlook note as five values: last change, subject, categories, creation time and body.
 * A note is built either from a live NoteItem or from a table row, and Zeile gives those values
 * back in the order the row constructor reads them. Column headers and type names are static and
 * refreshed on a language change once RessourceManager is set. WriteTXT writes the note to a
 * uniquely named UTF-8 text file. Equals and IsUpdate let an export tell a changed note from one
 * it already has.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.FastForward.OutlookObjects.Interfaces;

namespace com.mivenia.FastForward.OutlookObjects
{
    /// <summary>
    /// Business Hülle für Outlook-Notizen
    /// </summary>
    public class Notiz : IOutlookObject
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Notiz));

        /// <summary>
        /// Shared by all notes. It is null until RessourceManager is set, and WriteTXT reads labels
        /// through it, so it must be set first.
        /// </summary>
        protected static IResourceManager _resMgr = null;

        public static string NameSingular = "Notiz";
        public static string NamePlural = "Notizen";
        /// <summary>
        /// Header order matches Zeile and the row constructor's indexes 0 to 4.
        /// </summary>
        private static string[] _spalten = { "Zuletzt geändert", "Thema", "Kategorien", "Erstellt", "Inhalt" };

        private DateTime _LetzteAenderung;
        private string _Thema;
        private string _Kategorien;
        private DateTime _Datum;
        private string _Inhalt;

        public Notiz()
        {
        }

        /// <summary>
        /// A null Subject, Categories or Body becomes "". This keeps Thema non-null for Equals,
        /// IsUpdate and the file name.
        /// </summary>
        public Notiz(NoteItem item)
        {
            _LetzteAenderung = item.LastModificationTime;
            _Thema = item.Subject != null ? item.Subject : "";
            _Kategorien = item.Categories != null ? item.Categories : "";
            _Datum = item.CreationTime;
            _Inhalt = item.Body != null ? item.Body : "";
        }

        /// <summary>
        /// Reads the values in Zeile's order, so a row filled from Zeile rebuilds the same note.
        /// </summary>
        public Notiz(Object[] itemArray)
        {
            _LetzteAenderung = Convert.ToDateTime(itemArray[0]);
            _Thema = Convert.ToString(itemArray[1]);
            _Kategorien = Convert.ToString(itemArray[2]);
            _Datum = Convert.ToDateTime(itemArray[3]);
            _Inhalt = Convert.ToString(itemArray[4]);
        }

        /// <summary>
        /// Overwrites the entries of the shared _spalten array in place, so every holder of that
        /// array sees the new headers.
        /// </summary>
        private static void _resMgr_LanguageChangedEvent()
        {
            NameSingular = _resMgr.GetLabel("o_notiz");
            NamePlural = _resMgr.GetLabel("o_notizen");

            _spalten[0] = _resMgr.GetLabel("o_notiz_letzte_aenderung");
            _spalten[1] = _resMgr.GetLabel("o_notiz_thema");
            _spalten[2] = _resMgr.GetLabel("o_notiz_kategorien");
            _spalten[3] = _resMgr.GetLabel("o_notiz_datum");
            _spalten[4] = _resMgr.GetLabel("o_notiz_inhalt");
        }

        public static IResourceManager RessourceManager
        {
            set
            {
                _resMgr = value;
                _resMgr.LanguageChangedEvent += new LanguageChanged(_resMgr_LanguageChangedEvent);
            }
        }

        /// <summary>
        /// Lets one instance act as a factory that turns table rows into notes.
        /// </summary>
        public IOutlookObject CreateInstance(Object[] itemArray)
        {
            return new Notiz(itemArray);
        }

        /// <summary>
        /// Textdatei mit den Daten der Notiz schreiben
        /// </summary>
        /// <returns>Dateiname mit Serial</returns>
        public string WriteTXT(string pathDestination)
        {
            // If the file exists, a counter is added. For example, subject "Plan" gives Plan.txt,
            // then Plan(1).txt, then Plan(2).txt.
            string filename = Io.UniqueFilename(pathDestination, _Thema, ".txt");
            // Labels come from the current language. Dates are formatted with DateTime.ToString
            // under the current culture.
            string[] lines = {
                _resMgr.GetLabel("o_notiz_thema") + ": " + _Thema,
                _resMgr.GetLabel("o_notiz_kategorien") + ": " + _Kategorien,
                _resMgr.GetLabel("o_notiz_datum") + ": " + _Datum,
                _resMgr.GetLabel("o_notiz_letzte_aenderung") + ": " + _LetzteAenderung,
                _resMgr.GetLabel("o_notiz_inhalt") + ": " + _Inhalt
            };

            try
            {
                // Encoding.UTF8 writes a byte order mark at the start of the file.
                System.IO.File.WriteAllLines(filename, lines, System.Text.Encoding.UTF8);
            }
            catch (System.Exception)
            {
                // Any write failure reaches the caller as a plain Exception whose message names
                // the file.
                throw new System.Exception("Fehler beim Schreiben folgender Datei: " + filename);
            }

            return filename;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Two notes count as equal when only their last-change times match; subject and body
            // are not compared.
            return ((Notiz)obj).LetzteAenderung.Equals(_LetzteAenderung);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// True, wenn das Objekt eine neuere Fassung der Notiz obj ist (gleiches Thema, jüngeres Datum)
        /// </summary>
        public bool IsUpdate(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            Notiz n = (Notiz)obj;
            // Example: a stored note "Plan" changed at 10:00 and this note "Plan" changed at 11:00
            // give true. Equal change times make Equals true, so the result is false. The subject
            // compare is case-sensitive.
            return !Equals(n) && _Thema.Equals(n.Thema) && n.LetzteAenderung < _LetzteAenderung;
        }

        public string Singular
        {
            get { return NameSingular; }
        }

        public string Plural
        {
            get { return NamePlural; }
        }

        public static string[] Spalten()
        {
            // Returns the shared array itself, not a copy, so a caller that changes it changes
            // every note's headers.
            return _spalten;
        }

        public string[] GibSpalten()
        {
            return _spalten;
        }

        public DateTime LetzteAenderung
        {
            get { return _LetzteAenderung; }
        }

        public string Thema
        {
            get { return _Thema; }
        }

        public object[] Zeile
        {
            // A new array each call, in the same order as _spalten.
            get { return new object[] { _LetzteAenderung, _Thema, _Kategorien, _Datum, _Inhalt }; }
        }
    }
}
