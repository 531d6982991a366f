using System;
using System.IO;
using System.Text;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using FastForward.Tests.Outlook;

namespace FastForward.Tests.App
{
	/// <summary>
	/// The stand-in Outlook store of OutlookAdapterTests and an empty export folder, set for the program
	/// while a test runs; Dispose puts the settings back.
	/// </summary>
	internal sealed class StandInStore : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "ff-" + Guid.NewGuid().ToString("N"));
		private readonly ISettings _settings;
		private readonly string _folder, _from, _to, _server;
		private readonly int _port;

		public readonly string Export;

		public StandInStore()
		{
			AppTestHost.RegisterRootServices();
			Export = Directory.CreateDirectory(Path.Combine(_dir, "Export")).FullName;
			string store = Path.Combine(_dir, "OutlookStore.xml");
			File.WriteAllText(store, OutlookAdapterTests.Store, Encoding.UTF8);
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", store);
			_settings = DialogManager.Instanz.GetRootService<ISettings>();
			_folder = _settings.XmlExportVerzeichnis;
			_settings.XmlExportVerzeichnis = Export;
			_from = _settings.MailFromAddress;
			_to = _settings.MailReceipientAddress;
			_server = _settings.Mailserver;
			_port = _settings.MailserverPort;
		}

		/// <summary>Mail settings for the next main window: sender, recipient ("" for none), a server on this machine.</summary>
		public void Mail(string from, string to, int port)
		{
			_settings.MailFromAddress = from;
			_settings.MailReceipientAddress = to;
			_settings.Mailserver = "127.0.0.1";
			_settings.MailserverPort = port;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", null);
			_settings.XmlExportVerzeichnis = _folder;
			Mail(_from, _to, _port);
			_settings.Mailserver = _server;
			Directory.Delete(_dir, true);
		}
	}
}
