/*
 * Holds no fields, so instances differ only by reference identity.
 */
namespace com.mivenia.framework.gui.service
{
	public class NodeId
	{
		public NodeId()
		{
		}


    }
}
