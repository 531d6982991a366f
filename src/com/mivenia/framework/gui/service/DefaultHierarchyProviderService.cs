using System;
using System.Collections.Generic;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Default HierachyProviderService, wraps a hierarchy provider.
	/// </summary>
	public class DefaultHierarchyProviderService : IApplicationService, IHierarchyProviderService
	{
		private IHierarchyProvider _hierarchyProvider;

		/// <summary>
		/// Create default hierarchy provider service.
		/// </summary>
		/// <param name="hierarchyProvider">Delegate.</param>
		public DefaultHierarchyProviderService(IHierarchyProvider hierarchyProvider)
		{
			_hierarchyProvider = hierarchyProvider;
		}

		/// <summary>
		/// Determine if the id is a known node.
		/// </summary>
		/// <param name="id">The id of the node.</param>
		/// <returns>true if the id belongs to a known node, false if not.</returns>
		public virtual bool IsKnownNode(NodeId id)
		{
			return _hierarchyProvider.IsKnownNode(id);
		}

		/// <summary>
		/// Get the children for parent.
		/// </summary>
		/// <param name="parentId">The id to get the children of.</param>
		/// <returns>The children of the node, an empty list if there are none.</returns> 
		/// <exception cref="ArgumentException">Thrown if the id is null or the node with the
		/// given id is not known.</exception>
		public virtual List<NodeId> GetChildren(NodeId parentId)
		{
			return _hierarchyProvider.GetChildren(parentId);
		}

		/// <summary>
		/// Get the parent for the child node.
		/// </summary>
		/// <param name="id">The id of the node to get the parent for.</param>
		/// <returns>The parent of the node, null if the node has none.</returns> 
		/// <exception cref="ArgumentException">Thrown if the id is null or the node with the 
		/// given id is not part of this hierarchy.</exception>
		public virtual NodeId GetParentForChild(NodeId id)
		{
			return _hierarchyProvider.GetParentForChild(id);
		}

		/// <summary>
		/// Get the root nodes in this hierarchy.
		/// </summary>
		/// <returns>The root nodes in this hierarchy, an empty list if there are 
		/// none.</returns> 
		public virtual List<NodeId> GetRootNodes()
		{
			return _hierarchyProvider.GetRootNodes();
		}

		/// <summary>
		/// Add listener that listens to structural changes in the hierarchy manager.
		/// </summary>
		/// <param name="listener">Listener to be notified on structural changes.</param>
		public virtual void AddHierarchyProviderListener(IHierarchyProviderListener listener)
		{
			_hierarchyProvider.AddHierarchyProviderListener(listener);
		}

		/// <summary>
		/// Remove listener from kit.
		/// </summary>
		/// <param name="listener">Listener that gets removed.</param>
		public virtual void RemoveHierarchyProviderListener(IHierarchyProviderListener listener)
		{
			_hierarchyProvider.RemoveHierarchyProviderListener(listener);
		}
	}
}
