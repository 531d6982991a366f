/*
 * Provides the helpers the other window tests share, and uses them to test the Diagnose and
 * SendLog pages. The helpers open the main window the way the program starts it, find a control by
 * name, and catch message boxes. MainWindow keeps a fixed order: it registers the root services,
 * clears the four logs, adds a new root node to DialogManager, creates Hauptdialog on it, and
 * clears DialogBase's static dialog switch before the window is shown. Boxes runs an action while
 * a WinForms timer reads and closes every message box the action shows. The mail test sends to an
 * SmtpListener on a local port and parses the captured data with EASendMail's SmtpMail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.mivenia.FastForward.Dialogs.Main;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using EASendMail;
using Xunit;

namespace FastForward.Tests.App
{
	/// <summary>
	/// The pages Diagnose and SendLog as the main window hosts them.
	/// </summary>
	[Collection("WinForms")]
	public class DiagnoseTests
	{
		/// <summary>
		/// Entries logged through this logger end up in the log files that the Diagnose and SendLog
		/// pages display.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger(typeof(DiagnoseTests));

		/// <summary>
		/// DialogBase keeps the dialog switch of the first window it loads in a static field:
		/// a test's new main window is to be the one its pages switch in.
		/// </summary>
		private class ForgetDialogSwitch : DialogBase
		{
			/// <summary>
			/// The subclass exists only to reach the protected static field; setting it to null
			/// lets the window loaded next install its own switch, instead of keeping one from an
			/// earlier test's disposed window.
			/// </summary>
			public static void Now()
			{
				_dlgWechselService = null;
			}
		}

		/// <summary>The main window as Program.Main creates it, shown on the page.</summary>
		internal static Hauptdialog MainWindow(DialogManager.Dialoge page)
		{
			// Dialogwechsel takes the enum member's name, for example "Diagnose", and is asserted
			// true, so a test always starts on the page it asked for.
			Hauptdialog main = MainWindow();
			Assert.True(((IDialogWechselService)main).Dialogwechsel(page.ToString()));
			return main;
		}

		/// <summary>The main window as Program.Main creates it.</summary>
		internal static Hauptdialog MainWindow()
		{
			// Registration happens only once per process, however many windows the tests open.
			AppTestHost.RegisterRootServices();
			// fresh logs, as at each program start (another test's application domain truncates them under this one)
			LogManager.ClearDebug();
			LogManager.ClearInfo();
			LogManager.ClearWarning();
			LogManager.ClearError();
			// Each window gets a new root node, registered with DialogManager before Hauptdialog
			// is built on it.
			NodeId root = new NodeId();
			DialogManager.Instanz.AddRoot(root);
			Hauptdialog main = new Hauptdialog(root);
			// The switch is cleared before Show, because a form's Load runs when it is first
			// shown.
			ForgetDialogSwitch.Now();
			main.Show();
			return main;
		}

		internal static T Find<T>(Control page, string name) where T : Control
		{
			// The search covers all descendants, and Single throws when the name matches no
			// control or more than one.
			return (T)page.Controls.Find(name, true).Single();
		}

		/// <summary>Runs the action, closing each message box it shows; returns the boxes' texts.</summary>
		internal static List<string> Boxes(Action action)
		{
			List<string> texts = new List<string>();
			// A WinForms timer ticks on the UI thread whenever messages are pumped, and that
			// includes the loop a modal box runs, so it reaches the boxes the action shows.
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					// Only a visible box is taken, so a box that has been closed but not yet
					// removed from OpenForms is skipped.
					Form box = Application.OpenForms.OfType<dlgUserMessage>().FirstOrDefault(f => f.Visible);
					if (box != null)
					{
						// The text recorded is the caption, then ": ", then the texts of the box's
						// direct child controls joined by spaces; a box captioned "Demo-Version"
						// therefore starts with "Demo-Version: ".
						texts.Add(box.Text + ": " + string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
						// Closing the box ends its modal loop, so the action can carry on.
						box.Close();
					}
				};
				timer.Start();
				// The action runs synchronously, and the timer is disposed right after it, so a
				// box shown later is not caught.
				action();
			}
			return texts;
		}

		private static DialogBase SendLogPage(Hauptdialog main)
		{
			// Pressing the support button on the current page is expected to switch to dlgSendlog.
			Find<Button>(DialogManager.Instanz.CurrentDialog, "_btnSendToSupport").PerformClick();
			Assert.Equal("dlgSendlog", DialogManager.Instanz.CurrentDialog.Name);
			return DialogManager.Instanz.CurrentDialog;
		}

		[Fact]
		public void LoggedWarningShowsInTheWarningsTabAndClearingEmptiesIt()
		{
			using (Hauptdialog main = MainWindow(DialogManager.Dialoge.Diagnose))
			{
				_log.Warn("Ablage nicht erreichbar");
				// The warnings box is read only after its tab has been selected.
				Find<TabControl>(main, "_tabDiagnose").SelectedTab = Find<TabPage>(main, "_tabWarnings");
				TextBox warnings = Find<TextBox>(main, "_txtBoxWarnLogFile");
				Assert.Contains("Ablage nicht erreichbar", warnings.Text);

				Find<Button>(main, "_btnClearWarningLogfile").PerformClick();
				Assert.Equal("", warnings.Text);
			}
		}

		[Fact]
		public void PreviewListsTheMessageAndTheFourLogs()
		{
			using (Hauptdialog main = MainWindow(DialogManager.Dialoge.Diagnose))
			{
				_log.Warn("Export abgebrochen");
				DialogBase sendLog = SendLogPage(main);
				Find<TextBox>(sendLog, "_txtNachricht").Text = "Der Export bricht ab.";
				// The preview checkbox is left as it is, so this press shows the preview instead
				// of sending.
				Find<Button>(sendLog, "_btnSendToSupport").PerformClick();

				TextBox preview = Find<TextBox>(sendLog, "_txtPreview");
				Assert.True(preview.Visible);
				string text = preview.Text;
				string nl = Environment.NewLine;
				// Each header is a level name with a colon, a line break, and a rule of '=' as
				// long as the name plus colon; "INFO:" has 5 characters and gets "=====",
				// "WARNUNG:" has 8 and gets eight.
				int[] headers = new[] { "INFO:" + nl + "=====", "WARNUNG:" + nl + "========", "ERROR:" + nl + "======", "DEBUG:" + nl + "======" }
					.Select(header => text.IndexOf(header, StringComparison.Ordinal)).ToArray();
				Assert.StartsWith("Der Export bricht ab.", text);
				// headers[0] > 0 puts the INFO section after the message, and comparing the
				// positions with their sorted order requires INFO, WARNUNG, ERROR, DEBUG in that
				// order; a missing header gives -1 and breaks one of the two checks.
				Assert.True(headers[0] > 0 && headers.SequenceEqual(headers.OrderBy(i => i)), text);
				// The warning logged above must appear between the WARNUNG and ERROR headers.
				Assert.InRange(text.IndexOf("Export abgebrochen", StringComparison.Ordinal), headers[1], headers[2]);
			}
		}

		[Fact]
		public void SendingMailsTheFourLogsToSupportAndReturnsToDiagnose()
		{
			// The listener is created with a user name and password, and the settings below give
			// the same two values.
			using (SmtpListener server = new SmtpListener("ff", "geheim"))
			using (Hauptdialog main = MainWindow(DialogManager.Dialoge.Diagnose))
			{
				IEinstellungenDTOService einstellungen = DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
				einstellungen.TO_Einstellungen.Mailserver = "127.0.0.1";
				einstellungen.TO_Einstellungen.MailserverPort = server.Port;
				einstellungen.TO_Einstellungen.MailserverUser = "ff";
				einstellungen.TO_Einstellungen.MailserverPass = "geheim";
				einstellungen.TO_Einstellungen.MailFromAddress = "export@example.org";
				// The values are written straight into the root settings DTO, and ConfigureMailer
				// is called before the send so the mailer uses them.
				einstellungen.ConfigureMailer();
				_log.Error("Ablage voll");

				DialogBase sendLog = SendLogPage(main);
				Find<TextBox>(sendLog, "_txtNachricht").Text = "Die Ablage ist voll.";
				// With the preview unticked, the press sends directly.
				Find<CheckBox>(sendLog, "_chkVorschau").Checked = false;
				Find<Button>(sendLog, "_btnSendToSupport").PerformClick();

				// Single asserts that exactly one message reached the listener.
				SmtpListener.Message message = server.Messages.Single();
				Assert.Equal(new[] { "support@localhost" }, message.Recipients);
				SmtpMail mail = new SmtpMail("x");
				// The raw data the listener captured is parsed back into a mail, so sender, body
				// and parts can be checked.
				mail.LoadMessage(message.Data);
				Assert.Equal("export@example.org", mail.From.Address);
				Assert.Contains("Die Ablage ist voll.", mail.TextBody);
				Assert.Equal(4, mail.MimeParts.Count);
				// At least one MIME part, decoded as UTF-8, must contain the error logged above.
				Assert.Contains(mail.MimeParts.Cast<MimePart>(), part => System.Text.Encoding.UTF8.GetString(part.UnencodeContent).Contains("Ablage voll"));
				// After sending, the page switches back to Diagnose.
				Assert.Equal("dlgDiagnose", DialogManager.Instanz.CurrentDialog.Name);
			}
		}
	}
}
