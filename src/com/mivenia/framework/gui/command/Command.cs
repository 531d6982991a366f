using System;
using System.Collections.Generic;
using System.Reflection;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// A named action of the user interface. Its invokers (buttons, menu items) execute it
	/// through their events and show its status.
	/// </summary>
	public class Command : IDisposable {
		private readonly string _name;
		private CommandStatus _status = CommandStatus.Enabled;
		private readonly List<CommandAdapter> _adapters = new List<CommandAdapter>();

		/// <summary>
		/// Raised by <see cref="Execute"/> while the command is enabled.
		/// </summary>
		public event EventHandler ExecuteAction;

		public Command(string name) {
			_name = name;
		}

		public string Name {
			get { return _name; }
		}

		public CommandStatus Status {
			get { return _status; }
			set {
				_status = value;
				foreach (CommandAdapter adapter in _adapters) {
					adapter.Update(_status);
				}
			}
		}

		public void Execute() {
			if (_status == CommandStatus.Enabled && ExecuteAction != null) {
				ExecuteAction(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Binds the event of the invoker to this command, through the adapter registered for the invoker's type.
		/// </summary>
		public void AddInvoker(object invoker, string eventName) {
			ICommandAdapterMapService adapterMap = DialogManagerBase.Instanz.GetRootService<ICommandAdapterMapService>();
			CommandAdapter adapter = adapterMap.CreateAdapter(invoker.GetType());
			adapter.Attach(invoker, eventName);
			Add(adapter);
		}

		/// <summary>
		/// Takes over the invokers of the other command.
		/// </summary>
		public void AddInvoker(Command command) {
			foreach (CommandAdapter adapter in command._adapters) {
				Add(adapter);
			}
			command._adapters.Clear();
		}

		private void Add(CommandAdapter adapter) {
			adapter.Command = this;
			_adapters.Add(adapter);
			adapter.Update(_status);
		}

		public bool IsHandlerRegistered(object target, MethodInfo method) {
			if (ExecuteAction != null) {
				foreach (Delegate handler in ExecuteAction.GetInvocationList()) {
					if (handler.Target == target && handler.Method == method) {
						return true;
					}
				}
			}
			return false;
		}

		public void Dispose() {
			foreach (CommandAdapter adapter in _adapters) {
				adapter.Detach();
			}
			_adapters.Clear();
			ExecuteAction = null;
		}
	}
}
