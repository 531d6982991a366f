/*
 * Three command states; Enabled is 0 and so is the default value.
 */
namespace com.mivenia.framework.gui.command {
	public enum CommandStatus {
		Enabled = 0,
		Disabled = 1,
		Unavailable = 2
	}
}
