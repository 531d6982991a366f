using System.Windows.Forms;
using com.mivenia.FastForward.Resource;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

namespace FastForward.Tests.Framework
{
	/// <summary>
	/// Test main window, joined as the program joins its main window: the root services are
	/// registered once, the window sits below its own root node, hosts pages in a panel and
	/// offers the message service and the dialog switch to them.
	/// </summary>
	internal class GuiTestHost : DialogBase, IDialogWechselService
	{
		public readonly Panel Pages = new Panel();
		public readonly ToolStripStatusLabel Status = new ToolStripStatusLabel();

		private static bool _rootServicesRegistered;

		static GuiTestHost()
		{
			RegisterRootServices();
		}

		/// <summary>
		/// Registers the root services as Program.Main does, once per process.
		/// </summary>
		public static void RegisterRootServices()
		{
			lock (typeof(GuiTestHost))
			{
				if (!_rootServicesRegistered)
				{
					DialogManagerBase.Instanz.RegisterRootService<IResourceManager>(new ResourceManager());
					ICommandAdapterMapService adapters = new CommandAdapterMapService();
					adapters.Register(typeof(ToolStripItem), typeof(ToolStripItemCommandAdapter));
					adapters.Register(typeof(Control), typeof(ControlCommandAdapter));
					DialogManagerBase.Instanz.RegisterRootService<ICommandAdapterMapService>(adapters);
					_rootServicesRegistered = true;
				}
			}
		}

		public GuiTestHost()
		{
			NodeId root = new NodeId();
			DialogManagerBase.Instanz.AddRoot(root);
			DialogManagerBase.Instanz.AddChild(root, Id);
			StatusStrip strip = new StatusStrip();
			strip.Items.Add(Status);
			Pages.Dock = DockStyle.Fill;
			Controls.Add(Pages);
			Controls.Add(strip);
			RegisterService<IMessageService>(new MessageService(Status, this));
			RegisterService<IDialogWechselService>(this);
			DialogManagerBase.Instanz.MainDialog = this;
		}

		public IMessageService MessageService
		{
			get { return GetService<IMessageService>(); }
		}

		/// <summary>
		/// Hosts the page in the panel, where it joins the dialog hierarchy below this window.
		/// </summary>
		public T Host<T>(T page) where T : DialogBase
		{
			page.TopLevel = false;
			page.FormBorderStyle = FormBorderStyle.None;
			page.Dock = DockStyle.Fill;
			Pages.Controls.Add(page);
			page.Visible = true;
			return page;
		}

		bool IDialogWechselService.Dialogwechsel(string dialogName)
		{
			return false;
		}

		bool IDialogWechselService.Dialogwechsel(string dialogName, string controlToFocus)
		{
			return false;
		}
	}
}
