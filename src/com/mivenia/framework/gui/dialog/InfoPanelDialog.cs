/*
 * Builds a panel docked at the bottom of the dialog, holding five stacked labels, and shows each
 * text through a property whose setter turns a resource id into its label. MinimizeInfoPanel hides
 * or shows the panel and tells listeners through InfoPanelSizeChange.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Dialog with an info panel at its bottom showing the step description and the help,
	/// info, warning and error text of the field the user works on. Texts may be resource ids.
	/// </summary>
	public class InfoPanelDialog : DialogBase, IInfoPanelDialog
	{
		private readonly Panel _infoPanel = new Panel();
		private readonly Label _lblStepDescription = new Label();
		private readonly Label _lblHilfe = new Label();
		private readonly Label _lblInfo = new Label();
		private readonly Label _lblWarnung = new Label();
		private readonly Label _lblError = new Label();

		public event InfoPanelSizeChangeEvent InfoPanelSizeChange;

		public InfoPanelDialog()
		{
			_infoPanel.Dock = DockStyle.Bottom;
			_infoPanel.Height = 100;
			_lblStepDescription.Font = new Font(Font, FontStyle.Bold);
			_lblWarnung.ForeColor = Color.DarkOrange;
			_lblError.ForeColor = Color.Red;
			// Top-docked controls added later are docked first, so the step description, added
			// last, sits at the top and the error label at the bottom.
			foreach (Label label in new Label[] { _lblError, _lblWarnung, _lblInfo, _lblHilfe, _lblStepDescription })
			{
				label.Dock = DockStyle.Top;
				label.AutoSize = true;
				_infoPanel.Controls.Add(label);
			}
			Controls.Add(_infoPanel);
		}

		public string WizardStepDescription
		{
			get { return _lblStepDescription.Text; }
			set { _lblStepDescription.Text = Translate(value); }
		}

		public string FeldHilfe
		{
			get { return _lblHilfe.Text; }
			set { _lblHilfe.Text = Translate(value); }
		}

		public string FeldInfo
		{
			get { return _lblInfo.Text; }
			set { _lblInfo.Text = Translate(value); }
		}

		public string FeldWarnung
		{
			get { return _lblWarnung.Text; }
			set { _lblWarnung.Text = Translate(value); }
		}

		public string FeldError
		{
			get { return _lblError.Text; }
			set { _lblError.Text = Translate(value); }
		}

		private static string Translate(string text)
		{
			// Null or empty clears the label without a lookup. The getters return the looked-up
			// text, not the id.
			return string.IsNullOrEmpty(text) ? "" : _resMgr.GetLabel(text);
		}

		public void MinimizeInfoPanel(bool bMinimize)
		{
			// Only visibility changes; the height of 100 is kept for when the panel is shown
			// again.
			_infoPanel.Visible = !bMinimize;
			if (InfoPanelSizeChange != null)
			{
				InfoPanelSizeChange(bMinimize);
			}
		}

		void IInfoPanelDialog.Focus()
		{
			Focus();
		}
	}
}
