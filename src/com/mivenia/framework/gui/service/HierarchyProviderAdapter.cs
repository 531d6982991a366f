/*
 * Implements IHierarchyProviderListener with empty virtual handlers, so a subclass overrides only
 * the root or child events it needs and ignores the rest.
 */
namespace com.mivenia.framework.gui.service
{
	
	public class HierarchyProviderAdapter : IHierarchyProviderListener
	{
		public HierarchyProviderAdapter()
		{
		}


        #region IHierarchyProviderListener Members

        public virtual void RootAdded(NodeId rootId)
        {
        }

        public virtual void RootRemoved(NodeId rootId)
        {
        }

        /// <summary>
        /// Calling base from an override does nothing, because this version ignores both ids.
        /// </summary>
        public virtual void ChildAdded(NodeId parentId, NodeId childId)
        {
        }

        public virtual void ChildRemoved(NodeId parentId, NodeId childId)
        {
        }

        #endregion
    }
}
