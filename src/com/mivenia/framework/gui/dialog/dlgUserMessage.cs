using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.gui.message;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Message box of the message service: a message with OK, or a question with Yes/No,
	/// an icon by severity and an optional "don't show this message again" check box.
	/// </summary>
	public class dlgUserMessage : Form
	{
		private readonly CheckBox _chkSuppress = new CheckBox();

		/// <summary>
		/// Message box with topic and message given as resource ids.
		/// </summary>
		public dlgUserMessage(string resIdTopic, string resIdMessage, MessageType type, Severity severity, string helpLink)
			: this(resIdTopic, resIdMessage, true, type, severity)
		{
		}

		/// <param name="resourceIds">True if topic and message are resource ids, false for plain text.</param>
		public dlgUserMessage(string topic, string message, bool resourceIds, MessageType type, Severity severity)
		{
			IResourceManager resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
			Text = resourceIds ? resMgr.GetLabel(topic) : topic;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(400, 150);

			PictureBox icon = new PictureBox();
			icon.SetBounds(12, 12, 32, 32);
			icon.Image = GetIcon(type, severity).ToBitmap();
			Label lblMessage = new Label();
			lblMessage.SetBounds(56, 12, 332, 80);
			lblMessage.Text = resourceIds ? resMgr.GetLabel(message) : message;
			_chkSuppress.SetBounds(12, 116, 200, 24);
			_chkSuppress.Text = resMgr.GetLabel("LBL_DONT_SHOW_AGAIN");
			Controls.AddRange(new Control[] { icon, lblMessage, _chkSuppress });

			if (type == MessageType.Question)
			{
				AcceptButton = AddButton(resMgr.GetLabel("LBL_YES"), DialogResult.Yes, 232);
				CancelButton = AddButton(resMgr.GetLabel("LBL_NO"), DialogResult.No, 313);
			}
			else
			{
				AcceptButton = CancelButton = AddButton(resMgr.GetLabel("LBL_OK"), DialogResult.OK, 313);
			}
		}

		private Button AddButton(string text, DialogResult result, int x)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.SetBounds(x, 116, 75, 24);
			Controls.Add(button);
			return button;
		}

		private static Icon GetIcon(MessageType type, Severity severity)
		{
			if (type == MessageType.Question)
			{
				return SystemIcons.Question;
			}
			switch (severity)
			{
				case Severity.Error:
					return SystemIcons.Error;
				case Severity.Warning:
					return SystemIcons.Warning;
			}
			return SystemIcons.Information;
		}

		/// <summary>
		/// Shows the "don't show this message again" check box.
		/// </summary>
		public bool EnableSuppressMessage
		{
			set { _chkSuppress.Visible = value; }
		}

		/// <summary>
		/// True if the user ticked "don't show this message again".
		/// </summary>
		public bool SuppressThisMessage
		{
			get { return _chkSuppress.Checked; }
		}
	}
}
