/*
 * Stores commands per hierarchy node and resolves a command name by walking from a node up through
 * the parents given by the hierarchy provider. Each node's commands live in a CommandNode that is
 * created on first registration. A listener attached in the constructor drops that CommandNode
 * when the hierarchy reports the node removed. Registering, unregistering and every lookup first
 * require the node id to be known to the hierarchy provider, and throw ArgumentException
 * otherwise. The public interface methods only delegate to protected virtual Generic… methods,
 * which subclasses can override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.command;

namespace com.mivenia.framework.gui.service
{
	public class DefaultCommandManager : IDialogCommandManager, IDialogCommandProvider
	{
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(typeof(DefaultCommandManager));

		/// <summary>
		/// A node without an entry has no registered commands, either because none were registered
		/// or because the node was removed.
		/// </summary>
		private IDictionary<NodeId, CommandNode> _commandNodes;
		/// <summary>
		/// Consulted for IsKnownNode checks and for GetParentForChild during hierarchy lookups.
		/// </summary>
		private IHierarchyProvider _hierarchyProvider;
		
		/// <summary>
		/// Create a <code>CommandManager</code> used for commands specific
		/// to a hierarchy of dialogs. This manager is used by the complex
		/// dialogs of the application framework.
		/// </summary>
		protected internal DefaultCommandManager( IHierarchyManager hierarchyProvider)
		{
			_hierarchyProvider = hierarchyProvider;
			_commandNodes = new Dictionary<NodeId, CommandNode>();

			// Subscribing here is what keeps _commandNodes from holding entries for nodes the
			// hierarchy has removed.
			hierarchyProvider.AddHierarchyProviderListener(new NodeRemovedListener(this));
		}
		
		/// <summary>
		/// Additions need no handling because CommandNode entries are created lazily by
		/// GenericRegisterCommand.
		/// </summary>
		private class NodeRemovedListener : IHierarchyProviderListener
		{
			public NodeRemovedListener(DefaultCommandManager owner)
			{
				_owner = owner;
			}
			public virtual void RootAdded(NodeId rootId)
			{
				
			}
			public virtual void ChildAdded(NodeId parentId, NodeId childId)
			{
				
			}
			public virtual void RootRemoved(NodeId rootId)
			{
				// Dictionary.Remove returns false for an absent key, so removing a node that never
				// had commands has no effect.
				_owner._commandNodes.Remove(rootId);
			}
			public virtual void ChildRemoved(NodeId parentId, NodeId childId)
			{
				_owner._commandNodes.Remove(childId);
			}

			private DefaultCommandManager _owner;
		}
		
		public virtual void Dispose()
		{
			// Drops all registrations for every node.
			_commandNodes.Clear();
		}
		
		protected internal virtual void GenericRegisterCommand(NodeId providerId, Command cmd)
		{
			// Rejecting unknown ids keeps commands from being stored under nodes the hierarchy
			// cannot resolve.
			if (!GenericIsKnownId(providerId))
			{
				throw new System.ArgumentException("providerId must be known: " + providerId);
			}
			CommandNode node = null;
			if (_commandNodes.ContainsKey(providerId))
			{
				node = _commandNodes[providerId];
			}
			else
			{
				node = new CommandNode();
				_commandNodes[providerId] = node;
			}
			
			// Commands are keyed by cmd.Name within the node, and unregistering uses the same
			// name.
			node.RegisterCommand(cmd.Name, cmd);
		}
		
		protected internal virtual void GenericUnregisterCommand(NodeId providerId, Command cmd)
		{
			if (!GenericIsKnownId(providerId))
			{
				throw new System.ArgumentException("providerId must be known: " + providerId);
			}
			CommandNode node = null;
			if (_commandNodes.ContainsKey(providerId))
			{
				node = _commandNodes[providerId];
			}
			else
			{
				// Unregistering from a node that has no commands returns quietly instead of
				// throwing.
				return ;
			}
			
			node.UnregisterCommand(cmd.Name);
		}
		
		protected internal virtual bool GenericIsKnownId(NodeId providerId)
		{
			return _hierarchyProvider.IsKnownNode(providerId);
		}
		
		protected internal virtual bool GenericHasCommandInHierarchy(NodeId providerId, String commandName)
		{
			if (GenericIsKnownId(providerId))
			{
				CommandNode node = null;
				if (_commandNodes.ContainsKey(providerId))
				{
					node = _commandNodes[providerId];
					if (node.HasCommand(commandName))
					{
						return true;
					}
				}
				
				// Not found on this node, so the search moves to the parent. Example: C under B
				// under A with the command on A; C and B miss, A hits, and the result is true. The
				// nearest registration wins.
				NodeId parent = _hierarchyProvider.GetParentForChild(providerId);
				if (parent == null)
				{
					return false;
				}
				
				// Each recursive step checks the parent id again, so a parent that is unknown to
				// the provider throws.
				return GenericHasCommandInHierarchy(parent, commandName);
			}
			else
			{
				throw new System.ArgumentException("id must be known: " + providerId);
			}
		}
		
		protected internal virtual Command GenericFindCommandInHierarchy(NodeId providerId, String commandName)
		{
			if (GenericIsKnownId(providerId))
			{
				CommandNode node = null;
				if (_commandNodes.ContainsKey(providerId))
				{
					node = _commandNodes[providerId];
					if (node.HasCommand(commandName))
					{
						return node.GetCommand(commandName);
					}
				}
				
				NodeId parent = _hierarchyProvider.GetParentForChild(providerId);
				if (parent == null)
				{
					// Unlike HasCommandInHierarchy, reaching the root without a match throws. Use
					// HasCommandInHierarchy first to avoid the exception.
					throw new System.ArgumentException("Command " + commandName + " not available in hierarchy");
				}
				
				return GenericFindCommandInHierarchy(parent, commandName);
			}
			else
			{
				throw new System.ArgumentException("id must be known: " + providerId);
			}
		}
		
		/// <summary>
		/// The direct variants look only at the node itself and never at its parents.
		/// </summary>
		protected internal virtual bool GenericHasCommandDirect(NodeId providerId, String commandName)
		{
			if (GenericIsKnownId(providerId))
			{
				CommandNode node = null;
				if (_commandNodes.ContainsKey(providerId))
				{
					node = _commandNodes[providerId];
					return node.HasCommand(commandName);
				}
				
				return false;
			}
			else
			{
				throw new System.ArgumentException("id must be known: " + providerId);
			}
		}
		
		protected internal virtual Command GenericGetCommandDirect(NodeId providerId, String commandName)
		{
			if (GenericIsKnownId(providerId))
			{
				CommandNode node = null;
				if (_commandNodes.ContainsKey(providerId))
				{
					node = _commandNodes[providerId];
				}
				else
				{
					// GetCommandDirect throws both when the node has no commands at all and when
					// the name is missing.
					throw new System.ArgumentException("Command " + commandName + " not available for id " + providerId);
				}


                if (node.HasCommand(commandName))
				{
					return node.GetCommand(commandName);
				}
				else
				{
					throw new System.ArgumentException("Command " + commandName + " not available for id " + providerId);
				}
			}
			else
			{
				throw new System.ArgumentException("id must be known: " + providerId);
			}
		}
		
		#region IDialogCommandManager Members
		
		/// <inheritdoc />
		public void RegisterCommand(NodeId providerId, Command cmd)
		{
			// The interface members below only forward to the virtual Generic… methods.
			GenericRegisterCommand(providerId, cmd);
		}
		
		/// <inheritdoc />
		public void UnregisterCommand(NodeId providerId, Command cmd)
		{
			GenericUnregisterCommand(providerId, cmd);
		}

		#endregion
		
		#region IDialogCommandProvider Members
		
		/// <inheritdoc />
		public bool HasCommandInHierarchy(NodeId providerId, String commandName)
		{
			return GenericHasCommandInHierarchy(providerId, commandName);
		}
		
		/// <inheritdoc />
		public Command FindCommandInHierarchy(NodeId providerId, String commandName)
		{
			return GenericFindCommandInHierarchy(providerId, commandName);
		}
		
		/// <inheritdoc />
		public bool HasCommandDirect(NodeId providerId, String commandName)
		{
			return GenericHasCommandDirect(providerId, commandName);
		}
		
		/// <inheritdoc />
		public Command GetCommandDirect(NodeId providerId, String commandName)
		{
			return GenericGetCommandDirect(providerId, commandName);
		}
		
		/// <inheritdoc />
		public bool IsKnownId(NodeId providerId)
		{
			return GenericIsKnownId(providerId);
		}
		
		#endregion
	}
}
