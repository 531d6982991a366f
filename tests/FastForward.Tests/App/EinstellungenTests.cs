/*
 * Tests the settings page, a CheckDirtyDialog that lists the fields it rejects or warns about and
 * enables the toolbar's save button once something changes. Each test instance reads the
 * application's configuration file in its constructor and writes it back in Dispose, because
 * saving writes to that file. Type focuses a field before setting its text, so the field's
 * validation runs when the focus moves on. The restart test creates a second AppDomain with the
 * same setup and reads the saved values inside it through StartTests.RestartedProgram.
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
using com.mivenia.framework.gui.message;
using Xunit;
using static FastForward.Tests.App.DiagnoseTests;

namespace FastForward.Tests.App
{
	/// <summary>
	/// The page Einstellungen as the main window hosts it. Each test puts the settings file back.
	/// </summary>
	[Collection("WinForms")]
	public class EinstellungenTests : IDisposable
	{
		/// <summary>
		/// The configuration file of the running domain is the file that saving is expected to
		/// change, as the service test reads it back.
		/// </summary>
		private readonly string _configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
		private readonly string _config;

		public EinstellungenTests()
		{
			// Its text is kept here and restored in Dispose, which xUnit calls even when the test
			// fails.
			_config = File.ReadAllText(_configFile);
		}

		public void Dispose()
		{
			File.WriteAllText(_configFile, _config);
		}

		private static Hauptdialog MainWindow(out CheckDirtyDialog page)
		{
			Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Einstellungen);
			// The current dialog is cast, and its name is asserted so that a wrong page fails at
			// this point.
			page = (CheckDirtyDialog)DialogManager.Instanz.CurrentDialog;
			Assert.Equal("dlgEinstellungen", page.Name);
			return main;
		}

		private static ToolStripItem SaveButton(Hauptdialog main)
		{
			// The save button is a ToolStripItem and not a Control, so it is looked up in the
			// ToolStrip's Items by name and not with Find.
			return Find<ToolStrip>(main, "_toolStrip").Items["_btnSave"];
		}

		private static void Tab(Control page, string tab)
		{
			Find<TabControl>(page, "_tabSettings").SelectedTab = Find<TabPage>(page, tab);
		}

		/// <summary>Types into the field as the user does: the field written on validation gets the focus.</summary>
		private static TextBox Type(Control page, string field, string text)
		{
			TextBox box = Find<TextBox>(page, field);
			// Focus returns false when the box cannot take focus, for example while its tab is not
			// selected, which is why the tests select the tab first.
			Assert.True(box.Focus(), field);
			// Setting Text does not validate; validation happens only when the next Type or a
			// focus change leaves the box.
			box.Text = text;
			return box;
		}

		[Fact]
		public void SaveStaysOffWhileCleanAndWrongEntriesAreMarked()
		{
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				// A freshly loaded page is clean, so Save starts disabled.
				Assert.False(SaveButton(main).Enabled);

				// These two fields are set without focus, and they are validated once the field
				// that has focus is left.
				Find<TextBox>(page, "_txtXMLExportVerzeichnis").Text = "/gibt/es/nicht";
				Find<TextBox>(page, "_txtEmpfaengerAdresse").Text = "keine Adresse";
				Tab(page, "_tabMailserver");
				TextBox passwort = Type(page, "_txtMailserverUserPasswort", "geheim");
				// Focusing the repeat field validates the first password box; the mismatch is
				// reported on that first box, which the test holds as passwort.
				Type(page, "_txtMailserverUserPasswort_WDH", "anders");
				// Moving on to the user field validates the repeat field.
				Type(page, "_txtMailserverUser", "ff");

				Assert.True(SaveButton(main).Enabled);
				Assert.Contains(Find<TextBox>(page, "_txtXMLExportVerzeichnis"), page.ErrorControls);
				Assert.Contains(passwort, page.ErrorControls);
				// A folder that does not exist counts as an error, and a malformed recipient only
				// as a warning.
				Assert.Contains(Find<TextBox>(page, "_txtEmpfaengerAdresse"), page.WarningControls);
			}
		}

		[Fact]
		public void SavedSettingsAreCountedInTheStatusBarAndReadAfterARestart()
		{
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				Tab(page, "_tabMailserver");
				Type(page, "_txtMailserver", "mail.example.org");
				Tab(page, "_tabAblage");
				Type(page, "_txtEmpfaengerAdresse", "archiv@example.org");
				SaveButton(main).PerformClick();

				// The pattern requires a "3" and one further digit directly before "Einstellungen
				// gespeichert"; for example, "31Einstellungen gespeichert" matches.
				Assert.Matches(@"^3[0-9]Einstellungen gespeichert", Find<StatusStrip>(main, "_statusStrip").Items["_lblStatus"].Text);
			}
			// The new domain gets the same setup information, so it reads the same configuration
			// file, much like a program start.
			AppDomain restart = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				// CreateInstanceAndUnwrap returns a proxy, so each Read runs inside the restarted
				// domain.
				var program = (StartTests.RestartedProgram)restart.CreateInstanceAndUnwrap(typeof(StartTests.RestartedProgram).Assembly.FullName, typeof(StartTests.RestartedProgram).FullName);
				Assert.Equal("archiv@example.org", program.Read("MailReceipientAddress"));
				Assert.Equal("mail.example.org", program.Read("Mailserver"));
			}
			finally
			{
				// The domain is unloaded in finally, so it does not outlive a failing assert.
				AppDomain.Unload(restart);
			}
		}

		[Fact]
		public void TestMailReachesTheServerAndTheOutlookSenderIsShown()
		{
			CheckDirtyDialog page;
			using (SmtpListener server = new SmtpListener("ff", "geheim"))
			using (Hauptdialog main = MainWindow(out page))
			{
				// The recipient is set without focus; clicking the test-mail button saves the
				// page, as the comment below states.
				Find<TextBox>(page, "_txtEmpfaengerAdresse").Text = "team@example.org";
				Tab(page, "_tabMailserver");
				Type(page, "_txtEmailSender", "export@example.org");
				Type(page, "_txtMailserver", "127.0.0.1");
				Type(page, "_txtMailserverPort", server.Port.ToString());
				Type(page, "_txtMailserverUser", "ff");
				Type(page, "_txtMailserverUserPasswort", "geheim");
				Type(page, "_txtMailserverUserPasswort_WDH", "geheim");
				// the test mail saves the page itself: the recipient typed counts, not the one saved before
				DialogManager.Instanz.GetRootService<ISettings>().MailReceipientAddress = "";

				// A single box is expected, and its text names the recipient typed above.
				List<string> boxes = Boxes(() => Find<Button>(page, "_btnTestMailserverSettings").PerformClick());

				Assert.Contains("an: team@example.org", boxes.Single());
				SmtpListener.Message message = server.Messages.Single();
				// The envelope sender the listener received is the address typed into the sender
				// field.
				Assert.Equal("export@example.org", message.From);
				Assert.Equal(new[] { "team@example.org" }, message.Recipients);

				CheckBox outlook = Find<CheckBox>(page, "_chkUseOutlookAsMailserver");
				Button sender = Find<Button>(page, "_btnGetOutlookSender");
				// The sender button is disabled while the checkbox is clear, and ticking the box
				// enables it.
				Assert.False(sender.Enabled);
				outlook.Checked = true;
				try
				{
					Assert.True(sender.Enabled);
					boxes = Boxes(() => sender.PerformClick());
					// The box shows the name of the current user who sends through the mail
					// program.
					Assert.Contains("(Derzeitiger Outlook Nutzer: Erika Mustermann)", boxes.Single());
				}
				finally
				{
					// The box is unticked in finally, so the page leaves this test in the state it
					// started with.
					outlook.Checked = false;
				}
			}
		}

		[Fact]
		public void WebserviceTestShowsNothingFromTheRefusingServiceAndDefaultsAreSaved()
		{
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				Tab(page, "_tabServices");
				// The service field is given a local address that is expected to refuse the
				// connection.
				TextBox service = Type(page, "_txtUpdateService", "http://127.0.0.1:9/FileService.asmx");
				Type(page, "_txtTimeout", "2000");
				SaveButton(main).PerformClick();
				// Saving writes the service address into the configuration file.
				Assert.Contains("http://127.0.0.1:9/FileService.asmx", File.ReadAllText(_configFile));

				// A refused service shows no box; its failure is expected in the error log
				// instead.
				Assert.Empty(Boxes(() => Find<Button>(page, "_btnTestServiceSettings").PerformClick()));
				Assert.Contains("Webservice http://127.0.0.1:9/FileService.asmx", File.ReadAllText(LogManager.ErrorFile));

				Button defaults = Find<Button>(page, "_btnSetStandard");
				// Focusing the button first leaves the timeout box, so that box is validated
				// before the defaults overwrite it.
				defaults.Focus();
				defaults.PerformClick();
				Assert.Equal("http://localhost/FastForward/FileService.asmx", service.Text);
				Assert.Equal("10000", Find<TextBox>(page, "_txtTimeout").Text);
				Assert.False(Find<CheckBox>(page, "_chkUseProxy").Checked);

				// Restoring the defaults counts as a change, so Save is enabled again.
				Assert.True(SaveButton(main).Enabled);
				SaveButton(main).PerformClick();
				string config = File.ReadAllText(_configFile);
				Assert.Contains("\"http://localhost/FastForward/FileService.asmx\"", config);
				// The second save replaces the address saved earlier.
				Assert.DoesNotContain("127.0.0.1:9", config);
			}
		}

		[Fact]
		public void SuppressedMessageIsReactivated()
		{
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				// The message service is taken from DialogManager, the same one the page lists its
				// messages from.
				IMessageService messages = DialogManager.Instanz.GetService<IMessageService>();
				// as when the user ticks "don't show again" in the Outlook sender's box
				messages.SuppressMessage("Warnung", "(Derzeitiger Outlook Nutzer: Erika Mustermann)", MessageResult.OK);
				Tab(page, "_tabMessages");
				TreeView tree = Find<TreeView>(page, "_treeViewMessages");
				// The top nodes of the tree are captions, and the first child of the caption node
				// is the suppressed message.
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Warnung").Nodes[0];
				ComboBox answer = Find<ComboBox>(page, "_cbReturnValue");
				// Selecting the node shows the answer it was suppressed with.
				Assert.Equal("OK", answer.Text);
				// the answer chosen is stored
				answer.SelectedIndex = answer.FindStringExact("Ja");
				Assert.Equal("Ja", messages.ReturnValue("Warnung", "(Derzeitiger Outlook Nutzer: Erika Mustermann)"));

				// Reactivating removes the message from the service and from the tree.
				Find<Button>(page, "_btnActivateMessage").PerformClick();

				Assert.Empty(messages.SuppressedMessages);
				Assert.Empty(tree.Nodes);
			}
		}

		[Fact]
		public void TracingAndTheLevelOfAClassAreSwitched()
		{
			// The full class name doubles as the path through the class tree, one node for each
			// dotted part.
			const string cls = "com.mivenia.FastForward.Dialogs.Einstellungen.dlgEinstellungen";
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				Tab(page, "_tabDiagnose");
				try
				{
					Find<CheckBox>(page, "_chkTracing").Checked = false;
					// Unticking the checkbox turns tracing off for the whole LogManager, not only
					// for this page.
					Assert.False(LogManager.IsTraceEnabled);

					TreeView tree = Find<TreeView>(page, "_treeClasses");
					TreeNodeCollection nodes = tree.Nodes;
					TreeNode node = null;
					// Each part of the name selects one level of the tree, for example "com", then
					// "mivenia", down to "dlgEinstellungen"; Single fails when a level is missing
					// or named twice.
					foreach (string part in cls.Split('.'))
					{
						node = nodes.Cast<TreeNode>().Single(n => n.Text == part);
						nodes = node.Nodes;
					}
					tree.SelectedNode = node;
					// Choosing a level in the box sets it for the class selected in the tree.
					Find<ComboBox>(page, "_cbLevels").SelectedItem = "DEBUG";

					Assert.Equal("DEBUG", LogManager.GetLoggerLevel(cls));
					Assert.StartsWith("DEBUG:", Find<TextBox>(page, "_txtInfoText").Text);
					// The node's icon index follows the level chosen and changes again when the
					// level is switched to WARN.
					Assert.Equal(5, node.ImageIndex);
					Find<ComboBox>(page, "_cbLevels").SelectedItem = "WARN";
					Assert.Equal(2, node.ImageIndex);
				}
				finally
				{
					// Tracing and the class's level are put back in finally, because both are
					// LogManager settings shared by every test.
					LogManager.IsTraceEnabled = true;
					LogManager.ConfigureLogger(cls, "");
				}
			}
		}

		[Fact]
		public void DemoVersionResetsItemsPerMailToOne()
		{
			CheckDirtyDialog page;
			using (Hauptdialog main = MainWindow(out page))
			{
				// The items-per-mail setting starts at 1.
				AssertItemsPerMail(1);
				Find<TextBox>(page, "_txtEmpfaengerAdresse").Text = "team@example.org";
				ComboBox items = Find<ComboBox>(page, "_cbAnzahlElementeProMail");
				// The box takes the focus, so leaving it later runs its validation.
				items.Focus();

				// Choosing 25 is expected to show exactly one box, the demo notice.
				List<string> boxes = Boxes(() => items.SelectedItem = "25");
				// Moving the focus to the recipient field validates the box and keeps the setting
				// at 1.
				Find<TextBox>(page, "_txtEmpfaengerAdresse").Focus();

				Assert.StartsWith("Demo-Version", boxes.Single());
				AssertItemsPerMail(1);
				// The refused value marks no error, which would otherwise keep the user in the
				// box.
				Assert.Empty(page.ErrorControls);
				// the earlier change is still to be saved
				Assert.True(SaveButton(main).Enabled);

				// 1 is none of the items: the empty box is left without input
				Assert.True(items.Focus());
				// Switching tabs must succeed while the box is left empty, so the focus does not
				// stay trapped in it.
				Tab(page, "_tabMailserver");
				Assert.Same(Find<TabPage>(page, "_tabMailserver"), Find<TabControl>(page, "_tabSettings").SelectedTab);
				Assert.NotSame(items, main.ActiveControl);
				AssertItemsPerMail(1);
			}
		}

		private static void AssertItemsPerMail(int itemsPerMail)
		{
			// The value is read from the root settings DTO, which holds what the page has
			// validated.
			Assert.Equal(itemsPerMail, DialogManager.Instanz.GetRootService<IEinstellungenDTOService>().TO_Einstellungen.AnzahlElementeProEmail);
		}

		[Fact]
		public void AnotherPageSwitchesToAFieldOfTheSettings()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow(DialogManager.Dialoge.Diagnose))
			{
				DialogBase diagnose = DialogManager.Instanz.CurrentDialog;

				// Dialogwechsel with a field name is expected to switch to the settings page and
				// give that field the focus.
				Assert.True(diagnose.Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtMailserver"));

				Assert.Equal("dlgEinstellungen", DialogManager.Instanz.CurrentDialog.Name);
				Assert.True(Find<TextBox>(main, "_txtMailserver").Focused);
			}
		}
	}
}
