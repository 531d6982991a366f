using System.Windows.Forms;
using com.mivenia.FastForward;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Resource;
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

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
				if (DialogManagerBase.Instanz.GetService<IResourceManager>() == null)
				{
					DialogManagerBase.Instanz.RegisterRootService<IResourceManager>(new ResourceManager());
				}
				if (DialogManagerBase.Instanz.GetService<ICommandAdapterMapService>() == null)
				{
					ICommandAdapterMapService adapters = new CommandAdapterMapService();
					adapters.Register(typeof(ToolStripItem), typeof(ToolStripItemCommandAdapter));
					adapters.Register(typeof(Control), typeof(ControlCommandAdapter));
					DialogManagerBase.Instanz.RegisterRootService<ICommandAdapterMapService>(adapters);
				}
				DialogManagerBase.Instanz.RegisterRootService<ISettings>(new FastForwardSettings("test"));
				_registered = true;
			}
		}
	}
}
