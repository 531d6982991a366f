/*
 * Holds commands in a dictionary keyed by name so callers can register, look up, fetch and remove
 * them.
 */
using System;
using System.Collections.Generic;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.command;

namespace com.mivenia.framework.gui.service
{
	public class CommandNode : ICommandCollection
	{
		private Dictionary<String, Command> _commandCollection = new Dictionary<string, Command>();

		public CommandNode()
		{
		}

		#region ICommandCollection Members

		public void RegisterCommand(String commandName, Command cmd)
		{
			// Registering an existing name replaces its command instead of throwing.
			_commandCollection[commandName] = cmd;
		}
		public bool HasCommand(String commandName)
		{
			return _commandCollection.ContainsKey(commandName);
		}
		public Command GetCommand(String commandName)
		{
			// Throws KeyNotFoundException for an unregistered name, so callers should check
			// HasCommand first.
			return _commandCollection[commandName];
		}
		public void UnregisterCommand(String commandName)
		{
			// Removing an absent name does nothing.
			_commandCollection.Remove(commandName);
		}
		#endregion
	}
}
