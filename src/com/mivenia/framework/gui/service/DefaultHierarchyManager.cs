using System;
using System.Collections;
using System.Collections.Generic;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Most generic, probably useless implementation of a 
	/// HierarchyManager.
	/// </summary>
	public class DefaultHierarchyManager : IHierarchyManager
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(DefaultHierarchyManager));
		
		private IDictionary _parents;
		private IDictionary _children;
		private IList _rootNodes;

		private IList _listeners;

        /// <summary>
		/// Create default hierarchy manager instance.
		/// </summary>
		public DefaultHierarchyManager() 
		{
			_parents = new Hashtable();
			_children = new Hashtable();
			_rootNodes = new List<NodeId>();
			
			_listeners = new ArrayList();
		}

		#region HierarchyManager implementation

		/// <summary>
		/// Determine if the id is a known node.
		/// </summary>
		/// <param name="id">The id of the node.</param>
		/// <returns>true if the id belongs to a known node, false if not.</returns>
		public virtual bool IsKnownNode(NodeId id)
		{
			lock(this) 
			{
				return _parents.Contains(id);
			}
		}	

		/// <summary>
		/// Add the root node.
		/// </summary>
		/// <param name="rootId">The id of the node to be added.</param>
		/// <exception cref="ArgumentException">Thrown if the id is null or node is already
		/// part of this hierarchy.</exception>
		public virtual void AddRoot(NodeId rootId)
		{
			lock(this) 
			{
				if(rootId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(IsKnownNode(rootId)) 
				{
					throw new ArgumentException("Node already contained: " + rootId);
				}
				_parents[rootId] = null;
				_rootNodes.Add(rootId);
				FireRootAdded(rootId);
			}
		}	

		/// <summary>
		/// Remove the root node.
		/// </summary>
		/// <param name="rootId">The id of the node to be removed.</param>
		/// <exception cref="ArgumentException">Thrown if the node is not part of this
		/// hierarchy or has children.</exception>
		public virtual void RemoveRoot(NodeId rootId) 
		{
			lock(this) 
			{
				if(rootId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(!IsKnownNode(rootId)) 
				{
					throw new ArgumentException("Node not contained: " + rootId);
				}
				if(_parents[rootId] != null) 
				{
					throw new ArgumentException("Node already has a parent: " + rootId);
				}
				IList children = (IList) _children[rootId];
				if(children != null) 
				{
					throw new ArgumentException("Node " + rootId + 
						" has children, remove them first! Children: " + children.Count);
				}
				_parents.Remove(rootId);
				_rootNodes.Remove(rootId);
				FireRootRemoved(rootId);
			}
		}	

		/// <summary>
		/// Get the root nodes in this hierarchy.
		/// </summary>
		/// <returns>The root nodes in this hierarchy, an empty list if there are 
		/// none.</returns> 
		public virtual List<NodeId> GetRootNodes() 
		{
			lock(this)
			{
				List<NodeId> nodes = new List<NodeId>();
				foreach(NodeId id in _rootNodes) 
				{
					nodes.Add(id);
				}
				return nodes;
			}
		}

		/// <summary>
		/// Add the child node to the parent.
		/// </summary>
		/// <param name="parentId">The id of the node that is supposed to be the parent
		/// of the child node.</param>
		/// <param name="childId">The id of the node that is/ will be added as child node.</param>
		/// <exception cref="ArgumentException">Thrown if the id is null or node is already
		/// part of this hierarchy.</exception>
		public virtual void AddChild(NodeId parentId, NodeId childId)
		{
			lock(this)
			{
				if(parentId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(childId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(IsKnownNode(childId)) 
				{
					throw new ArgumentException("Node " + childId + 
						" already contained in parent " + GetParentForChild(childId));
				}
				if(!IsKnownNode(parentId)) 
				{
					throw new ArgumentException("Parent does not exist: " + parentId);
				}
				IList children = (IList) _children[parentId];
				if(children == null) 
				{
					children = new ArrayList();
					_children[parentId] = children;
				}
				children.Add(childId);
				_parents[childId] = parentId;
				FireChildAdded(parentId, childId);
			}		
		}

		/// <summary>
		/// Get the children for parent.
		/// </summary>
		/// <param name="parentId">The id to get the children of.</param>
		/// <returns>The children of the node, an empty list if there are none.</returns> 
		/// <exception cref="ArgumentException">Thrown if the id is null or the node with
		/// the specified id is not known.</exception>
		public virtual List<NodeId> GetChildren(NodeId parentId)
		{
			lock(this) 
			{
				if(parentId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(!IsKnownNode(parentId)) 
				{
					throw new ArgumentException("Parent node does not exist!");
				}
				IList children = (IList) _children[parentId];
				if(children == null) 
				{
					return new List<NodeId>();
				}
                List<NodeId> childIds = new List<NodeId>();
				foreach(NodeId childId in children) 
				{
					childIds.Add(childId);
				}
				return childIds;
			}
		}

		/// <summary>
		/// Get the parent for the child node.
		/// </summary>
		/// <param name="id">The id of the node to get the parent for.</param>
		/// <returns>The parent of the node, null if the node has none.</returns> 
		/// <exception cref="ArgumentException">Thrown if the id is null or the node with
		/// the specified id is not known.</exception>
		public virtual NodeId GetParentForChild(NodeId id)
		{
			lock(this) 
			{
				if(id == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(!IsKnownNode(id)) 
				{
					throw new ArgumentException("Node not contained!");
				}
				return ((NodeId) _parents[id]);
			}
		}

		/// <summary>
		/// Remove the child node from the parent.
		/// </summary>
		/// <param name="parentId">The id of the parent node, to remove the child from.</param>
		/// <param name="childId">The id of the node to be removed.</param>
		/// <exception cref="ArgumentException">Thrown if the id is null or the node with the
		/// given id is not part of this hierarchy.</exception>
		public virtual void RemoveChild(NodeId parentId, NodeId childId) 
		{
			lock(this) 
			{
				if(parentId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(!IsKnownNode(parentId)) 
				{
					throw new ArgumentException("Parent node not contained: " + parentId);
				}
				if(childId == null) 
				{
					throw new ArgumentException("Null nodes not supported!");
				}
				if(!IsKnownNode(childId)) 
				{
					throw new ArgumentException("Node does not exist: " + childId);
				}
				if(!parentId.Equals(_parents[childId])) 
				{
					throw new ArgumentException("Parent node of the node: " + childId + 
						" to be removed " + parentId + " is not the same as the parent node " + 
						"currently containing this node " + GetParentForChild(childId));
				}
				IList children = (IList) _children[childId];
				if(children != null) 
				{
					throw new ArgumentException("Node " + childId + 
						" has children, remove them first! Children: " + children.Count);
				}
				IList currentChildren = (IList) _children[parentId];
				currentChildren.Remove(childId);
				if(currentChildren.Count == 0) 
				{
					_children.Remove(parentId);
				}
				_parents.Remove(childId);
				FireChildRemoved(parentId, childId);
			}		
		}
		
		/// <summary>
		/// Add listener that listens to structural changes in the hierarchy manager.
		/// </summary>
		/// <param name="listener">Listener to be notified on structural changes.</param>
		public virtual void AddHierarchyProviderListener(IHierarchyProviderListener listener)
		{
			lock(_listeners.SyncRoot) 
			{
				_listeners.Add(listener);
			}
		}

		/// <summary>
		/// Remove listener from kit.
		/// </summary>
		/// <param name="listener">Listener that gets removed.</param>
		public virtual void RemoveHierarchyProviderListener(IHierarchyProviderListener listener)
		{
			lock(_listeners.SyncRoot) 
			{
				_listeners.Remove(listener);
			}
		}

		/// <summary>
		/// Fire event if root node has been added.
		/// </summary>
		/// <param name="rootId">The root node that got added.</param>
		protected internal virtual void FireRootAdded(NodeId rootId)
		{
			lock(_listeners.SyncRoot) 
			{
				foreach(IHierarchyProviderListener listener in _listeners)
				{
					listener.RootAdded(rootId);
				}
			}
		}

		/// <summary>
		/// Fire event if node has been removed.
		/// </summary>
		/// <param name="rootId">The node that has been removed.</param>
		protected internal virtual void FireRootRemoved(NodeId rootId)
		{
			lock(_listeners.SyncRoot) 
			{
				foreach(IHierarchyProviderListener listener in _listeners)
				{
					listener.RootRemoved(rootId);
				}
			}
		}

		/// <summary>
		/// Fire event if child node has been added.
		/// </summary>
		/// <param name="parentId">The parent of the node that got added.</param>
		/// <param name="childId">The node that got added.</param>
		protected internal virtual void FireChildAdded(NodeId parentId, NodeId childId)
		{
			lock(_listeners.SyncRoot) 
			{
				foreach(IHierarchyProviderListener listener in _listeners)
				{
					listener.ChildAdded(parentId, childId);
				}
			}
		}

		/// <summary>
		/// Fire event if child node has been removed.
		/// </summary>
		/// <param name="parentId">The parent of the node that has been removed.</param>
		/// <param name="childId">The node that has been removed.</param>
		protected internal virtual void FireChildRemoved(NodeId parentId, NodeId childId)
		{
			lock(_listeners.SyncRoot) 
			{
				foreach(IHierarchyProviderListener listener in _listeners)
				{
					listener.ChildRemoved(parentId, childId);
				}
			}
		}

		/// <summary>
		/// Dispose this instance.
		/// </summary>
		public virtual void Dispose()
		{
		}
		
		#endregion
	}
}
