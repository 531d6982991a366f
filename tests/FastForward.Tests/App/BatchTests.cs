/*
 * Drives the batch-export wizard on the main window's Stapelverarbeitung page and checks both the
 * Batch_Dto it fills and what its status step shows after Start. Each test opens a fresh main
 * window and calls Configure to tick four kinds and set the filters and sensitivity. It then picks
 * the storage on dlgAblage and moves on to dlgTaskStatus. The DTO is read back through the
 * wizard's IBatchDTOService, and a run is observed through the status labels and the export folder
 * of the StandInStore field. The "WinForms" collection keeps xUnit from running these tests in
 * parallel with the other window tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using com.mivenia.FastForward.Dialogs.Main;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.dialog;
using FastForward.Tests.Outlook;
using Xunit;
using Assert = Xunit.Assert;
using Wizard = FastForward.Tests.App.ExportWizardTests;

namespace FastForward.Tests.App
{
	/// <summary>
	/// The batch export (page "Stapelverarbeitung"): a wizard over Batch_Dto ending in the status page,
	/// on the stand-in Outlook store of OutlookAdapterTests.
	/// </summary>
	[Collection("WinForms")]
	public class BatchTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so each test gets its own store, and
		/// Dispose releases it; its Export folder is where a run is expected to write files.
		/// </summary>
		private readonly StandInStore _store = new StandInStore();

		public void Dispose()
		{
			_store.Dispose();
		}

		/// <summary>
		/// Throws unless exactly one control with that name exists anywhere below parent.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return DiagnoseTests.Find<T>(parent, name);
		}

		/// <summary>The batch page with the kinds ticked, future appointments only, the e-mail and task end date filters set and sensitivity "Normal".</summary>
		private static WizardDialog Configure(Hauptdialog main)
		{
			// Step returns the first visible step, which here is the page where the object kinds
			// are ticked.
			WizardDialog wizard = Find<WizardDialog>(main, "dlgExportBatch");
			Form objekte = Wizard.Step(wizard);
			// Serientermine and Kontakte are left unticked, and the first test expects both of
			// their flags to stay false.
			foreach (string kind in new[] { "Termine", "Notizen", "Emails", "Aufgaben" })
			{
				Find<CheckBox>(objekte, "_chkObject_" + kind).Checked = true;
			}
			// GoTo presses Next until dlgFilter shows, and Click validates the current step before
			// each press, so the kinds ticked above are taken over.
			Form filter = Wizard.GoTo(wizard, "dlgFilter");
			Find<CheckBox>(filter, "_chkTermineInDerZukunft").Checked = true;
			Find<CheckBox>(filter, "_chkEmpfangsZeitraum").Checked = true;
			Find<DateTimePicker>(filter, "_dtp_Empfang_von").Value = new DateTime(2024, 3, 1);
			Find<DateTimePicker>(filter, "_dtp_Empfang_Bis").Value = new DateTime(2024, 4, 1);
			Find<CheckBox>(filter, "_chkAufgaben_EndeZeitraum").Checked = true;
			// The task end period lies in the future, so it is a filter on open tasks and not on
			// the past.
			Find<DateTimePicker>(filter, "_dtp_AufgabenEnde_Von").Value = new DateTime(2030, 1, 1);
			Find<DateTimePicker>(filter, "_dtp_AufgabenEnde_Bis").Value = new DateTime(2031, 1, 1);
			// The sensitivity step is reached the same way, and Choose ticks the radio button
			// whose text is "Normal".
			Wizard.Choose(Wizard.GoTo(wizard, "dlgEinstufungVertraulichkeit"), "Normal");
			return wizard;
		}

		private static string Label(Form status, string name)
		{
			// Status values sit in labels named "_lbl" + name + "_Wert"; for example,
			// "AnzahlLaeufe" gives "_lblAnzahlLaeufe_Wert".
			return Find<Label>(status, "_lbl" + name + "_Wert").Text;
		}

		[Fact]
		public void ChosenKindsFiltersAndIntervalFillTheBatchDto()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Stapelverarbeitung))
			{
				WizardDialog wizard = Configure(main);
				Wizard.Choose(Wizard.GoTo(wizard, "dlgAblage"), "In Ordner ablegen");
				Wizard.Choose(Wizard.GoTo(wizard, "dlgEinstufungIntervall"), "Alle 15 Minuten");
				// Moving on to the status step validates every earlier step, so its input has
				// reached the DTO before the DTO is read.
				Wizard.GoTo(wizard, "dlgTaskStatus");

				Batch_Dto dto = wizard.GetService<IBatchDTOService>().Batch_Dto;
				ExportObjekte_Dto kinds = dto.ExportObjekte;
				// The expected flags follow the order Termine, Serientermine, Kontakte, Notizen,
				// Emails, Aufgaben; only the two unticked kinds are false.
				Assert.Equal(new[] { true, false, false, true, true, true },
					new[] { kinds.ExportTermine, kinds.ExportSerientermine, kinds.ExportKontakte, kinds.ExportNotizen, kinds.ExportEmails, kinds.ExportAufgaben });
				Assert.True(dto.Filter.EmailEmpfangsZeitraum);
				// Only the day part is compared, so the time the picker carries does not matter.
				Assert.Equal(new DateTime(2024, 4, 1), dto.Filter.EmailEmpfangsZeitraum_Ende.Date);
				Assert.Equal(VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Normal, dto.Vertraulichkeit.Vertraulichkeit.Value);
				Assert.Equal(DateiablageType.Dateiablage.Dateiablage_Ordner, dto.Ablage.Ablage.Value);
				// "Alle 15 Minuten" is expected as 15 × 60 × 1000 = 900000 milliseconds.
				Assert.Equal(15 * 60 * 1000, dto.Intervall.Intervall.AsMilliSeconds);
			}
		}

		[Fact]
		public void StartInTheDemoVersionShowsTheDemoMessageAndRunsNothing()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Stapelverarbeitung))
			{
				WizardDialog wizard = Configure(main);
				Wizard.Choose(Wizard.GoTo(wizard, "dlgAblage"), "In Ordner ablegen");
				Form status = Wizard.GoTo(wizard, "dlgTaskStatus");
				// Boxes closes each message box the click shows, and Single asserts that exactly
				// one was shown.
				string shown = DiagnoseTests.Boxes(() => Find<Button>(status, "_btnStartProcess").PerformClick()).Single();
				// Messages are pumped for one second, so anything the click started has time to
				// act before the counters and the folder are checked.
				for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; System.Threading.Thread.Sleep(10))
				{
					Application.DoEvents();
				}

				Assert.StartsWith("Demo-Version: ", shown);
				Assert.Equal("0", Label(status, "AnzahlLaeufe"));
				Assert.Equal("0", Label(status, "ExportierteTermine"));
				Assert.True(Find<Button>(status, "_btnStartProcess").Enabled);
				// The demo message ends the start: no file reaches the export folder and the run
				// counter stays at zero.
				Assert.Empty(Directory.GetFiles(_store.Export));
			}
		}

		[Fact]
		public void OneRunExportsEachChosenKindOnceAndCountsItsRows()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Stapelverarbeitung))
			{
				WizardDialog wizard = Configure(main);
				Wizard.Choose(Wizard.GoTo(wizard, "dlgAblage"), "In Ordner ablegen");
				Form status = Wizard.GoTo(wizard, "dlgTaskStatus");
				// the run Start makes after the licence check, as the status page starts it
				typeof(com.mivenia.FastForward.Dialogs.Batch.dlgTaskStatus).GetMethod("ExportBatch", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(status, null);
				// The run goes on in the background: right after the call the status already reads
				// active.
				Assert.Equal("Stapelverarbeitung aktiv", Label(status, "Status"));
				// The loop pumps messages until the status turns inactive, for at most 30 seconds;
				// a run that hangs fails the next assert instead of blocking the test.
				for (DateTime end = DateTime.Now.AddSeconds(30); Label(status, "Status") != "Stapelverarbeitung nicht aktiv" && DateTime.Now < end; System.Threading.Thread.Sleep(10))
				{
					Application.DoEvents();
				}

				Assert.Equal("Stapelverarbeitung nicht aktiv", Label(status, "Status"));
				Assert.Equal("1", Label(status, "AnzahlLaeufe"));
				// The counts are listed in the same kind order as the DTO flags; the two unticked
				// kinds count 0, and the others are the store's items that pass the filters.
				Assert.Equal(new[] { "2", "0", "0", "4", "2", "1" }, new[] { "Termine", "Serientermine", "Kontakte", "Notizen", "Emails", "Aufgaben" }
					.Select(kind => Label(status, "Exportierte" + kind)));
				// Start is enabled again once the run is over.
				Assert.True(Find<Button>(status, "_btnStartProcess").Enabled);
			}
		}
	}
}
