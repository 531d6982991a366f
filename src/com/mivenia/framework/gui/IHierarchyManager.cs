/*
 * Write side of the node hierarchy: adds and removes root nodes and parent-child links by NodeId.
 */
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui {
	public interface IHierarchyManager : IHierarchyProvider {
		void AddRoot(NodeId rootId);
		void RemoveRoot(NodeId rootId);
		void AddChild(NodeId parentId, NodeId childId);
		void RemoveChild(NodeId parentId, NodeId childId);
	}
}
