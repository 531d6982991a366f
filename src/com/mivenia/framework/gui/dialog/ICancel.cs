namespace com.mivenia.framework.gui.dialog
{
	/**
	 * Interface for dialogs having a cancel button
	 */

	public interface ICancel
	{
		/// <summary>
		/// Method for canceling the dialog tasks
		/// </summary>
		/// <returns>true if cancel was succesfull</returns>
		bool CancelDialog(bool silent);

		/**
		 * Method for refreshing the dialog and regarding the
		 * recently stored task or autocanceling the dialog
		 */
		void ReloadDialog();
	}
}
