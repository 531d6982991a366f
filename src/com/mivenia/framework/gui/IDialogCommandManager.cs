/*
 * Extends the command provider with registering and unregistering a Command under a given provider
 * NodeId.
 */
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IDialogCommandManager : IDialogCommandProvider {
		void RegisterCommand(NodeId providerId, Command cmd);
		void UnregisterCommand(NodeId providerId, Command cmd);
	}
}
