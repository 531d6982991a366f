/*
 * Wraps one Outlook mail item as a flat record of eight values: last change, sender, recipients,
 * CC, subject, received date, sensitivity and body. The record can be built from a MailItem, from
 * an object row or from a TOEmail, and turned back into a row, a transport object or a UTF-8 text
 * file. The object-array constructor, Zeile and the static column labels in _spalten share one
 * index order, so a row from Zeile can be fed back through CreateInstance. Column labels and the
 * singular/plural names are static and shared by all instances; they are replaced by localized
 * text when the manager assigned through RessourceManager raises its language-changed event.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.IO;
using System.Text;
using com.mivenia.FastForward.OutlookObjects.DTO;
using com.mivenia.FastForward.OutlookObjects.Interfaces;
using com.mivenia.FastForward.OutlookAdapterTypes;

using com.mivenia.framework.common;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.OutlookObjects
{
    public class Email : IOutlookObject
    {
        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(Email));
        /// <summary>
        /// Shared by every Email and set only through RessourceManager; WriteTXT and the language
        /// handler both dereference it, so it must be assigned before either runs.
        /// </summary>
        protected static IResourceManager _resMgr = null;

        #endregion

        #region Instance Variables

        private DateTime _LetzteAenderung; 
        private string _Absender;
        private string _Adressaten;
        private string _Kopie;
        private string _Thema;
        private DateTime _DatumErhalten;
        private Vertraulichkeit _Vertraulichkeit;
        private string _Nachricht;


        #endregion 

        #region Constructors 

        public Email()
        {
        }

        /// <summary>
        /// Copies the item's values once; a null sender, recipient, CC or subject becomes
        /// "unknown", so these four are never null for objects built this way.
        /// </summary>
        public Email(MailItem item)
        {
            _LetzteAenderung = item.LastModificationTime;
            _Absender = item.SenderName != null ? item.SenderName : "unknown";
            _Adressaten = item.To != null ? item.To : "unknown";
            _Kopie = item.CC != null ? item.CC : "unknown";
            _Thema = item.Subject != null ? item.Subject : "unknown";
            _DatumErhalten = item.ReceivedTime;
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(item.Sensitivity);
            // The body defaults to "unknown" and is overwritten only if reading item.Body does not
            // throw; any exception from that read is swallowed, so an unreadable body does not
            // prevent the object from being created.
            _Nachricht = "unknown";
            try
            {
                _Nachricht = item.Body;
            }
            catch (System.Exception) {}
        }

        /// <summary>
        /// Expects at least eight entries in the order of Zeile: 0 last change, 1 sender, 2
        /// recipients, 3 CC, 4 subject, 5 received date, 6 sensitivity, 7 body. Convert.ToString
        /// turns a null entry into an empty string rather than null.
        /// </summary>
        public Email(Object[] itemArray)
        {
            _LetzteAenderung = Convert.ToDateTime(itemArray[0]);
            _Absender = Convert.ToString(itemArray[1]);
            _Adressaten = Convert.ToString(itemArray[2]);
            _Kopie = Convert.ToString(itemArray[3]);
            _Thema = Convert.ToString(itemArray[4]);
            _DatumErhalten = Convert.ToDateTime(itemArray[5]);
            // Sensitivity arrives as text here, so the string overload of
            // Converter.ConvertVertraulichkeit is used instead of the one taking Outlook's
            // Sensitivity.
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(Convert.ToString(itemArray[6]));
            _Nachricht = Convert.ToString(itemArray[7]);
        }


        #endregion

        #region Class Variables

        public static string NameSingular = "Email";
        public static string NamePlural = "Emails";

        #endregion

        #region Spalten-Bereich


        /// <summary>
        /// Default labels, one per field in row order. The language handler changes this array in
        /// place, and Spalten and GibSpalten return this same array, so callers holding it see the
        /// new labels.
        /// </summary>
        private static string[] _spalten = {"LetzteAenderung", 
            "Absender", 
            "Adressaten" ,
            "Kopie", 
            "Thema",
            "DatumErhalten", 
            "Vertraulichkeit" ,
            "Nachricht"
        };

        /// <summary>
        /// Runs on each language change and overwrites both names and all eight labels; index i
        /// here must stay aligned with index i in Zeile.
        /// </summary>
        private static void _resMgr_LanguageChangedEvent()
        {
            NameSingular = _resMgr.GetLabel("outlookobjects_email_nameSingular");
            NamePlural = _resMgr.GetLabel("outlookobjects_email_namePlural");

            _spalten[0] = _resMgr.GetLabel("outlookobjects_email_lastChange");
            _spalten[1] = _resMgr.GetLabel("outlookobjects_email_sender");
            _spalten[2] = _resMgr.GetLabel("outlookobjects_email_adressees");
            _spalten[3] = _resMgr.GetLabel("outlookobjects_email_cc");
            _spalten[4] = _resMgr.GetLabel("outlookobjects_email_subject");
            _spalten[5] = _resMgr.GetLabel("outlookobjects_email_dateReceived");
            _spalten[6] = _resMgr.GetLabel("outlookobjects_email_sensitivity");
            _spalten[7] = _resMgr.GetLabel("outlookobjects_email_message");
        }

        #endregion

        #region IOutlookObject Implementation 
    
        /// <summary>
        /// Ignores this instance's own values, so any Email, including one from the parameterless
        /// constructor, can turn a row into a new object.
        /// </summary>
        public IOutlookObject CreateInstance(Object[] itemArray)
        {
            return new Email(itemArray);
        }

        public String WriteTXT(string pathDestination)
        {
            string targetFilename = Io.UniqueFilename(pathDestination, _Thema, ".txt");

            // Six lines: labelled sender, received date, recipients, CC and subject, then the
            // unlabelled body; subject and body pass through
            // StringManipulation.EntferneSonderzeichenUndNewlines first.
            string[] lines ={
                                _resMgr.GetLabel("outlookobjects_email_sender") + ": " + _Absender ,
                                _resMgr.GetLabel("outlookobjects_email_dateReceived") + ": " + _DatumErhalten.ToString(),
                                _resMgr.GetLabel("outlookobjects_email_adressees") + ": " + _Adressaten,
                                _resMgr.GetLabel("outlookobjects_email_cc") + ": " + _Kopie,
                                _resMgr.GetLabel("outlookobjects_email_subject") + ": " + StringManipulation.EntferneSonderzeichenUndNewlines(_Thema) ,
                                StringManipulation.EntferneSonderzeichenUndNewlines(_Nachricht)
            };

            try
            {
                // Encoding.UTF8 makes the file start with a UTF-8 byte order mark.
                System.IO.File.WriteAllLines(targetFilename, lines, Encoding.UTF8);
            }
            catch(System.Exception)
            {
                // Any write failure is replaced by a plain Exception naming the target file; the
                // original exception is not attached.
                throw new System.Exception("ERROR ... can not write file " + targetFilename);
            }

            return targetFilename;
        }

        /// <summary>
        /// Emails are equal only with the same runtime type, last-change time and sender. Subject,
        /// recipients and body are not compared, so two messages from one sender with an identical
        /// modification time compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            Email e = (Email)obj;

            if (e.LetzteAenderung.Equals(_LetzteAenderung) && e.Absender.Equals(_Absender))
            {
                return true;
            }
            return false;
        }

        public static bool operator == (Email a, Email b)
        {
            return a.Equals(b);
        }

        public static bool operator != (Email a, Email b)
        {
            return !a.Equals(b);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Always false, so an Email is never treated as a newer version of another.
        /// </summary>
        public bool IsUpdate(Object o)
        {
            return false;
        }

        /// <summary>
        /// Write-only; each assignment stores the manager and adds one more subscription of the
        /// language handler to its event.
        /// </summary>
        public static IResourceManager RessourceManager
        {
            set
            {
                _resMgr = value;
                _resMgr.LanguageChangedEvent += new LanguageChanged(_resMgr_LanguageChangedEvent);
            }
        }

        public string Singular
        {
            get { return NameSingular; }
        }

        public string Plural
        {
            get { return NamePlural; }
        }

        public static String[] Spalten()
        {
            return _spalten;
        }

        public DateTime LetzteAenderung
        {
            get
            {
                return _LetzteAenderung;
            }
        }

        public string Absender
        {
            get { return _Absender; }
            set { _Absender = value; }
        }

        public string Adressaten
        {
            get { return _Adressaten; }
            set { _Adressaten = value; }
        }

        public string Kopie
        {
            get { return _Kopie; }
            set { _Kopie = value; }
        }

        public string Thema
        {
            get { return _Thema; }
            set { _Thema = value; }
        }

        public DateTime DatumErhalten
        {
            get { return _DatumErhalten; }
            set { _DatumErhalten = value; }
        }

        public Vertraulichkeit Vertraulichkeit
        {
            get { return _Vertraulichkeit; }
            set { _Vertraulichkeit = value;}
        }

        public string Nachricht
        {
            get { return _Nachricht; }
            set { _Nachricht = value; }
        }

        public string[] GibSpalten()
        {
            return _spalten;
        }

        public Object[] Zeile
        {
            get
            {
                // Same order as _spalten and the object-array constructor.
                return new Object[] { LetzteAenderung, Absender, Adressaten, Kopie, Thema, DatumErhalten, Vertraulichkeit, Nachricht };
            }
        }

        /// <summary>
        /// The setter copies all eight fields and is, besides the constructors, the only way to
        /// change LetzteAenderung, which has no setter of its own.
        /// </summary>
        public TOEmail TransportObjekt
        {
            get
            {
                return new TOEmail( LetzteAenderung, _Absender, _Adressaten, _Kopie, _Thema, _DatumErhalten, _Vertraulichkeit, _Nachricht);
            }

            set
            {
                _LetzteAenderung = value.LetzteAenderung;
                _Absender = value.Absender;
                _Adressaten = value.Adressaten;
                _Kopie = value.Kopie;
                _Thema = value.Thema;
                _DatumErhalten = value.DatumErhalten;
                _Vertraulichkeit = value.Vertraulichkeit;
                _Nachricht = value.Nachricht;
            }
        }

        #endregion
    }
}
