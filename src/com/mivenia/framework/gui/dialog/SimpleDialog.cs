namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Dialog without own data to save: shows data and starts actions.
	/// </summary>
	public class SimpleDialog : DialogBase
	{
	}
}
