/*
 * Read side of the NodeId hierarchy: whether a node is known, a parent's children, a child's
 * parent, the root list, and the adding or removing of listeners for changes.
 */
using System.Collections.Generic;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IHierarchyProvider {
		bool IsKnownNode(NodeId id);
		List<NodeId> GetChildren(NodeId parentId);
		NodeId GetParentForChild(NodeId id);
		List<NodeId> GetRootNodes();
		void AddHierarchyProviderListener(IHierarchyProviderListener listener);
		void RemoveHierarchyProviderListener(IHierarchyProviderListener listener);
	}
}
