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
		private readonly string _folder;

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
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("FASTFORWARD_OUTLOOK_STORE", null);
			_settings.XmlExportVerzeichnis = _folder;
			Directory.Delete(_dir, true);
		}
	}
}
