/*
 * Checks the program as a whole in four tests. The built executable must start under mono, stay up
 * and log no errors. Saved settings must be read back by a fresh application domain. Filled-in
 * licence fields must still leave the settings service in demo mode. The mailer, configured from
 * settings, must send through a local SMTP listener with the login and attachment intact.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using com.mivenia.FastForward;
using com.mivenia.FastForward.Dialogs.Service;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.service;
using EASendMail;
using Xunit;
using Assert = Xunit.Assert;

namespace FastForward.Tests.App
{
	[Collection("WinForms")]
	public class StartTests
	{
		[Fact]
		public void ProgramComesUpAndStaysUp()
		{
			// Climbs five directory levels from the test output folder and goes into the program's
			// Debug net48 build, whose log folder is read afterwards.
			string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "src", "bin", "Debug", "net48"));
			string errorLog = Path.Combine(dir, "log", "error.log");
			var start = new ProcessStartInfo("mono", "FastForward.exe") { WorkingDirectory = dir, UseShellExecute = false };
			using (Process program = Process.Start(start))
			{
				// The test succeeds only if the program is still running after ten seconds, at
				// which point it is killed; an exit within that time fails the test.
				bool ended = program.WaitForExit(10000);
				if (!ended)
				{
					program.Kill();
				}
				Assert.False(ended, "FastForward ended by itself");
			}
			Assert.Contains("Started", File.ReadAllText(Path.Combine(dir, "log", "info.log")));
			// A missing error log and an empty one both count as no errors.
			Assert.True(!File.Exists(errorLog) || File.ReadAllText(errorLog).Length == 0, "errors logged");
		}

		/// <summary>The program started anew, in its own application domain, reading its settings.</summary>
		public class RestartedProgram : MarshalByRefObject
		{
			/// <summary>
			/// Runs inside the second domain, whose static state starts empty, so the value comes
			/// from what was saved rather than from the first domain's memory. The property is
			/// looked up by name and returned as a string, so only a string crosses the domain
			/// boundary.
			/// </summary>
			public string Read(string setting)
			{
				AppTestHost.RegisterRootServices();
				ISettings settings = DialogManagerBase.Instanz.GetRootService<ISettings>();
				return Convert.ToString(typeof(ISettings).GetProperty(setting).GetValue(settings, null));
			}
		}

		[Fact]
		public void SavedSettingsAreReadAfterRestart()
		{
			AppTestHost.RegisterRootServices();
			var settings = new FastForwardSettings("test");
			int items = settings.AnzahlElementeProMail;
			settings.AnzahlElementeProMail = items + 4;
			settings.MailFromAddress = "export@example.org";
			int written;
			settings.SaveToDisk(out written);
			Assert.True(written >= 34);

			// The new domain reuses this domain's setup, so it loads the same test assemblies.
			AppDomain restart = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				var program = (RestartedProgram)restart.CreateInstanceAndUnwrap(typeof(RestartedProgram).Assembly.FullName, typeof(RestartedProgram).FullName);
				Assert.Equal((items + 4).ToString(), program.Read("AnzahlElementeProMail"));
				Assert.Equal("export@example.org", program.Read("MailFromAddress"));
			}
			finally
			{
				// Unloads the domain first, then writes the old item count and an empty sender
				// address back to disk so later tests see the same settings.
				AppDomain.Unload(restart);
				settings.AnzahlElementeProMail = items;
				settings.MailFromAddress = "";
				settings.SaveToDisk(out written);
			}
		}

		[Fact]
		public void AnyLicenceKeyLeavesTheDemoVersion()
		{
			AppTestHost.RegisterRootServices();
			var settings = new FastForwardSettings("test");
			settings.Lizenznehmer_Vorname = "Erika";
			settings.Lizenznehmer_Name = "Mustermann";
			settings.MailFromAddress = "erika@example.org";
			settings.Lizenznehmer_Key = "FF05-3A7C-91D2-44E0";

			// Even with a licensee and a key filled in, the service built from these settings
			// reports demo mode and no temporary licence.
			var service = new EinstellungenDtoService(settings);
			Assert.True(service.IsLoaded);
			Assert.True(service.IsDemo);
			Assert.False(service.IsTemporaryLicense);
		}

		[Fact]
		public void MailerSendsThroughTheConfiguredServer()
		{
			AppTestHost.RegisterRootServices();
			string attachment = Path.Combine(Path.GetTempPath(), "Termine.xml");
			File.WriteAllText(attachment, "<Termine />");
			// The listener accepts only this user and password, and Auth on the received message
			// shows that a login took place.
			using (var server = new SmtpListener("ff", "geheim"))
			{
				var service = new EinstellungenDtoService(DialogManagerBase.Instanz.GetRootService<ISettings>());
				service.TO_Einstellungen.Mailserver = "127.0.0.1";
				service.TO_Einstellungen.MailserverPort = server.Port;
				service.TO_Einstellungen.MailserverUser = "ff";
				service.TO_Einstellungen.MailserverPass = "geheim";
				service.TO_Einstellungen.MailFromAddress = "export@example.org";
				Assert.True(service.isMailServerConfigured);
				// Carries the service's server settings over to the static Mailer that the next
				// call uses.
				service.ConfigureMailer();

				Mailer.SendEmail("export@example.org", "team@example.org", "Export", "Anbei der Export.", attachment);

				SmtpListener.Message message = server.Messages.Single();
				Assert.NotNull(message.Auth);
				Assert.Equal(new[] { "team@example.org" }, message.Recipients);
				var mail = new SmtpMail("x");
				mail.LoadMessage(message.Data);
				// The raw message is parsed back with the mail library, and its first MIME part
				// must decode to the text written to the attachment file.
				Assert.Equal("<Termine />", System.Text.Encoding.UTF8.GetString((mail.MimeParts[0] as MimePart).UnencodeContent));
			}
		}
	}
}
