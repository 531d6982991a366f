using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

using com.mivenia.framework.gui.command;
using System.ComponentModel;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.ressource;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.databinding.interfaces;


namespace com.mivenia.framework.gui
{
	// DialogBase Interface Start //

	/// <summary>
	/// This is the base class of all dialogs presented in the user interface.
	/// </summary>
	public class DialogBase : System.Windows.Forms.Form, IDisposable, com.mivenia.framework.gui.dialog.IDialogWechselService, IApplicationService, IDialog
	{
		
		public event com.mivenia.framework.gui.dialog.CountErrorsChangedEvent CountErrorsChanged;
		
		public event com.mivenia.framework.gui.dialog.CountWarningsChangedEvent CountWarningsChanged;
		
		public event com.mivenia.framework.gui.dialog.CountInfosChangedEvent CountInfosChanged;
		
		public void OnCountErrorsChanged(DialogBase d, int nErrors)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (CountErrorsChanged != null)
				{
					CountErrorsChanged(d, nErrors);
				}
			}
		}

		public void OnCountWarningsChanged(DialogBase d, int nWarnings)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (CountWarningsChanged != null)
				{
					CountWarningsChanged(d, nWarnings);
				}
			}
		}
		
		public void OnCountInfosChanged(DialogBase d, int nInfos)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (CountInfosChanged != null)
				{
					CountInfosChanged(d, nInfos);
				}
			}
		}
		
		public virtual bool IsDirty 
		{ 
			get { return false; } 
		}

		public Control FocussedControl
		{
			get
			{
				return FindFocussedControls(this.Controls);
			}
		}
		
		private Control FindFocussedControls(Control.ControlCollection coll)
		{
		
			using (ILog log = LogManager.GetTracer(_logger))
			{
		
				foreach (Control ctrl in coll)
				{
					if (ctrl is TabControl)
					{
						foreach (TabPage tabPage in ((TabControl)ctrl).TabPages)
						{
							return FindFocussedControls(tabPage.Controls);
						}
					}
					if (ctrl is Panel)
					{
						return FindFocussedControls(((Panel)ctrl).Controls);
					}
					if (ctrl is DialogBase)
					{
						return FindFocussedControls(((Form)ctrl).Controls);
					}
					if (ctrl is GroupBox)
					{
						return FindFocussedControls(((GroupBox)ctrl).Controls);
					}
					if (ctrl is TableLayoutPanel)
					{
						return FindFocussedControls(((TableLayoutPanel)ctrl).Controls);
					}
					if (ctrl.Focused)
					{
						return ctrl;
					}
				}
				
				return null;
			}
		}
		
		private static readonly ILog _logger = LogManager.GetLogger(typeof(DialogBase));

		/// <summary>
		/// Designer detector.
		/// </summary>
		protected static readonly bool IsRunningInDesigner = Application.ExecutablePath.ToLower().IndexOf("devenv.exe") >= 0;

		/// <summary>
		/// Ressource manager of the framework. If this is null the dialog isn't running in system context.
		/// </summary>
		protected static IResourceManager _resMgr = null;

		/// <summary>
		/// Message service. This will be null if the dialog isn't running in the system context.
		/// </summary>
		protected static IMessageService _messageService = null;

		/// <summary>
		/// Dialog change service. This will be null if the dialog isn't running in the system context.
		/// </summary>
		protected static IDialogWechselService _dlgWechselService = null;
		
		/// <summary>
		/// Uses for controls that will be checked for validation.
		/// </summary>
		protected List<Control> _lstWatchedControls = new List<Control>();

		/// <summary>
		/// List of tab controls this dialog contains.
		/// </summary>
		protected List<TabControl> _lstTabControls = new List<TabControl>();

		/// <summary>
		/// Default Commands.
		/// </summary>
		private Command _cmdCancelDialog;

		private DialogInstanceId _diid = null;

		private IDialogServiceManager _serviceManager = null;

		private IDialogCommandManager _commandManager = null;

		private List<DialogBase> _children = new List<DialogBase>();

		private Dictionary<Control, string> _controlTooltips = new Dictionary<Control, string>();

		private ToolTip _toolTip = new ToolTip();

		private MiveniaBindingSource _bindingSource = null;

		private DialogBase _complexParent = null;

		/// <summary>
		/// For static initialisation.
		/// </summary>
		static DialogBase()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (!IsRunningInDesigner)
				{
					_resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
				}
			}
		}

		#region requests

		public DialogBase(DialogInstanceId diid)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (!IsRunningInDesigner)
				{
					IDialogServiceManager serviceManager = DialogManagerBase.Instanz.ServiceManager;
					IDialogCommandManager commandManager = DialogManagerBase.Instanz.CommandManager;

					Init(diid, serviceManager, commandManager);
				}
			}
		}

		/// <summary>
		/// Creates a new <c>DialogBase</c> with a new generated id.
		/// </summary>
		public DialogBase()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (!IsRunningInDesigner)
				{
					Init(
						DialogManagerBase.Instanz.ReserveId(this.ToString()),
						DialogManagerBase.Instanz.ServiceManager,
						DialogManagerBase.Instanz.CommandManager);
				}
			}
		}

		/// <summary>
		/// Instance id of this dialog.
		/// </summary>
		public virtual DialogInstanceId Id
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					return _diid;
				}
			}
		}

		/// <summary>
		/// Service manager of this dialog.
		/// </summary>
		protected internal virtual IDialogServiceManager ServiceManager
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					return _serviceManager;
				}
			}
		}
		
		/// <summary>
		/// Parent Dialog of this Dialog. Gets the direct parent
		/// by default, if one of parent is not OK, search recursively.
		/// </summary>
		/// <seealso cref="Control#Parent" />
		public virtual DialogBase ParentDialog
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					Control result = Parent;
					while (result != null && !(result is DialogBase))
					{
						result = result.Parent;
					}

					if (result != null)
					{
						_logger.Debug("Parent gefunden: " + result.Name);
					}
					else
					{
						_logger.Debug("Parent nicht gefunden!");
					}

					return (DialogBase)result;
				}
			}
		}

		public DialogBase ComplexParent
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					return _complexParent;
				}
			}
			set
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					_complexParent = value;
				}
			}
		}
		
		#endregion



		#region hierarchy stuff

		/// <summary>
		/// Initialisation method. This should be called by 
		/// all constructors.
		/// </summary>
		/// <param name="diid">Dialoginstance id..</param>
		/// <param name="serviceManager">Service manager.</param>
		/// <param name="commandManager">Command manager.</param>
		private void Init(DialogInstanceId diid, IDialogServiceManager serviceManager, IDialogCommandManager commandManager)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_diid = diid;
				_serviceManager = serviceManager;
				_commandManager = commandManager;

				this.ParentChanged += new EventHandler(DialogBase_ParentChanged);

				IResourceManager resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
				resMgr.LanguageChangedEvent += 
					new LanguageChanged(LanguageChangedEvent_Reaction);

				this.Load += new EventHandler(DialogBase_Load);
			}
		}

		private void DialogBase_Load(object sender, EventArgs e)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				CollectCommands(this);

				if (_messageService == null)
				{
					_messageService = GetService<IMessageService>();
				}

				if (_dlgWechselService == null)
				{
					_dlgWechselService = GetService<IDialogWechselService>();
				}

				ApplyToolTips();


				KeyPreview = true;
				KeyDown += new KeyEventHandler(DialogBase_KeyDown);
			}
		}
		
		private void DialogBase_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && _cmdCancelDialog != null && _cmdCancelDialog.Status == CommandStatus.Enabled)
			{
				_cmdCancelDialog.Execute();
			}
		}

		/// <summary>
		/// IDisposable contract.
		/// </summary>
		public void Dispose()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				UncollectCommands(this);
			}
		}

		/// <summary>
		/// Reaction for the language change event of the resource manager
		/// </summary>
		public virtual void LanguageChangedEvent_Reaction()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				ApplyToolTips();
				
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// Used for applying tooltips to own controls on translation change.
		/// </summary>
		private void ApplyToolTips()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_toolTip.RemoveAll();

				foreach (Control c in _controlTooltips.Keys)
				{
					string toolTipText = _resMgr.GetLabel(_controlTooltips[c]);
					_toolTip.SetToolTip(c, toolTipText);
				}
			}
		}

		/// <summary>
		/// Sets an tooltip for a certain control.
		/// </summary>
		/// <param name="c">Control to set the tooltip.</param>
		/// <param name="resource">Resource id.</param>
		public void SetTooltip(Control c, string resource)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (resource.Length == 0)
				{
					_logger.Error("Resourcestring ist nicht gesetzt!");
				}
				_controlTooltips[c] = resource;
			}
		}

		/// <summary>
		/// Called when the here is a new parentalship has established.
		/// </summary>
		private void DialogBase_ParentChanged(object sender, EventArgs e)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (ParentDialog != null)
				{
					if (DialogManagerBase.Instanz.IsKnownNode(ParentDialog.Id) 
						&& !DialogManagerBase.Instanz.IsKnownNode(_diid))
					{
						DialogManagerBase.Instanz.AddChild(ParentDialog.Id, _diid);
					}

					foreach (DialogBase childDialog in _children)
					{
						if (!DialogManagerBase.Instanz.IsKnownNode(childDialog.Id))
						{
							DialogManagerBase.Instanz.AddChild(Id, childDialog.Id);
						}
					}
				}
			}
		}

		public void AddChild(DialogBase dlg)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_children.Add(dlg);

				AddToHierarchy();
			}
		}

		public void AddToHierarchy()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (ParentDialog != null && !DialogManagerBase.Instanz.IsKnownNode(_diid))
				{
					ParentDialog.AddToHierarchy();
					if (DialogManagerBase.Instanz.IsKnownNode(ParentDialog.Id))
					{
						DialogManagerBase.Instanz.AddChild(ParentDialog.Id, _diid);
					}
					else
					{
						DialogManagerBase.Instanz.AddRoot(Id);
					}
				}
			}
		}

		/// <summary>
		/// This method registers the given <c>id</c> with the given
		/// <c>instance</c> in the internal hierarchical registry.
		/// </summary>
		/// <typeparam name="TService">Type of the service to register.</typeparam>
		/// <param name="serviceInstance">Referenz to an service instance.</param>
		public virtual void RegisterService<TService>(TService serviceInstance)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_serviceManager.RegisterService<TService>(_diid, serviceInstance);
			}
		}
		
		/// <summary>
		/// This method registers a service identified over the given type.
		/// A new instance will be created.
		/// </summary>
		/// <typeparam name="TService"></typeparam>
		/// <returns>The newly created instance.</returns>
		public virtual TService RegisterNewService<TService>()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				TService result;

				// Serivce muss vom Typ ApplicationService sein
				if (typeof(IApplicationService).IsAssignableFrom(typeof(TService)))
				{
					result = (TService)Activator.CreateInstance(typeof(TService));
					_serviceManager.RegisterService(_diid, typeof(TService), (IApplicationService)(object)result);
				}
				else
				{
					_logger.Error("Interface does not extend IApplicationService!");
					throw new Exception("Interface does not extend IApplicationService!");
				}

				return result;
			}
		}

		/// <summary>
		/// This method dergestistrates a previously registered service.
		/// </summary>
		/// <typeparam name="TService"></typeparam>
		/// <param name="serviceInstance">Service to unregister.</param>
		public virtual void UnregisterService<TService>(TService serviceInstance)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_serviceManager.UnregisterService<TService>(_diid, serviceInstance);
			}
		}
		
		/// <summary>
		/// This method checks if a previusly registered service
		/// of the given type is available in the hierarchy. Regardless
		/// if it was a direct registered service or an inherited.
		/// </summary>
		/// <typeparam name="TService"></typeparam>
		/// <returns>True if is available over this dialogs ID.</returns>
		public virtual bool HasServiceInHierarchy<TService>()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _serviceManager.HasServiceInHierarchy<TService>(_diid);
			}
		}

		/// <summary>
		/// This method returns a previously registered service
		/// of the given type. Regardless, if it was a direct registered service
		/// or an inherited one.
		/// </summary>
		/// <typeparam name="TService"></typeparam>
		/// <returns>Service reference.</returns>
		public virtual TService FindServiceInHierarchy<TService>()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _serviceManager.FindServiceInHierarchy<TService>(_diid);
			}
		}
				
		public virtual bool HasServiceDirect<TService>(NodeId targetDiid)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _serviceManager.HasServiceDirect<TService>(targetDiid);
			}
		}

		public virtual TService GetServiceDirect<TService>(NodeId targetDiid)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _serviceManager.GetServiceDirect<TService>(targetDiid);
			}
		}

		public TService GetService<TService>()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _serviceManager.FindServiceInHierarchy<TService>(Id);
			}
		}

		/// <summary>
		/// This methods adds an invoker to the command with the given name. 
		/// If no command is available a new one will be created in the context of 
		/// this dialog.
		/// </summary>
		/// <param name="commandName">Command name.</param>
		/// <param name="invoker">Invoker to register.</param>
		/// <param name="eventName">Eventname which should be bound.</param>
		protected void AddCommand(string commandName, Object invoker, string eventName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				Command command = null;

				if (_commandManager.HasCommandDirect(Id, commandName))
				{
					command = _commandManager.GetCommandDirect(Id, commandName);
				}
				else if (_commandManager.HasCommandInHierarchy(Id, commandName))
				{
					command = _commandManager.FindCommandInHierarchy(Id, commandName);
				}
				else // Kommando muss neu angelegt und registriert werden
				{
					command = new Command(commandName);
					RegisterCommand(command);
				}

				command.AddInvoker(invoker, eventName);
			}
		}

		/// <summary>
		/// This methods copies the given command to the current context.
		/// All registred actions of the given commands are removed from the 
		/// original command.
		/// A command with the same name must already exists in the hierarchy.
		/// The current command is disbaled after this operation.
		/// </summary>
		/// <param name="commandName">Name of the command to copy.</param>
		protected void AddCommandDirect(string commandName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				Assert.AssertFalse(_commandManager.HasCommandDirect(Id, commandName), "Kommando existiert schon im aktuellen Kontext!");
				Assert.AssertTrue(HasCommandInHierarchy(commandName), "Kommando existiert nich in der Hierarchie!");

				Command originalCommand = FindCommandInHierarchy(commandName);

				Command newCommand = new Command(commandName);
				RegisterCommand(newCommand);

				CommandStatus originalStatus = originalCommand.Status;
				
				newCommand.AddInvoker(originalCommand);

				// Das originale Kommando wird diabled, 
				// damit von dem ursprünglichen Dialog keine Actions mehr ausgeführt 
				// werden, solange die aktuelle Instanz vom Kommando angezeigt wird.
				originalCommand.Status = CommandStatus.Disabled;

				newCommand.Status = originalStatus;
			}
		}

		/// <summary>
		/// This method removes a direct commmand registered in the current context and
		/// cleans up the invokers and appends the to the command in the next upper hierarchy level.
		/// </summary>
		/// <param name="commandName">Name of the command to remove.</param>
		protected void RemoveCommandDirect(string commandName)
		{
			Assert.AssertTrue(_commandManager.HasCommandDirect(Id, commandName), "Kommando existiert shon im aktuellen Kontext!");
			Assert.AssertTrue(HasCommandInHierarchy(commandName), "Kommando existiert nich in der Hierarchie!");
			
			Command oldCommand = _commandManager.GetCommandDirect(Id, commandName);
			Command candidateNewCommand = _commandManager.FindCommandInHierarchy(DialogManagerBase.Instanz.GetParentForChild(Id), commandName);
			candidateNewCommand.AddInvoker(oldCommand);

			_commandManager.UnregisterCommand(Id, oldCommand);
			oldCommand.Dispose();
		}

		/// <summary>
		/// Registers a command at the command registry.
		/// </summary>
		/// <param name="cmd"></param>
		private void RegisterCommand(Command cmd)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_commandManager.RegisterCommand(Id, cmd);
			}
		}

		/// <summary>
		/// Unregisters a command from the command registry.
		/// </summary>
		/// <param name="cmd"></param>
		private void UnregisterCommand(Command cmd)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				_commandManager.UnregisterCommand(Id, cmd);
			}
		}

		/// <summary>
		/// Delegate method to command registry.
		/// </summary>
		/// <param name="commandName"></param>
		/// <returns></returns>
		protected bool HasCommandInHierarchy(string commandName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _commandManager.HasCommandInHierarchy(Id, commandName);
			}
		}

		/// <summary>
		/// Delegate method to command registry.
		/// </summary>
		/// <param name="commandName"></param>
		/// <returns></returns>
		protected bool HasCommand(string commandName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _commandManager.HasCommandDirect(Id, commandName);
			}
		}
		
		/// <summary>
		/// Delegate method to command registry.
		/// </summary>
		/// <param name="commandName"></param>
		/// <returns></returns>
		protected Command FindCommandInHierarchy(string commandName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _commandManager.FindCommandInHierarchy(Id, commandName);
			}
		}

		/// <summary>
		/// This method returns a command with the given name. The instance could be
		/// available in the current context or up the hierarchy.
		/// </summary>
		/// <param name="commandName">Name of the command.</param>
		/// <returns>The command.</returns>
		protected Command GetCommand(string commandName)
		{
			Command result = null;
			if (_commandManager.HasCommandDirect(Id, commandName))
			{
				result = _commandManager.GetCommandDirect(Id, commandName);
			}
			else
			{
				result = _commandManager.FindCommandInHierarchy(Id, commandName);
			}
			return result;
		}

		/// <summary>
		/// This method returns a command direct from the current context only.
		/// </summary>
		/// <param name="commandName">Command name.</param>
		/// <returns>The command.</returns>
		protected Command GetCommandDirect(string commandName)
		{
			return _commandManager.GetCommandDirect(Id, commandName);
		}

		/// <summary>Delegate to added commands method.</summary>
		protected virtual void AddCommands()
		{ // Purposely blank template method.
		}

		/// <summary>
		/// This method collects the invoker via CommandHandlerAttribute.
		/// </summary>
		/// <param name="root"></param>
		protected virtual void CollectCommands(Object root)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				AddCommands();

				if( HasCommandInHierarchy(EnumDialogCommands.CancelDialog.ToString()) ) 
				{
					_cmdCancelDialog = GetCommand(EnumDialogCommands.CancelDialog.ToString());
				}
			
				// Jetzt be-/verdrahten
				System.Type t = root.GetType();

				foreach (MethodInfo method in t.GetMethods())
				{
					RegisterCommandHandlers(method, root);
				}
			}
		}

		/// <summary>
		/// This Method cleans the registered command event handlers 
		/// from the commands used by this dialog.
		/// </summary>
		/// <param name="root"></param>
		protected virtual void UncollectCommands(Object root)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				System.Type t = root.GetType();

				foreach (MethodInfo method in t.GetMethods())
				{
					UnregisterCommandHandlers(method, root);
				}
			}
		}

		/// <summary>
		/// This method is used for binding EventHandler methods to all the command
		/// invoker.
		/// </summary>
		/// <param name="methodInfo"></param>
		/// <param name="target"></param>
		private void RegisterCommandHandlers(MethodInfo methodInfo, Object target)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				Object[] attributes = methodInfo.GetCustomAttributes(typeof(CommandHandlerAttribute), true);
				foreach (CommandHandlerAttribute a in attributes)
				{
					Command cmd = GetCommand(a.CommandName);
					
					// Nur wenn Methode noch nicht regisztriert wurde, wird diese registriert
					if (!cmd.IsHandlerRegistered(target, methodInfo))
					{
						cmd.ExecuteAction += CreateCommandHandler(target, methodInfo);
					}
				}
			}
		}

		/// <summary>
		/// This method creates a delegate.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="methodInfo"></param>
		/// <returns></returns>
		private EventHandler CreateCommandHandler (Object target, MethodInfo methodInfo)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				Delegate result = null;
				if (methodInfo.IsStatic)
				{
					throw new Exception("CommandHandler method may not be static: " + methodInfo.Name);
				}
				else
				{
					try
					{
						result = Delegate.CreateDelegate(typeof(EventHandler), target, methodInfo);
					}
					catch (ArgumentException exc)
					{
						throw new ArgumentException("CommanHandler method \"" + methodInfo.Name + "\" " + "does not match the EventHandler signature.", exc);
					}
				}

				return (EventHandler)result;
			}
		}

		/// <summary>
		/// This method removes the event handler from the appropiate command.
		/// </summary>
		/// <param name="methodInfo"></param>
		/// <param name="target"></param>
		private void UnregisterCommandHandlers(MethodInfo methodInfo, Object target)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				Object[] attributes = methodInfo.GetCustomAttributes(
					typeof(CommandHandlerAttribute), true);
				foreach (CommandHandlerAttribute a in attributes)
				{
					Command cmd = GetCommand(a.CommandName);
					cmd.ExecuteAction -= CreateCommandHandler(target, methodInfo);
				}
			}
		}

		public virtual bool FocusControl(string controlName)
		{			
			Control contr = null;

			foreach (Control c in _lstWatchedControls)
			{
				if (c.Name == controlName) 
				{
					contr = c;
					break;
				}
			}

			if (contr != null)
			{
				ShowControl(contr);
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// This method sets the focus to a given control
		/// </summary>
		/// <param name="c">The control</param>
		protected virtual void ShowControl(Control c)
		{ // Purposely blank template method.
		}
		
		/// <summary>
		/// This method sets the focus to next control with
		/// an error
		/// </summary>
		public virtual bool FocusNextErrorControl()
		{ 
			// Purposely blank template method.
			return true;
		}

		/// <summary>
		/// This method sets the focus to next control with
		/// an warning.
		/// </summary>
		public virtual bool FocusNextWarningControl()
		{ 
			// Purposely blank template method.
			return true;
		}

		/// <summary>
		/// This method sets the focus to next control with
		/// an info.
		/// </summary>
		public virtual bool FocusNextInfoControl()
		{ 
			// Purposely blank template method.
			return true;
		}

		[DefaultValue(null)]
		public MiveniaBindingSource BindingSource
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					return _bindingSource;
				}
			}
			set
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					_bindingSource = value;
				}
			}
		}

		public IMiveniaErrorProvider ErrorProvider
		{
			get
			{
				using (ILog log = LogManager.GetTracer(_logger))
				{
					if (_bindingSource != null)
					{
						return _bindingSource.ErrorProvider;
					}
					else
					{
						return null;
					}
				}
			}
		}

		public void RefreshBinding()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				if (_bindingSource != null)
				{
					_bindingSource.EndEdit();
					_bindingSource.Refresh();
				}
			}
		}
		
		private void PrepareDataSourceBinding()
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				foreach (TabControl tabCtrl in _lstTabControls)
				{
					TabPage tmp = tabCtrl.SelectedTab;
					foreach (TabPage tabPg in tabCtrl.TabPages)
					{
						tabCtrl.SelectedTab = tabPg;
					}
					tabCtrl.SelectedTab = tmp;
				}
			}
		}
		
		protected void BindData(Object objToBind)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				PrepareDataSourceBinding();
				
				_bindingSource.DataSource = objToBind;
			}
		}
		
		public bool Dialogwechsel(string dialogName)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _dlgWechselService.Dialogwechsel(dialogName);
			}
		}
		
		public bool Dialogwechsel(string dialogName, string controlToFocus)
		{
			using (ILog log = LogManager.GetTracer(_logger))
			{
				return _dlgWechselService.Dialogwechsel(dialogName, controlToFocus);
			}
		}
		
		#endregion

	}
	
	// DialogBase Interface End //

	public class DialogInstanceId : NodeId
	{
		private string _dialogId;
		private string _instanceId;

		public DialogInstanceId(string  dialogId, string instanceId)
		{
			_dialogId = dialogId;
			_instanceId = instanceId;
		}

		/// <summary>
		/// Gets the instance id.
		/// </summary>
		/// <value></value>
		public virtual string InstanceId
		{
			get
			{
				return _instanceId;
			}
		}

		/// <summary>
		/// Gets the dialog id.
		/// </summary>
		/// <value></value>
		public virtual string DialogId
		{
			get
			{
				return _dialogId;
			}
		}

		public override int GetHashCode()
		{
			return _dialogId.GetHashCode() + _instanceId.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is DialogInstanceId))
			{
				return false;
			}

			DialogInstanceId cmp = (DialogInstanceId) obj;
		
			return _dialogId.Equals(cmp.DialogId) && _instanceId.Equals(cmp.InstanceId);
		}

		public override string ToString()
		{
			return GetType().FullName + "[dialogId=" + _dialogId + "/ instanceId=" + _instanceId  + "]";
		}
	}
}
