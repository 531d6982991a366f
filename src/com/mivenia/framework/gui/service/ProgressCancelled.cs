/*
 * Declares a (sender, EventArgs) delegate, the type of IProgressbarService.Cancelled.
 */
using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.service {
	public delegate void ProgressCancelled(object sender, System.EventArgs e);
}
