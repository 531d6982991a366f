/*
 * Looks up commands by NodeId and command name in two scopes, the node itself (Direct) or its
 * hierarchy, and checks whether an id is known.
 */
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IDialogCommandProvider {
		bool HasCommandInHierarchy(NodeId id, string commandName);
		Command FindCommandInHierarchy(NodeId id, string commandName);
		bool HasCommandDirect(NodeId id, string commandName);
		Command GetCommandDirect(NodeId id, string commandName);
		bool IsKnownId(NodeId id);
	}
}
