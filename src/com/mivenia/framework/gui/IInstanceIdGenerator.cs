/*
 * Single-method contract that returns a new instance id as a string.
 */
namespace com.mivenia.framework.gui {
	public interface IInstanceIdGenerator {
		string GetNewUniqueInstanceId();
	}
}
