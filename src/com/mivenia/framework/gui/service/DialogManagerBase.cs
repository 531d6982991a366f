using System.Collections.Generic;
using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Process-wide manager of the dialogs: root services, the dialog hierarchy with its
	/// services and commands, and the dialogs the user currently works with.
	/// An application may derive its own manager; the first instance created is <see cref="Instanz"/>.
	/// </summary>
	public class DialogManagerBase
	{
		private static readonly object _lock = new object();
		private static DialogManagerBase _instanz;

		private readonly DefaultHierarchyManager _hierarchyManager = new DefaultHierarchyManager();
		private readonly DefaultRootServiceManager _rootServiceManager = new DefaultRootServiceManager();
		private readonly DefaultInstanceIdGenerator _idGenerator = new DefaultInstanceIdGenerator();
		private readonly IDialogServiceManager _serviceManager;
		private readonly IDialogCommandManager _commandManager;

		private DialogBase _currentDialog;
		private DialogBase _activeDialog;
		private Form _mainDialog;

		/// <summary>
		/// Raised by <see cref="EnableDialog"/>; the main window enables or disables its navigation entry.
		/// </summary>
		public event DialogEnablingChangedEvent DialogEnablingChanged;

		protected DialogManagerBase()
		{
			lock (_lock)
			{
				if (_instanz != null)
				{
					throw new System.InvalidOperationException("DialogManagerBase.Instanz already exists");
				}
				_serviceManager = new DefaultServiceManager(_hierarchyManager, _rootServiceManager);
				_commandManager = new DefaultCommandManager(_hierarchyManager);
				_instanz = this;
			}
		}

		public static DialogManagerBase Instanz
		{
			get
			{
				lock (_lock)
				{
					return _instanz ?? new DialogManagerBase();
				}
			}
		}

		public IDialogServiceManager ServiceManager
		{
			get { return _serviceManager; }
		}

		public IDialogCommandManager CommandManager
		{
			get { return _commandManager; }
		}

		public void RegisterRootService<TService>(TService service)
		{
			_rootServiceManager.RegisterService<TService>(service);
		}

		public TService GetRootService<TService>()
		{
			return _rootServiceManager.GetService<TService>();
		}

		/// <summary>
		/// The service as seen from the current (or else the main) dialog, or a root service;
		/// default(TService) if there is none.
		/// </summary>
		public TService GetService<TService>()
		{
			DialogBase dlg = _currentDialog ?? _mainDialog as DialogBase;
			if (dlg != null && IsKnownNode(dlg.Id) && _serviceManager.HasServiceInHierarchy<TService>(dlg.Id))
			{
				return _serviceManager.FindServiceInHierarchy<TService>(dlg.Id);
			}
			return _rootServiceManager.HasService<TService>() ? _rootServiceManager.GetService<TService>() : default(TService);
		}

		public DialogInstanceId ReserveId(string dialogId)
		{
			return new DialogInstanceId(dialogId, _idGenerator.GetNewUniqueInstanceId());
		}

		public void AddRoot(NodeId rootId)
		{
			_hierarchyManager.AddRoot(rootId);
		}

		public void AddChild(NodeId parentId, NodeId childId)
		{
			_hierarchyManager.AddChild(parentId, childId);
		}

		public bool IsKnownNode(NodeId id)
		{
			return _hierarchyManager.IsKnownNode(id);
		}

		public NodeId GetParentForChild(NodeId id)
		{
			return _hierarchyManager.GetParentForChild(id);
		}

		public List<NodeId> GetRootNodes()
		{
			return _hierarchyManager.GetRootNodes();
		}

		/// <summary>
		/// The dialog page the user currently works in.
		/// </summary>
		public DialogBase CurrentDialog
		{
			get { return _currentDialog; }
			set { _currentDialog = value; }
		}

		/// <summary>
		/// The dialog whose info panel shows help, warnings and errors.
		/// </summary>
		public DialogBase ActiveDialog
		{
			get { return _activeDialog; }
			set { _activeDialog = value; }
		}

		/// <summary>
		/// The main window; message and progress boxes are centred on it.
		/// </summary>
		public Form MainDialog
		{
			get { return _mainDialog; }
			set { _mainDialog = value; }
		}

		public void EnableDialog(string dialogName, bool enable)
		{
			if (DialogEnablingChanged != null)
			{
				DialogEnablingChanged(dialogName, enable);
			}
		}
	}
}
