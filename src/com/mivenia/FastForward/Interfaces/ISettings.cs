/*
 * Declares the application's settings contract. Read-write string, bool and int properties cover
 * licensing, the update service and its proxy, mail sending (an Outlook flag or an SMTP server
 * with optional proxy), web service access and XML export. SaveToDisk writes them out and reports
 * how many settings it wrote.
 */
using System.Windows.Forms;
using log4net;
using com.mivenia.framework.gui;
using com.mivenia.framework;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.message;
using com.mivenia.framework.gui.ressource;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.validation;
using System.Xml.Schema;
using com.mivenia.framework.gui.command;

namespace com.mivenia.FastForward.Interfaces
{
	public interface ISettings {
		/// <summary>
	    /// Die ganzen Optionen der Applikation in der Datei schreiben
	    /// </summary>
	    /// <param name="nItems">Anzahl geschriebener Einstellungen</param>
		void SaveToDisk(out int nItems);

		/// <summary>
		/// Typed as a plain string rather than the ISOCode enum, so any text can be assigned here.
		/// </summary>
		string IsoCode { set; get; }

		/// <summary>
		/// Licensee first name, name, email, key and email verification code.
		/// </summary>
		string Lizenznehmer_Vorname { set; get; }
		string Lizenznehmer_Name { set; get; }
		string Lizenznehmer_Email { set; get; }
		string Lizenznehmer_Key { set; get; }
		string Lizenznehmer_EmailverificationCode { set; get; }

		/// <summary>
		/// Update service endpoint, then a flag plus address, login and password for an optional
		/// proxy.
		/// </summary>
		string UpdateService { set; get; }
		bool UseUpdateServiceProxy { set; get; }
		string UpdateServiceProxy { set; get; }
		string UpdateServiceProxyKennung { set; get; }
		string UpdateServiceProxyPasswort { set; get; }
		int TimeoutWebservice { set; get; }
		string XmlExportVerzeichnis { set; get; }
		int AnzahlElementeProMail { set; get; }
		string MailReceipientAddress { set; get; }
		string MailFromAddress { set; get; }
		/// <summary>
		/// Mail settings: a flag for using Outlook, then server, password, port, user, SMTP options
		/// and log file name, then an optional mail server proxy.
		/// </summary>
		bool UseOutlookAsMailserver { set; get; }
		string Mailserver { set; get; }
		string MailserverPass { set; get; }
		int MailserverPort { set; get; }
		string MailserverUser { set; get; }
		string SmtpAuthenticationType { set; get; }
		string SmtpConnectType { set; get; }
		string SmtpLogFileName { set; get; }
		bool UseMailserverProxy { set; get; }
		string MailserverProxy { set; get; }
		string MailserverProxyPass { set; get; }
		int MailserverProxyPort { set; get; }
		string MailserverProxyProtocolType { set; get; }
		string MailserverProxyUser { set; get; }
		/// <summary>
		/// Four web service strings: login, password, profile and URL.
		/// </summary>
		string WebserviceKennung { set; get; }
		string WebservicePasswort { set; get; }
		string WebserviceProfil { set; get; }
		string WebserviceUrl { set; get; }

		/// <summary>Adresse des Supports, an die die Logdateien gesendet werden</summary>
		string SupportMailAddress { get; }
	}
}
