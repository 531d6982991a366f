/*
 * Holds one Outlook contact as thirteen values: last change, first and last name, company, e-mail,
 * three phone numbers and a fax, web page, two addresses and sensitivity. The record can be filled
 * from a ContactItem, from an object row or from a TOKontakt, and written out as a vCard 3.0 file.
 * Zeile, the object-array constructor and the static column labels share one index order, so
 * CreateInstance can rebuild a contact from a row. Equals and IsUpdate compare contacts by
 * modification time and names, letting a caller tell an identical entry from an older copy of the
 * same contact. Column labels and display names are static and are localized when the assigned
 * resource manager signals a language change.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using com.mivenia.FastForward.OutlookObjects.DTO;
using com.mivenia.FastForward.OutlookObjects.Interfaces;
using com.mivenia.FastForward.OutlookAdapterTypes;

using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.FastForward.OutlookObjects
{
    public class Kontakt : IOutlookObject
    {
        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(Kontakt));
        /// <summary>
        /// Shared by all contacts and set only through RessourceManager; the language handler
        /// dereferences it, so it must be assigned first.
        /// </summary>
        protected static IResourceManager _resMgr = null;

        #endregion

        #region Instance Variables

        DateTime _LetzteAenderung; 
        private string _Vorname;
        private string _Name;
        private string _Firma;
        private string _Email;
        private string _TelefonPrivat;
        private string _TelefonBuero;
        private string _Telefax;
        private string _TelefonHandy;
        private string _Webseite;
        private string _AdresseBuero;
        private string _AdressePrivat;
        private Vertraulichkeit _Vertraulichkeit;

        #endregion 

        #region Constructors 

        public Kontakt()
        {
        }

        /// <summary>
        /// Each string field whose Outlook property is null becomes "unknown", so IsUpdate never
        /// calls Equals on a null _Vorname or _Name for contacts built this way.
        /// </summary>
        public Kontakt(ContactItem item)
        {
            _LetzteAenderung = item.LastModificationTime;
            _Vorname = item.FirstName != null ? item.FirstName : "unknown";
            _Name = item.LastName != null ? item.LastName : "unknown";
            _Firma = item.CompanyName != null ? item.CompanyName : "unknown";
            _Email = item.Email1Address != null ? item.Email1Address : "unknown";
            _TelefonPrivat = item.HomeTelephoneNumber != null ? item.HomeTelephoneNumber : "unknown";
            _TelefonBuero = item.BusinessTelephoneNumber != null ? item.BusinessTelephoneNumber : "unknown";
            _Telefax = item.BusinessFaxNumber != null ? item.BusinessFaxNumber : "unknown";
            _TelefonHandy = item.MobileTelephoneNumber != null ? item.MobileTelephoneNumber : "unknown";
            _Webseite = item.WebPage != null ? item.WebPage : "unknown";
            _AdresseBuero = item.BusinessAddress != null ? item.BusinessAddress : "unknown";
            _AdressePrivat = item.HomeAddress != null ? item.HomeAddress : "unknown";
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(item.Sensitivity);
        }

        /// <summary>
        /// Expects at least thirteen entries in the order of Zeile. Convert.ToString turns a null
        /// entry into an empty string. Index 12 holds the sensitivity as text for the string
        /// overload of Converter.ConvertVertraulichkeit.
        /// </summary>
        public Kontakt(Object[] itemArray)
        {
            _LetzteAenderung = Convert.ToDateTime(itemArray[0]);
            _Vorname = Convert.ToString(itemArray[1]);
            _Name = Convert.ToString(itemArray[2]);
            _Firma = Convert.ToString(itemArray[3]);
            _Email = Convert.ToString(itemArray[4]);
            _TelefonPrivat = Convert.ToString(itemArray[5]);
            _TelefonBuero = Convert.ToString(itemArray[6]);
            _Telefax = Convert.ToString(itemArray[7]);
            _TelefonHandy = Convert.ToString(itemArray[8]);
            _Webseite = Convert.ToString(itemArray[9]);
            _AdresseBuero = Convert.ToString(itemArray[10]);
            _AdressePrivat = Convert.ToString(itemArray[11]);
            _Vertraulichkeit = Converter.ConvertVertraulichkeit(Convert.ToString(itemArray[12]));
        }

        #endregion

        #region Class Variables

        public static string NameSingular = "Kontakt";
        public static string NamePlural = "Kontakte";

        #endregion

        #region Spalten-Bereich
    
        /// <summary>
        /// Default labels in row order, overwritten in place by the language handler; Spalten and
        /// GibSpalten return this very array.
        /// </summary>
        private static string[] _spalten = {"LetzteAenderung", 
            "Vorname", 
            "Name" ,
            "Firma", 
            "Email",
            "TelefonPrivat", 
            "TelefonBuero" ,
            "Telefax" ,
            "TelefonHandy" ,
            "Webseite" ,
            "AdresseBuero" ,
            "AdressePrivat",
            "Vertraulichkeit"
        };

        /// <summary>
        /// Replaces both display names and all thirteen labels; each index must keep matching the
        /// same index in Zeile.
        /// </summary>
        private static void _resMgr_LanguageChangedEvent()
        {
            NameSingular = _resMgr.GetLabel("outlookobjects_kontakt_nameSingular");
            NamePlural = _resMgr.GetLabel("outlookobjects_kontakt_namePlural");

            _spalten[0] = _resMgr.GetLabel("outlookobjects_kontakt_lastChange");
            _spalten[1] = _resMgr.GetLabel("outlookobjects_kontakt_firstName");
            _spalten[2] = _resMgr.GetLabel("outlookobjects_kontakt_lastName");
            _spalten[3] = _resMgr.GetLabel("outlookobjects_kontakt_companyName");
            _spalten[4] = _resMgr.GetLabel("outlookobjects_kontakt_email");
            _spalten[5] = _resMgr.GetLabel("outlookobjects_kontakt_privatePhone");
            _spalten[6] = _resMgr.GetLabel("outlookobjects_kontakt_businessPhone");
            _spalten[7] = _resMgr.GetLabel("outlookobjects_kontakt_businessFax");
            _spalten[8] = _resMgr.GetLabel("outlookobjects_kontakt_mobilePhone");
            _spalten[9] = _resMgr.GetLabel("outlookobjects_kontakt_webSite");
            _spalten[10] = _resMgr.GetLabel("outlookobjects_kontakt_businessAddress");
            _spalten[11] = _resMgr.GetLabel("outlookobjects_kontakt_privateAddress");
            _spalten[12] = _resMgr.GetLabel("outlookobjects_kontakt_sensitivity");
        }

        #endregion

        #region IOutlookObject Implementation 

        /// <summary>
        /// Ignores this instance's values, so even a contact from the parameterless constructor can
        /// rebuild contacts from rows.
        /// </summary>
        public IOutlookObject CreateInstance(Object[] itemArray)
        {
            return new Kontakt(itemArray);
        }

        public String WriteVCF(string pathDestination)
        {
            // The name passed to Io.UniqueFilename is first and last name joined by an underscore,
            // with a .vcf extension.
            string targetFilename = Io.UniqueFilename(pathDestination, _Vorname + "_" + _Name, ".vcf");

            // The first element holds two vCard lines separated by CRLF, and WriteAllLines then
            // ends every element with Environment.NewLine. N puts the last name before the first
            // name, as vCard's family;given order requires. Text fields go through Termin.IcsText,
            // while phone numbers, URL and e-mail are written as stored, so "unknown" placeholders
            // appear in the card unchanged.
            string[] lines ={
                                "BEGIN:VCARD\r\nVERSION:3.0",
                                "N:" + Termin.IcsText(_Name) + ";" + Termin.IcsText(_Vorname),
                                "FN:" + Termin.IcsText(_Vorname + " " + _Name),
                                "ORG:" + Termin.IcsText(_Firma),
                                "TITLE:" + Termin.IcsText(_Firma),
                                "TEL;TYPE=WORK,VOICE:" + _TelefonBuero,
                                "TEL;TYPE=HOME,VOICE:" + _TelefonPrivat,
                                "TEL;TYPE=CELL,VOICE:" + _TelefonHandy,
                                "TEL;TYPE=WORK,FAX:" + _Telefax,
                                "ADR;TYPE=WORK,POSTAL:" + Termin.IcsText(_AdresseBuero),
                                "ADR;TYPE=HOME,POSTAL:" + Termin.IcsText(_AdressePrivat),
                                "URL:" + _Webseite,
                                "EMAIL;TYPE=INTERNET,PREF:" + _Email,
                                "END:VCARD"
                                };
            try
            {
                // Encoding.UTF8 writes a UTF-8 byte order mark at the start of the card.
                System.IO.File.WriteAllLines(targetFilename, lines, Encoding.UTF8);
            }
            catch (System.Exception)
            {
                // Any write failure becomes a plain Exception naming the target file, without the
                // original exception attached.
                throw new System.Exception("ERROR ... can not write file " + targetFilename);
            }

            return targetFilename;
        }

        /// <summary>
        /// Equality rests only on runtime type and last-change time. Two contacts with different
        /// names modified at the same instant compare equal, while the same contact saved at two
        /// different times does not.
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

            Kontakt p = (Kontakt)obj;

            if (p.LetzteAenderung.Equals(_LetzteAenderung))
            {
                return true;
            }
            return false;
        }

        public static bool operator == (Kontakt a, Kontakt b)
        {
            return a.Equals(b);
        }

        public static bool operator != (Kontakt a, Kontakt b)
        {
            return !a.Equals(b);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Reports whether this contact is a newer version of obj: the timestamps must differ (not
        /// Equals), first and last names must match exactly, and obj must be older. Example: this
        /// changed at 10:05 and obj at 09:00, both with the same names, gives true. Swapping the
        /// times gives false, and identical times give false because Equals holds.
        /// </summary>
        public bool IsUpdate(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            Kontakt k = (Kontakt)obj;

            if (!Equals(k) && _Vorname.Equals(k.Vorname) && _Name.Equals(k.Name) && k.LetzteAenderung< _LetzteAenderung)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Write-only; every assignment stores the manager and adds another subscription of the
        /// language handler.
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

        public string Vorname
        {
            get { return _Vorname; }
            set { _Vorname = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Firma
        {
            get { return _Firma; }
            set { _Firma = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string TelefonPrivat
        {
            get { return _TelefonPrivat; }
            set { _TelefonPrivat = value; }
        }

        public string TelefonBuero
        {
            get { return _TelefonBuero; }
            set { _TelefonBuero = value; }
        }

        public string Telefax
        {
            get { return _Telefax; }
            set { _Telefax = value; }
        }

        public string TelefonHandy
        {
            get { return _TelefonHandy; }
            set { _TelefonHandy = value; }
        }

        public string Webseite
        {
            get { return _Webseite; }
            set { _Webseite = value; }
        }

        public string AdresseBuero
        {
            get { return _AdresseBuero; }
            set { _AdresseBuero = value; }
        }

        public string AdressePrivat
        {
            get { return _AdressePrivat; }
            set { _AdressePrivat = value; }
        }

        public Vertraulichkeit Vertraulichkeit
        {
            get { return _Vertraulichkeit; }
            set { _Vertraulichkeit = value;}
        }

        public string[] GibSpalten()
        {
            return _spalten;
        }

        public Object[] Zeile
        {
            get
            {
                // The order matches _spalten and the object-array constructor. Sensitivity is
                // placed here as the enum value, and that constructor reads it back through its
                // string form.
                return new Object[] { LetzteAenderung, Vorname, Name, Firma, Email, TelefonPrivat, TelefonBuero, Telefax, TelefonHandy, Webseite, AdresseBuero, AdressePrivat, Vertraulichkeit};
            }
        }

        /// <summary>
        /// The getter takes a snapshot of all thirteen fields. The setter copies them back and is,
        /// besides the constructors, the only way to change LetzteAenderung.
        /// </summary>
        public TOKontakt TransportObjekt
        {
            get
            {
                return new TOKontakt(_LetzteAenderung, _Vorname, _Name, _Firma, _Email, _TelefonPrivat, _TelefonBuero, _Telefax, _TelefonHandy, _Webseite, _AdresseBuero, _AdressePrivat, _Vertraulichkeit);
            }

            set
            {
                _LetzteAenderung = value.LetzteAenderung;
                _Vorname = value.Vorname;
                _Name = value.Name;
                _Firma = value.Firma;
                _Email = value.Email;
                _TelefonPrivat = value.TelefonPrivat;
                _TelefonBuero = value.TelefonBuero;
                _Telefax = value.Telefax;
                _TelefonHandy = value.TelefonHandy;
                _Webseite = value.Webseite;
                _AdresseBuero = value.AdresseBuero;
                _AdressePrivat = value.AdressePrivat;
                _Vertraulichkeit = value.Vertraulichkeit;
            }
        }

        #endregion
    }
}
