/*
 * Writes one appointment as a single-event iCalendar file. The RRULE comes from the virtual
 * Wiederholungsregel, which is empty here and filled by Serientermin. Whether there is a rule,
 * together with the all-day flag, decides how start and end are written: as dates, as local times,
 * or as UTC times. Text fields are escaped by IcsText, and the file is written as UTF-8 without a
 * byte order mark.
 */
using System;
using System.Text;
using com.mivenia.framework.common;
using com.mivenia.FastForward.OutlookAdapterTypes;

namespace com.mivenia.FastForward.OutlookObjects
{
    /// <summary>
    /// iCalendar-Ausgabe (RFC 5545) eines Termins
    /// </summary>
    public partial class Termin
    {
        /// <summary>
        /// 'T' and 'Z' are not format specifiers and are copied literally. The Z is only correct
        /// because each value goes through ToUniversalTime first.
        /// </summary>
        private const string IcsZeit = "yyyyMMddTHHmmssZ";
        /// <summary>
        /// Floating local time, with no Z and no TZID.
        /// </summary>
        private const string IcsOrtszeit = "yyyyMMddTHHmmss";

        /// <summary>
        /// iCal(ICS)-Datei mit Termin-Daten schreiben
        /// </summary>
        /// <param name="pathDestination">Pfad, in dem Datei gespeichert wird</param>
        /// <param name="prodId">Kennung des erzeugenden Programms (PRODID)</param>
        /// <returns>Dateiname mit Serial</returns>
        public string WriteICS(string pathDestination, string prodId)
        {
            string filename = Io.UniqueFilename(pathDestination, _Thema, ".ics");
            // Fetched before any time is written, because whether a rule exists picks the time
            // format.
            string regel = Wiederholungsregel();
            StringBuilder ics = new StringBuilder();
            ics.Append("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:" + prodId + "\r\nMETHOD:PUBLISH\r\nBEGIN:VEVENT\r\n");
            // Built from start and last-change ticks, so re-exporting an unchanged appointment
            // gives the same UID, and a changed one gives a new UID.
            ics.Append("UID:" + _Beginn.Ticks + "-" + _LetzteAenderung.Ticks + "@" + prodId + "\r\n");
            ics.Append("DTSTAMP:" + _LetzteAenderung.ToUniversalTime().ToString(IcsZeit) + "\r\n");
            // iCalendar reads an all-day DTEND as exclusive, so an end at midnight after the day
            // yields a one-day event.
            if (_bGanztags)
            {
                ics.Append("DTSTART;VALUE=DATE:" + _Beginn.ToString("yyyyMMdd") + "\r\n");
                ics.Append("DTEND;VALUE=DATE:" + _Ende.ToString("yyyyMMdd") + "\r\n");
            }
            else if (regel.Length > 0)
            {
                // Ortszeit: eine Serie behält ihre Uhrzeit über die Sommerzeit hinweg
                ics.Append("DTSTART:" + _Beginn.ToString(IcsOrtszeit) + "\r\n");
                ics.Append("DTEND:" + _Ende.ToString(IcsOrtszeit) + "\r\n");
            }
            else
            {
                // A single appointment is written in UTC, marked with Z.
                ics.Append("DTSTART:" + _Beginn.ToUniversalTime().ToString(IcsZeit) + "\r\n");
                ics.Append("DTEND:" + _Ende.ToUniversalTime().ToString(IcsZeit) + "\r\n");
            }
            ics.Append("SUMMARY:" + IcsText(_Thema) + "\r\n");
            ics.Append("LOCATION:" + IcsText(_Ort) + "\r\n");
            ics.Append("DESCRIPTION:" + IcsText(_Inhalt) + "\r\n");
            // No organizer address is known, so the URI is the placeholder invalid:nomail.
            ics.Append("ORGANIZER;CN=\"" + _Organisator + "\":invalid:nomail\r\n");
            // Teilnehmer als "{Name||Erforderlich|Adresse" (Converter.ConvertRecipients), sonst nur die Namen
            if (_icsListAttendee.Count > 0)
            {
                // Example: "{Name||Erforderlich|Adresse" splits into "{Name", "", "Erforderlich"
                // and "Adresse". That gives CN Name, REQ-PARTICIPANT and mailto:Adresse. Any other
                // second-to-last part gives OPT-PARTICIPANT. Each entry needs at least one '|', or
                // index -1 throws.
                foreach (string attendee in _icsListAttendee)
                {
                    string[] teile = attendee.Split('|');
                    string rolle = teile[teile.Length - 2] == "Erforderlich" ? "REQ-PARTICIPANT" : "OPT-PARTICIPANT";
                    ics.Append("ATTENDEE;CN=\"" + teile[0].TrimStart('{') + "\";ROLE=" + rolle + ":mailto:" + teile[teile.Length - 1] + "\r\n");
                }
            }
            else if (_attendeesAsString.Length > 0)
            {
                // The fallback writes names only, each with the placeholder URI.
                foreach (string name in _attendeesAsString.Split('|'))
                {
                    ics.Append("ATTENDEE;CN=\"" + name + "\":invalid:nomail\r\n");
                }
            }
            ics.Append("PRIORITY:" + Converter.ConvertWichtigkeit(_Wichtigkeit) + "\r\n");
            // Privat and Persoenlich map to PRIVATE, Vertraulich to CONFIDENTIAL, and any other
            // value to PUBLIC.
            ics.Append("CLASS:" + (_Vertraulichkeit == Vertraulichkeit.Privat || _Vertraulichkeit == Vertraulichkeit.Persoenlich ? "PRIVATE" : _Vertraulichkeit == Vertraulichkeit.Vertraulich ? "CONFIDENTIAL" : "PUBLIC") + "\r\n");
            // The rule text is appended as it is, so it must end with its own CRLF. It is empty
            // for a single appointment.
            ics.Append(regel);
            ics.Append("END:VEVENT\r\nEND:VCALENDAR\r\n");

            try
            {
                // UTF8Encoding(false) writes no byte order mark, unlike WriteTXT's Encoding.UTF8.
                System.IO.File.WriteAllText(filename, ics.ToString(), new UTF8Encoding(false));
            }
            catch (System.Exception)
            {
                throw new System.Exception("ERROR ... can not write file " + filename);
            }
            return filename;
        }

        /// <summary>
        /// RRULE-Zeile der ICS-Datei; ein einzelner Termin hat keine
        /// </summary>
        protected virtual string Wiederholungsregel()
        {
            return "";
        }

        // TEXT-Wert, wie iCalendar und vCard ihn maskieren
        internal static string IcsText(string text)
        {
            // The backslash is escaped first, so the backslashes added later are not doubled. CRLF
            // is replaced before LF, so it becomes one \n. Example: "a,b;c\r\nd" becomes
            // "a\,b\;c\nd". A lone '\r' stays as it is, and null gives "".
            return (text ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
