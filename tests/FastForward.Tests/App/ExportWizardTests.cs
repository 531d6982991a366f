/*
 * Drives each export wizard from the main window's start page over the data of a StandInStore, and
 * provides the step helpers that BatchTests reuses. Step finds the visible step form by searching
 * the wizard's controls. Click validates that step before pressing a button, GoTo presses Next
 * until a named step shows, and Choose ticks a radio button in the step's EnumRadioGroup. Finish
 * presses Finish and pumps messages until the result step dlgAusgabe shows. The test then checks
 * the grid, the count label, the status bar, the export folder and the timestamp file. Each
 * instance deletes the timestamp file before and after its test, so no test sees an earlier export
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using com.mivenia.FastForward.Dialogs.Main;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Services;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using EASendMail;
using FastForward.Tests.Outlook;
using Xunit;
using Assert = Xunit.Assert;
using Kind = com.mivenia.FastForward.Dialogs.Constants.FastForwardDialogNames.FastForwardDialog;

namespace FastForward.Tests.App
{
	/// <summary>
	/// The export wizards as the user drives them from the start page, on a stand-in Outlook store
	/// (OutlookAdapterTests.Store: the items marked "raus" are those the filters exclude).
	/// </summary>
	[Collection("WinForms")]
	public class ExportWizardTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own store, released in Dispose; its Export folder is where the
		/// wizards are expected to write their files.
		/// </summary>
		private readonly StandInStore _store = new StandInStore();
		/// <summary>
		/// The file lies in the application folder, and its existence after a run shows that an
		/// export time was written.
		/// </summary>
		private readonly string _timestamp = Path.Combine(Io.ApplicationPath, "ff-timestamp.txt");

		public ExportWizardTests()
		{
			// Deleting a file that does not exist raises no error, so the first test starts
			// cleanly as well.
			File.Delete(_timestamp);
		}

		public void Dispose()
		{
			File.Delete(_timestamp);
			_store.Dispose();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return DiagnoseTests.Find<T>(parent, name);
		}

		/// <summary>The kind's wizard, opened from the start page.</summary>
		private static WizardDialog Open(Hauptdialog main, Kind kind)
		{
			// The button and wizard names are built from the kind; for example, Kind.Notiz gives
			// "_btnNotiz" and "dlgExportNotiz".
			Find<Button>(main, "_btn" + kind).PerformClick();
			return Find<WizardDialog>(main, "dlgExport" + kind);
		}

		/// <summary>The step shown.</summary>
		internal static Form Step(Control wizard)
		{
			// The search is depth-first: a visible Form is the step, and any other control,
			// including a hidden form, is searched inside; the first hit is returned, and null if
			// nothing is visible.
			foreach (Control c in wizard.Controls)
			{
				Form step = c is Form && c.Visible ? (Form)c : Step(c);
				if (step != null)
					return step;
			}
			return null;
		}

		/// <summary>Presses a wizard button; the user's input in the step is taken as he leaves its fields.</summary>
		internal static void Click(WizardDialog wizard, string button)
		{
			((ContainerControl)Step(wizard)).ValidateChildren();
			// PerformClick does nothing on a disabled button, so a blocked step simply stays
			// shown.
			Find<Button>(wizard, button).PerformClick();
		}

		/// <summary>Next until the named step shows.</summary>
		internal static Form GoTo(WizardDialog wizard, string step)
		{
			// At most eight presses are made, so a step that cannot be reached fails the assert
			// instead of looping for ever.
			for (int i = 0; i < 8 && Step(wizard).Name != step; i++)
			{
				Click(wizard, "_btnNext");
			}
			Assert.Equal(step, Step(wizard).Name);
			return Step(wizard);
		}

		internal static void Choose(Form step, string label)
		{
			// The step must hold exactly one EnumRadioGroup as a direct child, with exactly one
			// button of that text.
			step.Controls.OfType<EnumRadioGroup>().Single().RadioButtons.Single(rb => rb.Text == label).Checked = true;
		}

		/// <summary>Finish on the storage step; waits for the result step.</summary>
		private static DataGridView Finish(WizardDialog wizard)
		{
			Click(wizard, "_btnFinish");
			// The export runs in the background, so messages are pumped until the result step
			// shows or 30 seconds have passed.
			for (DateTime end = DateTime.Now.AddSeconds(30); Step(wizard).Name != "dlgAusgabe" && DateTime.Now < end; System.Threading.Thread.Sleep(10))
			{
				Application.DoEvents();
			}
			Assert.Equal("dlgAusgabe", Step(wizard).Name);
			return Find<DataGridView>(wizard, "_dataGridView");
		}

		/// <summary>Checks the grid shows one row per expected item (in order, found in any column) and their count.</summary>
		private static void AssertRows(DataGridView grid, params string[] items)
		{
			// The count label sits beside the grid, under the same parent.
			Assert.Equal(items.Length.ToString(), Find<Label>(grid.Parent, "_lblCount").Text);
			Assert.Equal(items.Length, grid.Rows.Count);
			for (int i = 0; i < items.Length; i++)
			{
				// Row i must contain items[i] in any of its cells, so the order of the expected
				// items matters.
				Assert.Contains(items[i], grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
			}
		}

		private string[] Files()
		{
			// An ordinal sort compares character codes, which matches the order of the expected
			// names; for example, "Messe.ics" comes before "Projektbesprechung.ics", which comes
			// before "Termine.xml".
			return Directory.GetFiles(_store.Export).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
		}

		/// <summary>
		/// Each case gives the kind, the filter checkbox, optional from and until pickers written
		/// as "name=date", an optional extra step with its choice, and the expected rows and files,
		/// each list joined by '|'.
		/// </summary>
		[Theory]
		[InlineData(Kind.Termin, "_chkTermineInDerZukunft", null, null, "dlgEinstufungVertraulichkeit", "Normal", "Projektbesprechung|Messe", "Messe.ics|Projektbesprechung.ics|Termine.xml")]
		[InlineData(Kind.Serientermin, "_chkTerminZeitraum", "_dtp_Termine_Von=2024-01-01", "_dtp_Termine_Bis=2025-01-01", "dlgEinstufungVertraulichkeit", "Normal", "Jour fixe|Jahresgespräch", "Jahresgespräch.ics|Jour fixe.ics|Serientermine.xml")]
		[InlineData(Kind.Kontakt, "_chkAenderungsZeitraum", "_dtp_Aenderung_Von=2024-01-01", "_dtp_Aenderung_bis=2031-01-01", "dlgEinstufungVertraulichkeit", "Normal", "Beispiel|Übel", "Jörg_Übel.vcf|Kontakte.xml|Max_Beispiel.vcf")]
		[InlineData(Kind.Notiz, "_chkAenderungsZeitraum", "_dtp_Aenderung_Von=2024-03-01", "_dtp_Aenderung_bis=2024-04-01", null, null, "Einkaufsliste|Ideen", "Einkaufsliste.txt|Ideen.txt|Notizen.xml")]
		[InlineData(Kind.Email, "_chkEmpfangsZeitraum", "_dtp_Empfang_von=2024-03-01", "_dtp_Empfang_Bis=2024-04-01", "dlgEinstufungVertraulichkeit", "Normal", "Angebot|Protokoll", "Angebot.txt|Emails.xml|Protokoll.txt")]
		[InlineData(Kind.Aufgabe, "_chkAufgabenInDerZukunft", null, null, "dlgAufgabenstatus", "In Bearbeitung", "Angebot schreiben|Ablage sortieren", "Ablage sortieren.txt|Angebot schreiben.txt|Aufgaben.xml")]
		public void WizardExportsTheFilteredItemsToGridAndFolder(Kind kind, string filter, string von, string bis, string step, string choice, string rows, string files)
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, kind);
				Form dlgFilter = GoTo(wizard, "dlgFilter");
				Find<CheckBox>(dlgFilter, filter).Checked = true;
				// Pickers given as null are skipped, and each one left is split at '=' into picker
				// name and date.
				foreach (string date in new[] { von, bis }.Where(d => d != null))
				{
					Find<DateTimePicker>(dlgFilter, date.Split('=')[0]).Value = DateTime.Parse(date.Split('=')[1]);
				}
				// The notes case has no extra step, so it goes straight on to storage.
				if (step != null)
				{
					Choose(GoTo(wizard, step), choice);
				}
				Form ablage = GoTo(wizard, "dlgAblage");
				Choose(ablage, "In Ordner ablegen");
				// The XML box adds the collection file, such as Termine.xml, next to the
				// single-item files.
				Find<CheckBox>(ablage, "_chkBoxXML").Checked = true;

				AssertRows(Finish(wizard), rows.Split('|'));
				Application.DoEvents();
				// The status text has two spaces before the row count, for example
				// "Synchronisiert:  2".
				Assert.Equal("Synchronisiert:  " + rows.Split('|').Length, Find<StatusStrip>(main, "_statusStrip").Items["_lblStatus"].Text);
				Assert.Equal(files.Split('|'), Files());
				Assert.True(File.Exists(_timestamp));

				// Finish on the result step closes the wizard and returns to the start page.
				Find<Button>(wizard, "_btnFinish").PerformClick();
				Assert.Equal("dlgOutlook", DialogManager.Instanz.CurrentDialog.Name);
			}
		}

		[Fact]
		public void DiscardingOrChangingAStepDropsTheResult()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, Kind.Notiz);
				GoTo(wizard, "dlgAblage");
				// With no filter set, all four notes in the store are exported.
				Assert.Equal(4, Finish(wizard).Rows.Count);

				// back and on again without a change keeps the result
				for (int i = 0; i < 3; i++)
				{
					// Three presses of Back from the result step reach the period step.
					Click(wizard, "_btnBack");
				}
				GoTo(wizard, "dlgAusgabe");
				// Moving on again without a change keeps the service's DataSource.
				Assert.NotNull(wizard.GetService<INotizDTOService>().DataSource);

				Find<Button>(wizard, "_btnRemoveResults").PerformClick();
				// Discarding the result returns the wizard to its first step and clears
				// DataSource.
				Assert.Equal("dlgAenderungszeitraum", Step(wizard).Name);
				Assert.Null(wizard.GetService<INotizDTOService>().DataSource);
				GoTo(wizard, "dlgAblage");
				// With no result, Next stays disabled on the storage step, and only Finish leads
				// on.
				Assert.False(Find<Button>(wizard, "_btnNext").Enabled);

				// each change after an export drops that export's result, also the second change of a step
				foreach (string period in new[] { "Objekte von heute", "Alle Objekte" })
				{
					Finish(wizard);
					Assert.NotNull(wizard.GetService<INotizDTOService>().DataSource);
					for (int i = 0; i < 3; i++)
					{
						Click(wizard, "_btnBack");
					}
					// Three Backs from the result step reach the period step, where a new choice
					// clears DataSource straight away.
					Choose(Step(wizard), period);
					Assert.Null(wizard.GetService<INotizDTOService>().DataSource);
					GoTo(wizard, "dlgAblage");
					Assert.False(Find<Button>(wizard, "_btnNext").Enabled);
				}
			}
		}

		[Fact]
		public void SinceTheLastExportTakesTheStoredTimestamp()
		{
			DateTime last = new DateTime(2024, 3, 11, 8, 30, 0);
			// The time is written through the service before the window opens, so the wizard reads
			// it when it starts.
			new FastForwardCommonFunctionsService().WriteExportTimeStamp(last);
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, Kind.Notiz);
				Form zeitraum = Step(wizard);
				// The label shows the stored time in the current culture's format.
				Assert.Equal(last.ToString(), Find<Label>(zeitraum, "_lblLastExport").Text);
				Choose(zeitraum, "Objekte seit dem letzten Export");
				GoTo(wizard, "dlgAblage");

				// Only the items changed after the stored time are exported, and one of them is a
				// filtered item because this period ignores the other filters.
				AssertRows(Finish(wizard), "Ideen", "Zu neu (raus)");
				DateTime written;
				Assert.True(new FastForwardCommonFunctionsService().ReadExportTimeStamp(out written));
				// The export writes a new timestamp that is later than the one it started from.
				Assert.True(written > last);
			}
		}

		[Fact]
		public void TheShownDefaultPeriodIsYesterdayToToday()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, Kind.Termin);
				// The period box is ticked but no picker is set, so the wizard's default period
				// applies.
				Find<CheckBox>(GoTo(wizard, "dlgFilter"), "_chkTerminZeitraum").Checked = true;
				GoTo(wizard, "dlgAblage");
				Finish(wizard);
				IOutlookAdapter adapter = wizard.GetService<IOutlookAdapter>();
				Assert.Equal(DateTime.Today.AddDays(-1), adapter.Termindatum_Von);
				Assert.Equal(DateTime.Today, adapter.Termindatum_Bis);
			}
		}

		[Fact]
		public void ZipStaysBlockedInTheDemoVersion()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, Kind.Kontakt);
				Form ablage = GoTo(wizard, "dlgAblage");
				Choose(ablage, "In Ordner ablegen");
				CheckBox zip = Find<CheckBox>(ablage, "_chkBoxZipAttachment");
				// Ticking zip shows the demo box, and the checkbox is set back to clear.
				Assert.StartsWith("Demo-Version: ", DiagnoseTests.Boxes(() => zip.Checked = true).Single());
				Assert.False(zip.Checked);

				Assert.Equal(4, Finish(wizard).Rows.Count);
				Assert.Empty(Directory.GetFiles(_store.Export, "*.zip"));
				// Each of the four contacts is still written as its own file, and none of them is
				// zipped.
				Assert.Equal(4, Directory.GetFiles(_store.Export, "*.vcf").Length);
			}
		}

		[Fact]
		public void DisplayOnlyExportMailsTheItemsWithoutFilingThem()
		{
			using (SmtpListener server = new SmtpListener())
			{
				// Sender, recipient and the listener's port are passed to the store before the
				// window opens.
				_store.Mail("export@example.org", "archiv@example.org", server.Port);
				using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
				{
					WizardDialog wizard = Open(main, Kind.Kontakt);
					Form ablage = GoTo(wizard, "dlgAblage");
					ablage.Refresh(); // the step takes sender and recipient from the settings as it paints
					Choose(ablage, "Nur anzeigen");
					Find<CheckBox>(ablage, "_chkBoxEmail").Checked = true;

					Assert.Equal(4, Finish(wizard).Rows.Count);
				}
				// The folder is checked after the window is disposed, so nothing the export did
				// later is missed.
				Assert.Empty(Directory.GetFileSystemEntries(_store.Export));
				// the demo version mails one item a mail
				Assert.Equal(4, server.Messages.Count);
				Assert.All(server.Messages, m => Assert.Equal(new[] { "archiv@example.org" }, m.Recipients));
				SmtpMail mail = new SmtpMail("TryIt");
				mail.LoadMessage(server.Messages[0].Data);
				// The last MIME part of each mail is the contact's file.
				Assert.EndsWith(".vcf", mail.MimeParts.Cast<MimePart>().Last().Name);
			}
		}

		[Fact]
		public void AStepWithErrorsNeitherMovesOnNorFinishes()
		{
			// The store is given empty sender and recipient addresses, so the mail option cannot
			// be valid.
			_store.Mail("", "", 25);
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Outlook))
			{
				WizardDialog wizard = Open(main, Kind.Kontakt);
				Form ablage = GoTo(wizard, "dlgAblage");
				Choose(ablage, "In Ordner ablegen");
				CheckBox mail = Find<CheckBox>(ablage, "_chkBoxEmail");
				mail.Checked = true;

				// Finish validates the step first, and the mail checkbox fails without addresses.
				Click(wizard, "_btnFinish");
				Application.DoEvents();

				// The wizard stays on the storage step, marks the mail box as an error, and writes
				// nothing.
				Assert.Equal("dlgAblage", Step(wizard).Name);
				Assert.Contains(mail, ((CheckDirtyDialog)ablage).ErrorControls);
				Assert.Empty(Directory.GetFileSystemEntries(_store.Export));
			}
		}
	}
}
