/*
 * Six static decoder classes each turn three masked integers into a string drawn from their own
 * embedded resource, and six structs hold records as public fields. Each decoder unmasks its key,
 * offset and length with class-specific constants, copies a byte range out of the resource, XORs
 * it with bytes from a System.Random seeded by the unmasked key, and reads the result as UTF-16.
 * Results are cached per class under a lock, so a repeated key skips the resource read. The
 * structs only copy constructor arguments into fields and give a labelled ToString.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace com.mivenia.FastForward.OutlookObjects.DTO
{
    /// <summary>
    /// Decoder for one resource; the five classes that follow repeat these steps exactly, differing
    /// only in resource name, XOR constants and their own cache and lock.
    /// </summary>
    internal static class RecurringAppointmentTextDecoder
    {
        /// <summary>
        /// Created lazily on the first miss and keyed by the unmasked key alone, so Start and
        /// Length play no part in a hit: a second call with the same Key returns the first result
        /// whatever offset or length it passes.
        /// </summary>
        private static Dictionary<int, string> cache;
        /// <summary>
        /// Guards the whole decode, including the resource read, so two threads missing on the same
        /// key cannot both reach Add, which would throw on a duplicate key.
        /// </summary>
        private static readonly object cacheLock = new object();

        /// <summary>
        /// All three arguments arrive masked; each is XORed with a constant before use, so callers
        /// must pass pre-masked values that land inside the resource.
        /// </summary>
        internal static string DecodeRecurringAppointmentText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // The unmasked key serves twice: as the cache key and as the Random seed below.
                int key = Key ^ 1719866087;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                // The executing assembly is the one containing this class, so the resource and
                // public key token come from that same assembly.
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                // The whole resource is read into memory on every cache miss; if no resource has
                // this name, GetManifestResourceStream returns null and reading Length throws.
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("6d204de2582e4a07b8abced64e972f3b"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // The offset mask depends on signing: with an 8-byte public key token the two
                // 4-byte halves are XORed together, otherwise a fixed constant is used, so the
                // same Start points elsewhere in a signed and an unsigned build.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 500529391;
                // XOR undoes itself: a caller wanting 10 bytes passes 10 ^ 625262727, and XORing
                // again yields 10; a result that comes out negative makes the array allocation
                // throw.
                int dotNetSize = Length ^ 625262727;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                // Copies bytes begin through begin + size - 1; any part outside the resource
                // throws IndexOutOfRangeException before anything is cached.
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                // A seeded System.Random gives the same byte sequence for the same seed on a given
                // runtime, so the output depends only on the key and the copied bytes.
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                // Encoding.Unicode is UTF-16 little-endian, two bytes per character: 10 bytes give
                // 5 characters, and an odd size leaves a trailing byte that decodes as a
                // replacement character.
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                // The ContainsKey check and this Add run under the same lock, so the key cannot
                // already be present here.
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Same steps as the first decoder; its cache is separate, so equal keys in different decoder
    /// classes never share an entry.
    /// </summary>
    internal static class ContactTextDecoder
    {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeContactText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // Unmasked key used both to look up the cache and to seed the Random below.
                int key = Key ^ 832244515;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                // Read in full on each miss; an absent resource yields a null stream.
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("d3c33cc6e7b647b0b1699482e2090cee"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Offset depends on the assembly's public key token, with this class's own
                // constant when the assembly has no 8-byte token.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 1899941180;
                int dotNetSize = Length ^ 1406345087;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                // Range must fit inside the resource or the copy throws and nothing is cached.
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                // Two bytes per character, so the unmasked length should be even.
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Same steps as the first decoder, with its own resource, constants, cache and lock.
    /// </summary>
    internal static class EmailTextDecoder
    {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeEmailText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // Unmasked key for cache lookup and Random seed.
                int key = Key ^ 419012773;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                // Missing resource gives a null stream and the Length access throws.
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("7772a07a836d451db95b36a527be6030"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Signed builds take the offset mask from the token halves; unsigned ones use the
                // constant.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 618478157;
                int dotNetSize = Length ^ 974668549;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                // Keystream is as long as the copied range, one byte per byte.
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Same steps as the first decoder, with its own resource, constants, cache and lock.
    /// </summary>
    internal static class NoteTextDecoder
    {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeNoteText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // Unmasked key for cache lookup and Random seed.
                int key = Key ^ 820029452;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("8058f414950b4bf0a494133071c5cda1"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Token halves or this class's constant mask the offset.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 1779388437;
                int dotNetSize = Length ^ 1920226433;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                // Out-of-range bytes throw before anything is cached.
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                // UTF-16 little-endian decode of the unmasked bytes.
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Same steps as the first decoder, with its own resource, constants, cache and lock.
    /// </summary>
    internal static class TaskTextDecoder
    {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeTaskText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // Unmasked key for cache lookup and Random seed.
                int key = Key ^ 2131118407;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("dde0fef6b1134fc0a43ade60887ce59c"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Token halves or this class's constant mask the offset.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 1862076960;
                // XOR with this class's constant yields the byte count.
                int dotNetSize = Length ^ 741607406;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                // Stored under the key alone, as in the other decoders.
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Same steps as the first decoder, with its own resource, constants, cache and lock.
    /// </summary>
    internal static class AppointmentTextDecoder
    {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeAppointmentText(int Key, int Start, int Length)
        {
            lock (cacheLock)
            {
                // Unmasked key for cache lookup and Random seed.
                int key = Key ^ 925306212;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("45612f8ac8ad4564b5287e85689777d4"))
                {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Token halves or this class's constant mask the offset.
                if (dotNetToken != null && dotNetToken.Length == 8)
                    begin ^= BitConverter.ToInt32(dotNetToken, 0) ^ BitConverter.ToInt32(dotNetToken, 4);
                else
                    begin ^= 1436040366;
                // XOR with this class's constant yields the byte count.
                int dotNetSize = Length ^ 1589672164;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                for (int ind = begin; ind < begin + dotNetSize; ind++)
                    dotNetBuffer[buffInd++] = allBytes[ind];
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++)
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                // First successful decode of a key fixes the value returned for it from then on.
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }

    /// <summary>
    /// Mutable value type with public fields; assigning or passing it copies all seven fields, so
    /// changes to a copy do not reach the original.
    /// </summary>
    public struct TOAufgabe
    {
        /// <summary>
        /// Wraps Thema in quotes after a fixed label; a null Thema concatenates as empty, giving
        /// two adjacent quotes.
        /// </summary>
        public string ToString()
        {
            return "Aufgabe: \"" + Thema + "\"";
        }

        public DateTime LetzteAenderung;
        public string Thema;
        public DateTime Beginn;
        public DateTime Zieltermin;
        public com.mivenia.FastForward.OutlookAdapterTypes.Aufgabenstatus Status;
        public com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit Vertraulichkeit;
        public string Inhalt;
        /// <summary>
        /// Assigns every field from its argument with no checks, so a Zieltermin before Beginn or
        /// null strings are kept as given.
        /// </summary>
        public TOAufgabe (DateTime letzteAenderung, string thema, DateTime beginn, DateTime zieltermin, com.mivenia.FastForward.OutlookAdapterTypes.Aufgabenstatus status, com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit vertraulichkeit, string inhalt)
        {
            LetzteAenderung = letzteAenderung;
            Thema = thema;
            Beginn = beginn;
            Zieltermin = zieltermin;
            Status = status;
            Vertraulichkeit = vertraulichkeit;
            Inhalt = inhalt;
        }
    }

    /// <summary>
    /// Value type; the recipient and copy lists are single strings, stored exactly as passed.
    /// </summary>
    public struct TOEmail
    {
        public string ToString()
        {
            // Same label-and-quotes form as the other structs; null Thema yields empty quotes.
            return "Email: \"" + Thema + "\"";
        }

        public DateTime LetzteAenderung;
        public string Absender;
        public string Adressaten;
        public string Kopie;
        public string Thema;
        public DateTime DatumErhalten;
        public com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit Vertraulichkeit;
        public string Nachricht;
        /// <summary>
        /// Copies all eight arguments into fields without validation or trimming.
        /// </summary>
        public TOEmail (DateTime letzteAenderung, string absender, string adressaten, string kopie, string thema, DateTime datumerhalten, com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit vertraulichkeit, string nachricht)
        {
            LetzteAenderung = letzteAenderung;
            Absender = absender;
            Adressaten = adressaten;
            Kopie = kopie;
            Thema = thema;
            DatumErhalten = datumerhalten;
            Vertraulichkeit = vertraulichkeit;
            Nachricht = nachricht;
        }
    }

    /// <summary>
    /// Value type whose twelve text and date fields are copied unchanged by the constructor below.
    /// </summary>
    public struct TOKontakt
    {
        public string ToString()
        {
            // Joins Vorname and Name with one space, so with both null the quotes enclose a single
            // space.
            return "Kontakt: \"" + Vorname + " " + Name + "\"";
        }

        public DateTime LetzteAenderung;
        public string Vorname;
        public string Name;
        public string Firma;
        public string Email;
        public string TelefonPrivat;
        public string TelefonBuero;
        public string Telefax;
        public string TelefonHandy;
        public string Webseite;
        public string AdresseBuero;
        public string AdressePrivat;
        public com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit Vertraulichkeit;
        /// <summary>
        /// Assigns all thirteen fields in order; no argument is checked.
        /// </summary>
        public TOKontakt (DateTime letzteaenderung, string vorname, string name, string firma, string email, string telefonprivat, string telefonbuero, string telefax, string telefonhandy, string webseite, string adressebuero, string adresseprivat, com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit vertraulichkeit)
        {
            LetzteAenderung = letzteaenderung;
            Vorname = vorname;
            Name = name;
            Firma = firma;
            Email = email;
            TelefonPrivat = telefonprivat;
            TelefonBuero = telefonbuero;
            Telefax = telefax;
            TelefonHandy = telefonhandy;
            Webseite = webseite;
            AdresseBuero = adressebuero;
            AdressePrivat = adresseprivat;
            Vertraulichkeit = vertraulichkeit;
        }
    }

    /// <summary>
    /// Smallest of the records; Kategorien is one string.
    /// </summary>
    public struct TONotiz
    {
        public string ToString()
        {
            // Null Thema gives an empty quoted label.
            return "Notiz: \"" + Thema + "\"";
        }

        public DateTime LetzteAenderung;
        public string Thema;
        public string Kategorien;
        public DateTime Datum;
        public string Inhalt;
        /// <summary>
        /// Copies the five arguments as given.
        /// </summary>
        public TONotiz (DateTime letzteaenderung, string thema, string kategorien, DateTime datum, string inhalt)
        {
            LetzteAenderung = letzteaenderung;
            Thema = thema;
            Kategorien = kategorien; 
            Datum = datum;
            Inhalt = inhalt;
        }
    }

    /// <summary>
    /// Holds the same fields as TOTermin plus Wiederholungsmuster, which is stored as an opaque
    /// string.
    /// </summary>
    public struct TOSerientermin
    {
        public string ToString()
        {
            // Label plus quoted Thema, as in the other structs.
            return "Serientermin: \"" + Thema + "\"";
        }

        public DateTime LetzteAenderung;
        public string Thema;
        public string Ort;
        public DateTime Beginn;
        public DateTime Ende;
        public bool Ganztags;
        public string Dauer;
        public string Teilnehmer;
        public string Organisator;
        public com.mivenia.FastForward.OutlookAdapterTypes.Wichtigkeit Wichtigkeit;
        public com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit Vertraulichkeit;
        public string Inhalt;
        public string Wiederholungsmuster;
        /// <summary>
        /// Copies all thirteen arguments; Dauer is kept as text and is not derived from or checked
        /// against Beginn and Ende.
        /// </summary>
        public TOSerientermin (DateTime letzteaenderung, string thema, string ort, DateTime beginn, DateTime ende, bool ganztags, string dauer, string teilnehmer, string organisator, com.mivenia.FastForward.OutlookAdapterTypes.Wichtigkeit wichtigkeit, com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit vertraulichkeit, string inhalt, string wiederholungsmuster)
        {
            LetzteAenderung = letzteaenderung;
            Thema = thema;
            Ort = ort;
            Beginn = beginn;
            Ende = ende;
            Ganztags = ganztags;
            Dauer = dauer;
            Teilnehmer = teilnehmer;
            Organisator = organisator;
            Wichtigkeit = wichtigkeit;
            Vertraulichkeit = vertraulichkeit;
            Inhalt = inhalt;
            Wiederholungsmuster = wiederholungsmuster;
        }
    }

    /// <summary>
    /// Same fields as TOSerientermin without Wiederholungsmuster.
    /// </summary>
    public struct TOTermin
    {
        public string ToString()
        {
            // Unlike the other structs, Thema is appended without quotes, so a null Thema leaves
            // just the label.
            return "Termin: " + Thema;
        }

        public DateTime LetzteAenderung;
        public string Thema;
        public string Ort;
        public DateTime Beginn;
        public DateTime Ende;
        public bool Ganztags;
        public string Dauer;
        public string Teilnehmer;
        public string Organisator;
        public com.mivenia.FastForward.OutlookAdapterTypes.Wichtigkeit Wichtigkeit;
        public com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit Vertraulichkeit;
        public string Inhalt;
        /// <summary>
        /// Assigns all twelve fields as given; Ganztags does not adjust Beginn or Ende.
        /// </summary>
        public TOTermin (DateTime letzteaenderung, string thema, string ort, DateTime beginn, DateTime ende, bool ganztags, string dauer, string teilnehmer, string organisator, com.mivenia.FastForward.OutlookAdapterTypes.Wichtigkeit wichtigkeit, com.mivenia.FastForward.OutlookAdapterTypes.Vertraulichkeit vertraulichkeit, string inhalt)
        {
            LetzteAenderung = letzteaenderung;
            Thema =thema; 
            Ort = ort; 
            Beginn = beginn; 
            Ende = ende; 
            Ganztags = ganztags; 
            Dauer = dauer;
            Teilnehmer = teilnehmer; 
            Organisator = organisator; 
            Wichtigkeit = wichtigkeit; 
            Vertraulichkeit = vertraulichkeit; 
            Inhalt = inhalt;
        }
    }
}
