/*
 * Writes the store text into a fresh temporary directory for each test and points the adapter at
 * it through the FASTFORWARD_OUTLOOK_STORE environment variable. The settings' export directory
 * lies beside the store. Every export runs through Export, which hooks the result and error events
 * around the call, so a test sees the one table and any error message. ExportMitArchiv repeats an
 * export without filters to check the XML archive, and the file checks read the written .ics, .vcf
 * and .txt files back. Dispose resets the environment variable and the static Mailer.UseOutlook
 * switch and removes the directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Mailer = com.mivenia.framework.common.Mailer;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Adapters;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.OutlookAdapterTypes;
using com.mivenia.FastForward.Resource;
using EASendMail;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace FastForward.Tests.Outlook
{
	/// <summary>
	/// The Outlook adapter over a store written here: per kind the filters, the table, the files and the XML
	/// archive; zip, mail via SMTP and via Outlook; an error. Items marked "raus" are the ones the filters exclude.
	/// </summary>
	public class OutlookAdapterTests : IDisposable
	{
		/// <summary>
		/// The calendar holds eight appointments: four single ones and four with a
		/// RecurrencePattern. Every other folder holds four items. Because each kind's unfiltered
		/// export must yield four rows, as ExportMitArchiv expects, ExportTermine and
		/// ExportSerienTermine each take one half. No sent mail folder exists at first; the Outlook
		/// mail run in the sending test adds it to this file.
		/// </summary>
		internal const string Store = @"<OutlookStore>
<CurrentUser><Name>Erika Mustermann</Name></CurrentUser>
<Folder Type='olFolderCalendar'>
<AppointmentItem><LastModificationTime>2024-03-01T12:00:00</LastModificationTime><Subject>Projektbesprechung</Subject><Location>Raum 1</Location><Start>2030-03-12T10:00:00</Start><End>2030-03-12T11:30:00</End><Organizer>Erika Mustermann</Organizer><Importance>olImportanceHigh</Importance><Body>Agenda; Punkt 1</Body>
  <Recipients><Recipient><Name>Max Beispiel</Name><Address>max@example.com</Address></Recipient><Recipient><Name>Sabine Muster</Name><Address>sabine@example.org</Address><Type>2</Type></Recipient></Recipients></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-03-02T12:00:00</LastModificationTime><Subject>Messe</Subject><Start>2030-04-02T00:00:00</Start><End>2030-04-03T00:00:00</End><AllDayEvent>true</AllDayEvent></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-03-03T12:00:00</LastModificationTime><Subject>Vergangen (raus)</Subject><Start>2020-01-01T10:00:00</Start><End>2020-01-01T11:00:00</End></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-03-04T12:00:00</LastModificationTime><Subject>Privat (raus)</Subject><Start>2030-05-01T10:00:00</Start><End>2030-05-01T11:00:00</End><Sensitivity>olPrivate</Sensitivity></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-01-05T08:00:00</LastModificationTime><Subject>Jour fixe</Subject><Start>2024-01-08T09:00:00</Start><End>2024-01-08T09:30:00</End>
  <RecurrencePattern><PatternStartDate>2024-01-08T00:00:00</PatternStartDate><PatternEndDate>2024-12-30T00:00:00</PatternEndDate><RecurrenceType>olRecursWeekly</RecurrenceType><DayOfWeekMask>olMonday, olThursday</DayOfWeekMask></RecurrencePattern></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-05-30T08:00:00</LastModificationTime><Subject>Jahresgespräch</Subject><Start>2024-06-03T08:45:00</Start><End>2024-06-03T09:00:00</End>
  <RecurrencePattern><RecurrenceType>olRecursYearly</RecurrenceType><MonthOfYear>6</MonthOfYear><DayOfMonth>3</DayOfMonth><Occurrences>10</Occurrences></RecurrencePattern></AppointmentItem>
<AppointmentItem><LastModificationTime>2019-05-01T08:00:00</LastModificationTime><Subject>Alte Serie (raus)</Subject><Start>2019-05-06T09:00:00</Start><End>2019-05-06T10:00:00</End>
  <RecurrencePattern><RecurrenceType>olRecursWeekly</RecurrenceType><DayOfWeekMask>olMonday</DayOfWeekMask><NoEndDate>true</NoEndDate></RecurrencePattern></AppointmentItem>
<AppointmentItem><LastModificationTime>2024-02-01T08:00:00</LastModificationTime><Subject>Private Serie (raus)</Subject><Start>2024-02-01T18:00:00</Start><End>2024-02-01T19:00:00</End><Sensitivity>olPrivate</Sensitivity>
  <RecurrencePattern><RecurrenceType>olRecursYearNth</RecurrenceType><NoEndDate>true</NoEndDate></RecurrencePattern></AppointmentItem>
</Folder>
<Folder Type='olFolderContacts'>
<ContactItem><LastModificationTime>2024-01-10T09:00:00</LastModificationTime><FirstName>Max</FirstName><LastName>Beispiel</LastName><CompanyName>Beispiel GmbH</CompanyName><Email1Address>max@example.com</Email1Address><BusinessAddress>Hauptstr. 1
10115 Berlin</BusinessAddress></ContactItem>
<ContactItem><LastModificationTime>2024-02-20T11:00:00</LastModificationTime><FirstName>Jörg</FirstName><LastName>Übel</LastName><MobileTelephoneNumber>+49 151 9876543</MobileTelephoneNumber></ContactItem>
<ContactItem><LastModificationTime>2024-02-02T14:30:00</LastModificationTime><FirstName>Sabine</FirstName><LastName>Privat (raus)</LastName><Sensitivity>olPrivate</Sensitivity></ContactItem>
<ContactItem><LastModificationTime>2020-02-02T14:30:00</LastModificationTime><FirstName>Otto</FirstName><LastName>Alt (raus)</LastName></ContactItem>
</Folder>
<Folder Type='olFolderNotes'>
<NoteItem><LastModificationTime>2024-03-10T09:00:00</LastModificationTime><CreationTime>2024-03-09T09:00:00</CreationTime><Categories>Privat</Categories><Body>Einkaufsliste
Milch</Body></NoteItem>
<NoteItem><LastModificationTime>2024-03-11T09:00:00</LastModificationTime><Body>Ideen</Body></NoteItem>
<NoteItem><LastModificationTime>2023-01-01T09:00:00</LastModificationTime><Body>Zu alt (raus)</Body></NoteItem>
<NoteItem><LastModificationTime>2024-05-01T09:00:00</LastModificationTime><Body>Zu neu (raus)</Body></NoteItem>
</Folder>
<Folder Type='olFolderInbox'>
<MailItem><LastModificationTime>2024-03-04T08:15:00</LastModificationTime><SenderName>Max Beispiel</SenderName><To>Erika Mustermann</To><Subject>Angebot</Subject><ReceivedTime>2024-03-04T08:14:00</ReceivedTime><Body>Hallo Erika,
anbei das Angebot.</Body></MailItem>
<MailItem><LastModificationTime>2024-03-05T17:40:00</LastModificationTime><SenderName>Sabine Muster</SenderName><Subject>Protokoll</Subject><ReceivedTime>2024-03-05T17:39:00</ReceivedTime></MailItem>
<MailItem><LastModificationTime>2024-02-01T10:02:00</LastModificationTime><SenderName>Newsletter</SenderName><Subject>Februar (raus)</Subject><ReceivedTime>2024-02-01T10:00:00</ReceivedTime></MailItem>
<MailItem><LastModificationTime>2024-03-06T10:02:00</LastModificationTime><SenderName>Chef</SenderName><Subject>Geheim (raus)</Subject><ReceivedTime>2024-03-06T10:00:00</ReceivedTime><Sensitivity>olConfidential</Sensitivity></MailItem>
</Folder>
<Folder Type='olFolderTasks'>
<TaskItem><LastModificationTime>2024-03-01T10:00:00</LastModificationTime><Subject>Angebot schreiben</Subject><StartDate>2030-01-10T00:00:00</StartDate><DueDate>2030-01-20T00:00:00</DueDate><Status>olTaskInProgress</Status><Body>Preise prüfen</Body></TaskItem>
<TaskItem><LastModificationTime>2024-03-02T10:00:00</LastModificationTime><Subject>Ablage sortieren</Subject><Status>olTaskInProgress</Status></TaskItem>
<TaskItem><LastModificationTime>2024-03-03T10:00:00</LastModificationTime><Subject>Steuer 2020 (raus)</Subject><DueDate>2020-05-31T00:00:00</DueDate><Status>olTaskInProgress</Status></TaskItem>
<TaskItem><LastModificationTime>2024-03-04T10:00:00</LastModificationTime><Subject>Erledigt (raus)</Subject><Status>olTaskComplete</Status></TaskItem>
</Folder>
</OutlookStore>";

		/// <summary>
		/// A new Guid per test instance keeps the stores and exports of different tests apart, and
		/// Dispose deletes the whole tree.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "ff-outlook-" + Guid.NewGuid().ToString("N"));
		private readonly string _export;
		private readonly string _store;
		private readonly Settings _settings = new Settings();
		private OutlookAdapter _adapter;

		public OutlookAdapterTests()
		{
			_export = Directory.CreateDirectory(Path.Combine(_dir, "Export")).FullName;
			_store = Path.Combine(_dir, "OutlookStore.xml");
			File.WriteAllText(_store, Store, Encoding.UTF8);
			// The adapter reads its store from this path; the test without a store shows that a
			// missing file here ends in an error report.
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", _store);
			// Registers a resource manager only when none can be found yet, so it is not
			// registered a second time after GuiTestHost's static registration.
			if (DialogManagerBase.Instanz.GetService<IResourceManager>() == null)
				DialogManagerBase.Instanz.RegisterRootService<IResourceManager>(new ResourceManager());
			_settings.XmlExportVerzeichnis = _export;
			// Two items per mail: the four contact files of the SMTP run go out as two mails with
			// two attachments each.
			_settings.AnzahlElementeProMail = 2;
			_settings.MailFromAddress = "erika@example.com";
			_settings.MailReceipientAddress = "archiv@example.com";
			_adapter = new OutlookAdapter(_settings);
		}

		public void Dispose()
		{
			// Both are process-wide statics, so leaving them set would carry into later tests.
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", null);
			Mailer.UseOutlook = false;
			Directory.Delete(_dir, true);
		}

		// Runs one export (without a Windows Forms context the adapter works in the caller) and returns its one
		// result table; fails on an error report.
		private DataTable Export(Action<OutlookAdapter> start)
		{
			List<DataTable> tabellen = new List<DataTable>();
			string fehler = null;
			// The handlers only collect; an error report becomes a failed assertion after the
			// handlers are removed again.
			TabelleErstellt ergebnis = (dt, method) => tabellen.Add(dt);
			ThrowException ausnahme = message => fehler = message;
			_adapter.ErgebnistabelleErstellt += ergebnis;
			_adapter.ExceptionImThread += ausnahme;
			start(_adapter);
			// Removing the handlers keeps a later Export on the same adapter from reporting into
			// this call's lists.
			_adapter.ErgebnistabelleErstellt -= ergebnis;
			_adapter.ExceptionImThread -= ausnahme;
			Assert.Null(fehler);
			return Assert.Single(tabellen);
		}

		private static string[] Spalte(DataTable dt, string spalte)
		{
			// The cast needs a string in every row; a DBNull cell throws InvalidCastException.
			return dt.Rows.Cast<DataRow>().Select(r => (string)r[spalte]).ToArray();
		}

		private string Datei(string name)
		{
			return File.ReadAllText(Path.Combine(_export, name), Encoding.UTF8);
		}

		// Exports with the files and the XML archive, checks the rows, then exports again without filters:
		// the archive then holds every item of the kind once.
		private void ExportMitArchiv(Action<OutlookAdapter> start, string plural, string spalte, params string[] zeilen)
		{
			// Files and archive are both written in the filtered run, so the rows, the archive
			// entries and the files the test reads later all come from the same filters.
			_adapter.ExportFiles = _adapter.ExportXML = true;
			Assert.Equal(zeilen, Spalte(Export(start), spalte));
			// The archive lists the kept rows in the table's order.
			Assert.Equal(zeilen, Archiv(plural, spalte));

			// A fresh adapter drops every filter the test set on the old one and writes only the
			// archive.
			_adapter = new OutlookAdapter(_settings) { ExportXML = true };
			string[] alle = Spalte(Export(start), spalte);
			// Four is every item of the kind in the store.
			Assert.Equal(4, alle.Length);
			// Sorting both sides leaves the order of rows and archive entries unchecked.
			Assert.Equal(alle.OrderBy(s => s), Archiv(plural, spalte).OrderBy(s => s));
		}

		private string[] Archiv(string plural, string spalte)
		{
			// Reads the child named spalte of each element under the archive's root; a missing
			// child gives null.
			return XDocument.Load(Path.Combine(_export, plural + ".xml")).Root.Elements().Select(e => (string)e.Element(spalte)).ToArray();
		}

		private static string Utc(DateTime zeit)
		{
			// ToUniversalTime treats a DateTime of unspecified kind as local, so the expectation
			// follows the machine's zone. One hour ahead of UTC, for example, turns 10:00 into
			// 090000Z.
			return zeit.ToUniversalTime().ToString("yyyyMMddTHHmmssZ");
		}

		[Fact]
		public void ExportTermine_FutureAndSensitivityFilter_IcsFilesAndArchive()
		{
			// The future filter drops the past appointment and Normal confidentiality drops the
			// private one. The four series don't belong to this kind, so two rows remain.
			_adapter.NurZukuenftigeTermine = true;
			_adapter.VertraulichkeitsGrad = Vertraulichkeit.Normal;
			ExportMitArchiv(a => a.ExportTermine(), "Termine", "Thema", "Projektbesprechung", "Messe");

			string ics = Datei("Projektbesprechung.ics");
			Assert.StartsWith("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:pixCal\r\n", ics);
			Assert.Contains("\r\nDTSTART:" + Utc(new DateTime(2030, 3, 12, 10, 0, 0)) + "\r\nDTEND:" + Utc(new DateTime(2030, 3, 12, 11, 30, 0)) + "\r\n", ics);
			// The semicolon in the body is escaped as \; in the iCalendar text.
			Assert.Contains("\r\nSUMMARY:Projektbesprechung\r\nLOCATION:Raum 1\r\nDESCRIPTION:Agenda\\; Punkt 1\r\n", ics);
			// A recipient without Type becomes a required attendee, and the one with Type 2 an
			// optional one.
			Assert.Contains("\r\nATTENDEE;CN=\"Max Beispiel\";ROLE=REQ-PARTICIPANT:mailto:max@example.com\r\n", ics);
			Assert.Contains("\r\nATTENDEE;CN=\"Sabine Muster\";ROLE=OPT-PARTICIPANT:mailto:sabine@example.org\r\n", ics);
			// High importance becomes PRIORITY:1, and an appointment without Sensitivity gets
			// CLASS:PUBLIC.
			Assert.Contains("\r\nPRIORITY:1\r\nCLASS:PUBLIC\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n", ics);
			// The all-day event writes its start and end as dates without a time.
			Assert.Contains("\r\nDTSTART;VALUE=DATE:20300402\r\nDTEND;VALUE=DATE:20300403\r\n", Datei("Messe.ics"));

			// the rows the archive keeps keep their values
			_adapter = new OutlookAdapter(_settings) { ExportXML = true, Wichtigkeitsgrad = Wichtigkeit.Normal };
			// Even after a run with Wichtigkeitsgrad Normal, the archive still holds Hoch for the
			// high-importance meeting and 90 Minuten for its span of 10:00 to 11:30.
			Export(a => a.ExportTermine());
			Assert.Contains("Hoch", Archiv("Termine", "Wichtigkeit"));
			Assert.Contains("90 Minuten", Archiv("Termine", "Dauer"));
		}

		[Fact]
		public void ExportSerienTermine_DateAndSensitivityFilter_IcsWithRRule()
		{
			// Of the four series, the date range and Normal confidentiality leave the two not
			// marked raus.
			_adapter.FilterTermindatum = true;
			_adapter.Termindatum_Von = new DateTime(2024, 1, 1);
			_adapter.Termindatum_Bis = new DateTime(2025, 1, 1);
			_adapter.VertraulichkeitsGrad = Vertraulichkeit.Normal;
			ExportMitArchiv(a => a.ExportSerienTermine(), "Serientermine", "Thema", "Jour fixe", "Jahresgespräch");

			// local time, so that the series keeps its time of day in summer; the last day is included
			Assert.Contains("\r\nDTSTART:20240108T090000\r\nDTEND:20240108T093000\r\n", Datei("Jour fixe.ics"));
			// The day mask of Monday and Thursday becomes BYDAY=MO,TH, and the weekly type becomes
			// FREQ=WEEKLY.
			Assert.Contains("\r\nRRULE:FREQ=WEEKLY;UNTIL=20241230T235959;INTERVAL=1;BYDAY=MO,TH;WKST=SU;\r\nEND:VEVENT", Datei("Jour fixe.ics"));
			// Occurrences 10 gives COUNT=10; month 6 and day 3 give BYMONTH=6 and BYMONTHDAY=3.
			Assert.Contains("\r\nRRULE:FREQ=YEARLY;COUNT=10;INTERVAL=1;BYMONTH=6;BYMONTHDAY=3;\r\nEND:VEVENT", Datei("Jahresgespräch.ics"));
			// Without filters and outside Export, the private series is written too, and its type
			// olRecursYearNth also maps to FREQ=YEARLY.
			new OutlookAdapter(_settings) { ExportFiles = true }.ExportSerienTermine();
			Assert.Contains("\r\nRRULE:FREQ=YEARLY;", Datei("Private Serie (raus).ics"));
		}

		[Fact]
		public void ExportKontakte_ChangeDateAndSensitivityFilter_VCardsInUtf8()
		{
			// The change-date range drops the contact last changed long before it, and Normal
			// confidentiality drops the private one.
			_adapter.FilterAenderungsdatum = true;
			_adapter.Aenderungsdatum_Von = new DateTime(2024, 1, 1);
			_adapter.Aenderungsdatum_Bis = new DateTime(2031, 1, 1);
			_adapter.VertraulichkeitsGrad = Vertraulichkeit.Normal;
			ExportMitArchiv(a => a.ExportKontakte(), "Kontakte", "Name", "Beispiel", "Übel");

			// Each contact file is named first name, underscore, last name.
			string[] max = File.ReadAllLines(Path.Combine(_export, "Max_Beispiel.vcf"));
			// N lists the last name before the first name, and FN the first name before the last
			// name.
			Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:3.0", "N:Beispiel;Max", "FN:Max Beispiel", "ORG:Beispiel GmbH" }, max.Take(5));
			Assert.Equal(new[] { "EMAIL;TYPE=INTERNET,PREF:max@example.com", "END:VCARD" }, max.Skip(max.Length - 2));
			// The line break inside the business address is written as \n.
			Assert.Contains("ADR;TYPE=WORK,POSTAL:Hauptstr. 1\\n10115 Berlin", max);
			// ReadAllLines decodes UTF-8 by default, so the umlauts in the content and in the file
			// name match only when the card is stored that way.
			Assert.Contains("FN:Jörg Übel", File.ReadAllLines(Path.Combine(_export, "Jörg_Übel.vcf")));
		}

		[Fact]
		public void ExportNotizen_ChangeDateFilter_TextFiles()
		{
			_adapter.FilterAenderungsdatum = true;
			// Only the two notes changed within the range remain; the older note and the newer one
			// fall outside it.
			_adapter.Aenderungsdatum_Von = new DateTime(2024, 3, 1);
			_adapter.Aenderungsdatum_Bis = new DateTime(2024, 4, 1);
			// A note's Thema is the first line of its body.
			ExportMitArchiv(a => a.ExportNotizen(), "Notizen", "Thema", "Einkaufsliste", "Ideen");

			// Dates are formatted with the current culture, so the expected lines build them the
			// same way. The body's second line follows on a line of its own.
			Assert.Equal(new[] { "Thema: Einkaufsliste", "Kategorien: Privat", "Erstellt: " + new DateTime(2024, 3, 9, 9, 0, 0),
				"Zuletzt geändert: " + new DateTime(2024, 3, 10, 9, 0, 0), "Inhalt: Einkaufsliste", "Milch" },
				File.ReadAllLines(Path.Combine(_export, "Einkaufsliste.txt")));
		}

		[Fact]
		public void ExportEMails_ReceivedAndSensitivityFilter_TextFiles()
		{
			// The received range drops the earlier newsletter, and Normal confidentiality drops
			// the confidential mail.
			_adapter.FilterEmailEmpfangsdatum = true;
			_adapter.EmailEmpfangsdatum_Von = new DateTime(2024, 3, 1);
			_adapter.EmailEmpfangsdatum_Bis = new DateTime(2024, 4, 1);
			_adapter.VertraulichkeitsGrad = Vertraulichkeit.Normal;
			ExportMitArchiv(a => a.ExportEMails(), "Emails", "Thema", "Angebot", "Protokoll");

			// The body's line break becomes a space, and the Cc line stays empty because the mail
			// has none.
			Assert.Equal(new[] { "Absender: Max Beispiel", "Empfangen: " + new DateTime(2024, 3, 4, 8, 14, 0), "Empfänger: Erika Mustermann",
				"Cc: ", "Betreff: Angebot", "Hallo Erika, anbei das Angebot." }, File.ReadAllLines(Path.Combine(_export, "Angebot.txt")));
		}

		[Fact]
		public void ExportAufgaben_StatusAndFutureFilter_TextFilesAndTasksWithoutDatesInArchive()
		{
			// InArbeit drops the completed task and the future filter drops the one due in the
			// past. The task without any dates stays.
			_adapter.AufgabenStatus = Aufgabenstatus.InArbeit;
			_adapter.NurZukuenftigeAufgaben = true;
			ExportMitArchiv(a => a.ExportAufgaben(), "Aufgaben", "Thema", "Angebot schreiben", "Ablage sortieren");

			// A line of three dashes separates the header lines from the body.
			Assert.Equal(new[] { "Zuletzt geändert: " + new DateTime(2024, 3, 1, 10, 0, 0), "Betreff: Angebot schreiben",
				"Beginnt am: " + new DateTime(2030, 1, 10), "Fällig am: " + new DateTime(2030, 1, 20), "Status: InArbeit", "---", "Inhalt: Preise prüfen" },
				File.ReadAllLines(Path.Combine(_export, "Angebot schreiben.txt")));

			// the rows the archive keeps keep their values
			_adapter = new OutlookAdapter(_settings) { ExportXML = true, AufgabenStatus = Aufgabenstatus.Abgeschlossen };
			// Exporting only the completed task still leaves all four statuses in the archive,
			// three of them InArbeit, so the earlier entries keep their values.
			Export(a => a.ExportAufgaben());
			Assert.Equal(new[] { "Abgeschlossen", "InArbeit", "InArbeit", "InArbeit" }, Archiv("Aufgaben", "Status").OrderBy(s => s));
		}

		[Fact]
		public void CompressExport_ZipsTheWrittenFilesAndReportsEach()
		{
			List<string> gepackt = new List<string>();
			// The event passes each packed file; only its name is compared.
			_adapter.CompressionFileCompressed += name => gepackt.Add(Path.GetFileName(name));
			_adapter.ExportFiles = _adapter.CompressExport = true;
			// Without filters, all four notes are exported and written.
			Assert.Equal(4, Export(a => a.ExportNotizen()).Rows.Count);

			// Only text files count, so the zip itself is left out.
			string[] texte = Directory.GetFiles(_export, "*.txt").Select(Path.GetFileName).OrderBy(s => s).ToArray();
			Assert.Equal(4, texte.Length);
			Assert.Equal(texte, gepackt.OrderBy(s => s));
			// The zip is named after the kind and must hold exactly the written text files.
			using (ZipFile zip = new ZipFile(Path.Combine(_export, "Notizen.zip")))
				Assert.Equal(texte, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(s => s));
		}

		[Fact]
		public void SendEmail_ThroughSmtpAndThroughOutlook_AtMostMaxElementePerMail()
		{
			// a ';' in a name doesn't split the item's file in the mail's attachment list
			File.WriteAllText(_store, Store.Replace("<FirstName>Max</FirstName>", "<FirstName>Max; Moritz</FirstName>"), Encoding.UTF8);
			// The listener takes a user and a password, listens on Port, and collects the received
			// messages in Messages, each with From, Recipients and Data.
			using (SmtpListener listener = new SmtpListener("erika", "geheim"))
			{
				// The static Mailer settings point at the listener, with the same user and
				// password and login authentication.
				Mailer.Server = "127.0.0.1";
				Mailer.Port = listener.Port;
				Mailer.User = "erika";
				Mailer.Password = "geheim";
				Mailer.AuthType = SmtpAuthType.AuthLogin;
				Mailer.ConnectType = SmtpConnectType.ConnectNormal;
				Mailer.ProxyServer = null;
				_adapter.ExportFiles = _adapter.SendEmail = true;
				Export(a => a.ExportKontakte());

				// Four contacts at two per mail make two messages.
				Assert.Equal(2, listener.Messages.Count);
				Assert.All(listener.Messages, m => Assert.Equal("erika@example.com", m.From));
				Assert.All(listener.Messages, m => Assert.Equal(new[] { "archiv@example.com" }, m.Recipients));
				List<string> anhaenge = new List<string>();
				foreach (SmtpListener.Message m in listener.Messages)
				{
					SmtpMail mail = new SmtpMail("TryIt");
					mail.LoadMessage(m.Data);
					// Each mail carries two parts, and their names are collected as attachments.
					Assert.Equal(2, mail.MimeParts.Count);
					anhaenge.AddRange(mail.MimeParts.Cast<MimePart>().Select(p => p.Name));
				}
				// The four part names equal the four contact files, including the one whose name
				// contains ';'.
				Assert.Equal(Directory.GetFiles(_export, "*.vcf").Select(Path.GetFileName).OrderBy(s => s), anhaenge.OrderBy(s => s));
			}

			// Demo: no zip, one item per mail; Outlook puts the mails into its sent folder.
			Mailer.UseOutlook = true;
			_adapter.RestrictDemoVersion = _adapter.CompressExport = true;
			Export(a => a.ExportKontakte());
			// The sent mails are read back from the store file; Single fails when the sent folder
			// is missing or appears twice.
			XElement gesendet = XDocument.Load(_store).Root.Elements("Folder").Single(f => (string)f.Attribute("Type") == "olFolderSentMail");
			Assert.Equal(4, gesendet.Elements("MailItem").Count());
			Assert.All(gesendet.Elements("MailItem"), m => Assert.Equal("archiv@example.com", (string)m.Element("To")));
			Assert.All(gesendet.Elements("MailItem"), m => Assert.Single(m.Element("Attachments").Elements()));
			Assert.Empty(Directory.GetFiles(_export, "*.zip"));
		}

		[Fact]
		public void Export_WithoutStore_ReportsTheErrorAndNoTable()
		{
			// The store path now names a file that doesn't exist. The handlers below stay
			// attached, since the adapter is dropped with the test instance.
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", Path.Combine(_dir, "fehlt.xml"));
			string fehler = null;
			bool tabelle = false;
			_adapter.ExceptionImThread += message => fehler = message;
			_adapter.ErgebnistabelleErstellt += (dt, method) => tabelle = true;
			// Two kinds are enabled, yet neither may report a table.
			_adapter.VerarbeiteKontakte = _adapter.VerarbeiteNotizen = true;
			_adapter.ExportAlles();
			Assert.Contains("fehlt.xml", fehler);
			Assert.False(tabelle);
		}

		/// <summary>
		/// A bare property bag for ISettings. The constructor sets only the export directory, the
		/// items per mail and the two mail addresses, and the rest keeps its defaults. SaveToDisk
		/// writes nothing and reports zero items.
		/// </summary>
		private class Settings : ISettings
		{
			public void SaveToDisk(out int nItems) { nItems = 0; }
			public string IsoCode { get; set; }
			public string Lizenznehmer_Vorname { get; set; }
			public string Lizenznehmer_Name { get; set; }
			public string Lizenznehmer_Email { get; set; }
			public string Lizenznehmer_Key { get; set; }
			public string Lizenznehmer_EmailverificationCode { get; set; }
			public string UpdateService { get; set; }
			public bool UseUpdateServiceProxy { get; set; }
			public string UpdateServiceProxy { get; set; }
			public string UpdateServiceProxyKennung { get; set; }
			public string UpdateServiceProxyPasswort { get; set; }
			public int TimeoutWebservice { get; set; }
			public string XmlExportVerzeichnis { get; set; }
			public int AnzahlElementeProMail { get; set; }
			public string MailReceipientAddress { get; set; }
			public string MailFromAddress { get; set; }
			public bool UseOutlookAsMailserver { get; set; }
			public string Mailserver { get; set; }
			public string MailserverPass { get; set; }
			public int MailserverPort { get; set; }
			public string MailserverUser { get; set; }
			public string SmtpAuthenticationType { get; set; }
			public string SmtpConnectType { get; set; }
			public string SmtpLogFileName { get; set; }
			public bool UseMailserverProxy { get; set; }
			public string MailserverProxy { get; set; }
			public string MailserverProxyPass { get; set; }
			public int MailserverProxyPort { get; set; }
			public string MailserverProxyProtocolType { get; set; }
			public string MailserverProxyUser { get; set; }
			public string WebserviceKennung { get; set; }
			public string WebservicePasswort { get; set; }
			public string WebserviceProfil { get; set; }
			public string WebserviceUrl { get; set; }
			public string SupportMailAddress { get; set; }
		}
	}
}
