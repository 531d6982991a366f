/*
 * Callback contract with one method per hierarchy change: root added, root removed, child added,
 * child removed.
 */
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IHierarchyProviderListener {
		void RootAdded(NodeId rootId);
		void RootRemoved(NodeId rootId);
		void ChildAdded(NodeId parentId, NodeId childId);
		void ChildRemoved(NodeId parentId, NodeId childId);
	}
}
