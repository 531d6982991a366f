using System;
using System.Reflection;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Joins one invoker to a command: the invoker's event executes the command,
	/// and the command's status is shown on the invoker.
	/// </summary>
	public abstract class CommandAdapter {
		private Command _command;
		private object _invoker;
		private EventInfo _event;
		private Delegate _handler;
		private bool _hidden;

		public Command Command {
			get { return _command; }
			set { _command = value; }
		}

		protected object Invoker {
			get { return _invoker; }
		}

		public void Attach(object invoker, string eventName) {
			_invoker = invoker;
			_event = invoker.GetType().GetEvent(eventName);
			if (_event == null) {
				throw new ArgumentException("Event '" + eventName + "' not found on " + invoker.GetType().FullName);
			}
			_handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
				typeof(CommandAdapter).GetMethod("HandleInvokerEvent", BindingFlags.Instance | BindingFlags.NonPublic));
			_event.AddEventHandler(invoker, _handler);
		}

		public void Detach() {
			_event.RemoveEventHandler(_invoker, _handler);
		}

		private void HandleInvokerEvent(object sender, EventArgs e) {
			_command.Execute();
		}

		/// <summary>
		/// Shows the status on the invoker: disabled unless enabled, hidden while unavailable.
		/// </summary>
		public void Update(CommandStatus status) {
			SetEnabled(status == CommandStatus.Enabled);
			bool hide = status == CommandStatus.Unavailable;
			if (hide != _hidden) {
				SetVisible(!hide);
				_hidden = hide;
			}
		}

		protected abstract void SetEnabled(bool enabled);

		protected abstract void SetVisible(bool visible);
	}
}
