namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Names of the commands every dialog knows.
	/// </summary>
	public enum EnumDialogCommands {
		CancelDialog
	}
}
