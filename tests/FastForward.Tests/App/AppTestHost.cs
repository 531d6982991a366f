using com.mivenia.FastForward;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.gui.service;
using FastForward.Tests.Framework;

namespace FastForward.Tests.App
{
	/// <summary>
	/// Registers the root services as Program.Main does, once per test process.
	/// </summary>
	internal static class AppTestHost
	{
		private static bool _registered;

		public static void RegisterRootServices()
		{
			lock (typeof(AppTestHost))
			{
				if (_registered)
				{
					return;
				}
				GuiTestHost.RegisterRootServices();
				DialogManagerBase.Instanz.RegisterRootService<ISettings>(new FastForwardSettings("test"));
				_registered = true;
			}
		}
	}
}
