using System;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Marks a public EventHandler method of a dialog as handler of the named command.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class CommandHandlerAttribute : Attribute {
		private readonly string _commandName;

		public CommandHandlerAttribute(string commandName) {
			_commandName = commandName;
		}

		public string CommandName {
			get { return _commandName; }
		}
	}
}
