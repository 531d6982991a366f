using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;
using com.mivenia.FastForward.Dialogs.Constants;

namespace com.mivenia.FastForward.Dialogs.Export
{
	/// <summary>
	/// The start page ("Outlook"): one button per kind of Outlook item, opening the kind's export wizard.
	/// </summary>
	public class dlgOutlook : SimpleDialog
	{
		/// <summary>
		/// The kinds with an export wizard; each wizard is a page named after its kind.
		/// </summary>
		public static readonly FastForwardDialogNames.FastForwardDialog[] Exporte = new FastForwardDialogNames.FastForwardDialog[]
		{
			FastForwardDialogNames.FastForwardDialog.Termin,
			FastForwardDialogNames.FastForwardDialog.Serientermin,
			FastForwardDialogNames.FastForwardDialog.Kontakt,
			FastForwardDialogNames.FastForwardDialog.Notiz,
			FastForwardDialogNames.FastForwardDialog.Email,
			FastForwardDialogNames.FastForwardDialog.Aufgabe
		};

		private readonly FlowLayoutPanel _pnlExporte = new FlowLayoutPanel();

		public dlgOutlook()
		{
			_pnlExporte.Dock = DockStyle.Fill;
			_pnlExporte.FlowDirection = FlowDirection.TopDown;
			_pnlExporte.Padding = new Padding(12);
			foreach (FastForwardDialogNames.FastForwardDialog bo in Exporte)
			{
				string page = bo.ToString();
				Button button = new Button();
				button.Name = "_btn" + page;
				button.Width = 200;
				button.Click += delegate { Dialogwechsel(page); };
				_pnlExporte.Controls.Add(button);
			}
			Controls.Add(_pnlExporte);
			Name = "dlgOutlook";
		}

		public override void LanguageChangedEvent_Reaction()
		{
			foreach (Control button in _pnlExporte.Controls)
			{
				button.Text = _resMgr.GetLabel(button.Name.Substring(4));
			}
			base.LanguageChangedEvent_Reaction();
		}
	}
}
