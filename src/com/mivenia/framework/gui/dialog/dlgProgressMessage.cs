using System;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Wait box shown by the message service while a long operation runs, optionally with a cancel button.
	/// </summary>
	public class dlgProgressMessage : Form
	{
		private readonly Label _lblMessage = new Label();
		private readonly ProgressBar _progressBar = new ProgressBar();
		private readonly Button _btnCancel = new Button();

		/// <summary>
		/// Raised when the user cancels the operation.
		/// </summary>
		public event ProgressMessageCancelledEvent ProgressMessageCancelled;

		/// <param name="topic">Title, a resource id if <paramref name="resourceIds"/>.</param>
		/// <param name="message">Text, a resource id if <paramref name="resourceIds"/>.</param>
		/// <param name="resourceIds">True if topic and message are resource ids.</param>
		/// <param name="allowCancel">True shows the cancel button.</param>
		public dlgProgressMessage(string topic, string message, bool resourceIds, bool allowCancel)
		{
			IResourceManager resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
			Text = resourceIds ? resMgr.GetLabel(topic) : topic;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 110);

			_lblMessage.Text = resourceIds ? resMgr.GetLabel(message) : message;
			_lblMessage.SetBounds(12, 12, 336, 36);
			_progressBar.Style = ProgressBarStyle.Marquee;
			_progressBar.SetBounds(12, 50, 336, 18);
			_btnCancel.Text = resMgr.GetLabel("LBL_CANCEL");
			_btnCancel.SetBounds(273, 76, 75, 24);
			_btnCancel.Visible = allowCancel;
			_btnCancel.Click += new EventHandler(_btnCancel_Click);
			Controls.AddRange(new Control[] { _lblMessage, _progressBar, _btnCancel });
		}

		private void _btnCancel_Click(object sender, EventArgs e)
		{
			if (ProgressMessageCancelled != null)
			{
				ProgressMessageCancelled();
			}
			Close();
		}
	}
}
