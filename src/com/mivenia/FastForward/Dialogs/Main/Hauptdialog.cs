/*
 * Builds the main window and wires the program's services before any page exists: the constructor
 * registers the window with the dialog manager, builds the controls, registers the message,
 * progress, page-switch and Outlook services, then lists every page with a factory. Pages are
 * created lazily in ShowPage on the first switch to their name, cached in _pages and re-created if
 * disposed. ShowPage also sets the manager's CurrentDialog, which SaveDocument later reads to save
 * the visible page. Navigation buttons stay in step with DialogManagerBase.EnableDialog through
 * the DialogEnablingChanged event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Adapters;
using com.mivenia.FastForward.Constants;
using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.FastForward.Dialogs.Export;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Dialogs.Diagnose;
using com.mivenia.FastForward.Dialogs.Einstellungen;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Dialogs.Service;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Services;

namespace com.mivenia.FastForward.Dialogs.Main
{
	/// <summary>
	/// FastForward's main window: one navigation entry per page, the page shown inside the window,
	/// the save button (command SAVEDOCUMENT) and the status bar with message and progress services.
	/// </summary>
	public class Hauptdialog : DialogBase, IDialogWechselService
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(Hauptdialog));

		/// <summary>
		/// Page name to factory, for every page, including pages that have no navigation button.
		/// </summary>
		private readonly Dictionary<string, Func<DialogBase>> _pageFactories = new Dictionary<string, Func<DialogBase>>();
		/// <summary>
		/// Pages created so far, by name; an entry is replaced once its page has been disposed.
		/// </summary>
		private readonly Dictionary<string, DialogBase> _pages = new Dictionary<string, DialogBase>();
		private readonly Dictionary<string, ToolStripButton> _navigation = new Dictionary<string, ToolStripButton>();

		private ToolStrip _toolStrip;
		private ToolStripButton _btnSave;
		private Panel _pnlPage;
		private StatusStrip _statusStrip;
		private ToolStripStatusLabel _lblStatus;
		private ToolStripProgressBar _progressBar;
		private ToolStripStatusLabel _lblCancel;

		public Hauptdialog(NodeId rootId)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogManager.Instanz.AddChild(rootId, Id);
				DialogManager.Instanz.MainDialog = this;
				// Must run before the services below, which are handed the status label, progress
				// bar and cancel label it creates.
				InitializeComponent();

				_messageService = new MessageService(_lblStatus, this);
				_messageService.LoadSuppressedMessages(SuppressedMessagesFile);
				RegisterService<IMessageService>(_messageService);
				RegisterService<IProgressbarService>(new ProgressbarService(_progressBar, _lblCancel, this));
				RegisterService<IDialogWechselService>(this);
				RegisterService<IFastForwardCommonFunctionsService>(new FastForwardCommonFunctionsService());

				IEinstellungenDTOService einstellungen = new EinstellungenDtoService(DialogManager.Instanz.GetRootService<ISettings>());
				DialogManager.Instanz.RegisterRootService<IEinstellungenDTOService>(einstellungen);
				einstellungen.ConfigureMailer();
				DialogManager.Instanz.RegisterRootService<INetworkConnectionAvailability>(new NetworkConnectionAvailability());
				DialogManager.Instanz.RegisterRootService<ICurrentBOService>(new CurrentBOService());
				RegisterService<IOutlookAdapter>(new OutlookAdapter(DialogManager.Instanz.GetRootService<ISettings>()));

				SupportMailDtoService supportMail = new SupportMailDtoService(new SupportMail_Dto());
				RegisterService<ISupportMailDTOService>(supportMail);

				// AddPage adds to _toolStrip, so every call must come after InitializeComponent.
				AddPage(DialogManager.Dialoge.Outlook, () => new dlgOutlook(), true);
				foreach (FastForwardDialogNames.FastForwardDialog bo in dlgOutlook.Exporte)
				{
					// Each lambda captures this per-iteration copy, so each wizard page gets its
					// own kind and not whatever the loop variable holds last.
					FastForwardDialogNames.FastForwardDialog kind = bo;
					AddPage(kind.ToString(), () => new dlgExport(kind), false);
				}
				AddPage(DialogManager.Dialoge.Stapelverarbeitung, () => new dlgExport(FastForwardDialogNames.FastForwardDialog.Batch), true);
				AddPage(DialogManager.Dialoge.Einstellungen, () => new dlgEinstellungen(), true);
				AddPage(DialogManager.Dialoge.Diagnose, () => new dlgDiagnose(), true);
				// Every dlgSendlog instance, including one re-created after disposal, binds to the
				// same support-mail DTO registered above.
				AddPage(DialogManager.Dialoge.SendLog, () => { dlgSendlog d = new dlgSendlog(); d.DataSource = supportMail.SupportMail_Dto; return d; }, false);
				AddPage(DialogManager.Dialoge.Registrieren, () => new dlgRegister(), true);

				// Stores to the same file the suppressed messages were loaded from in this
				// constructor.
				FormClosed += delegate { _messageService.StoreSuppressedMessages(SuppressedMessagesFile); };
				DialogManager.Instanz.DialogEnablingChanged += new DialogEnablingChangedEvent(EnableNavigation);
				// A new delegate over the same target and method is equal to the subscribed one,
				// so this removal detaches the handler.
				Disposed += delegate { DialogManager.Instanz.DialogEnablingChanged -= new DialogEnablingChangedEvent(EnableNavigation); };
				Load += delegate { Dialogwechsel(DialogManager.Dialoge.Outlook.ToString()); };
			}
		}

		private static string SuppressedMessagesFile
		{
			get { return Path.Combine(Io.ApplicationPath, FastForwardConstants.FileNameSuppressedMessages); }
		}

		/// <summary>
		/// Adds the navigation entry of a page; the page is created when the user first goes there.
		/// </summary>
		private void AddPage(DialogManager.Dialoge page, Func<DialogBase> create, bool navigation)
		{
			AddPage(page.ToString(), create, navigation);
		}

		private void AddPage(string name, Func<DialogBase> create, bool navigation)
		{
			// A name registered again keeps only its latest factory.
			_pageFactories[name] = create;
			if (navigation)
			{
				ToolStripButton button = new ToolStripButton(_resMgr.GetLabel(name));
				button.Name = "_btn" + name;
				button.Click += delegate { Dialogwechsel(name); };
				// Inserting at the count of buttons so far puts the navigation buttons in
				// registration order, in front of the separator and the save button; for example
				// Outlook goes to 0 and Stapelverarbeitung to 1, while the six export kinds and
				// SendLog take no slot.
				_toolStrip.Items.Insert(_navigation.Count, button);
				_navigation[name] = button;
			}
		}

		/// <summary>
		/// DialogManagerBase.EnableDialog: enables or disables the navigation entry of the page of that name.
		/// </summary>
		private void EnableNavigation(string dialogName, bool enable)
		{
			ToolStripButton button;
			// Names that have no navigation button, such as the sub-dialog names in
			// DialogConstants, are ignored.
			if (_navigation.TryGetValue(dialogName, out button))
			{
				button.Enabled = enable;
			}
		}

		protected override void AddCommands()
		{
			using (LogManager.GetTracer(_logger))
			{
				base.AddCommands();
				AddCommand("SAVEDOCUMENT", _btnSave, "Click");
			}
		}

		[CommandHandler("SAVEDOCUMENT")]
		public void SaveDocument(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Pages that don't implement ISave make the save button do nothing.
				ISave page = DialogManager.Instanz.CurrentDialog as ISave;
				if (page != null)
				{
					page.SaveDialog();
				}
			}
		}

		bool IDialogWechselService.Dialogwechsel(string dialogName)
		{
			return ShowPage(dialogName, null);
		}

		bool IDialogWechselService.Dialogwechsel(string dialogName, string controlToFocus)
		{
			return ShowPage(dialogName, controlToFocus);
		}

		private bool ShowPage(string dialogName, string controlToFocus)
		{
			using (LogManager.GetTracer(_logger))
			{
				Func<DialogBase> create;
				// Unknown names are logged and return false, so callers can tell that no switch
				// happened.
				if (!_pageFactories.TryGetValue(dialogName, out create))
				{
					_logger.Warn("Unbekannter Dialog: " + dialogName);
					return false;
				}

				DialogBase page;
				// True when the page has never been built or was disposed; both cases go through
				// the factory again.
				bool created = !_pages.TryGetValue(dialogName, out page) || page.IsDisposed;
				if (created)
				{
					page = create();
					// A Form can only be added as a child control once it is no longer top-level.
					page.TopLevel = false;
					page.FormBorderStyle = FormBorderStyle.None;
					page.Dock = DockStyle.Fill;
					_pnlPage.Controls.Add(page);
					_pages[dialogName] = page;
				}

				// SaveDocument finds the page to save through CurrentDialog, so it is set on every
				// switch, not just on creation.
				DialogManager.Instanz.CurrentDialog = page;
				DialogManager.Instanz.ActiveDialog = page;
				page.Show();
				if (created)
				{
					// the labels of a page are only set by its language reaction
					page.LanguageChangedEvent_Reaction();
				}
				page.BringToFront();
				// the page is entered when shown (Mono raises no Enter for a form inside a form)
				typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
				foreach (KeyValuePair<string, ToolStripButton> entry in _navigation)
				{
					// Checks only the button of the page shown; a page without a button leaves
					// every button unchecked.
					entry.Value.Checked = entry.Key == dialogName;
				}

				// The page's own FocusControl is tried first; only if it returns false is the
				// control looked up by name in all nested controls, and the first match gets
				// focus.
				if (!string.IsNullOrEmpty(controlToFocus) && !page.FocusControl(controlToFocus))
				{
					Control[] found = page.Controls.Find(controlToFocus, true);
					if (found.Length > 0)
					{
						found[0].Focus();
					}
				}
				// A control name that can't be found leaves the focus where it is and still counts
				// as a successful switch.
				return true;
			}
		}

		private void InitializeComponent()
		{
			_toolStrip = new ToolStrip();
			_btnSave = new ToolStripButton();
			_pnlPage = new Panel();
			_statusStrip = new StatusStrip();
			_lblStatus = new ToolStripStatusLabel();
			_progressBar = new ToolStripProgressBar();
			_lblCancel = new ToolStripStatusLabel();
			SuspendLayout();

			_toolStrip.Name = "_toolStrip";
			_toolStrip.Items.Add(new ToolStripSeparator());
			_toolStrip.Items.Add(_btnSave);
			_btnSave.Name = "_btnSave";
			_btnSave.Text = _resMgr.GetLabel("Speichern");
			_pnlPage.Name = "_pnlPage";
			_pnlPage.Dock = DockStyle.Fill;
			_statusStrip.Name = "_statusStrip";
			_statusStrip.Items.AddRange(new ToolStripItem[] { _lblStatus, _progressBar, _lblCancel });
			_lblStatus.Name = "_lblStatus";
			_lblStatus.Spring = true;
			_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_progressBar.Name = "_progressBar";
			_progressBar.Visible = false;
			_lblCancel.Name = "_lblCancel";
			_lblCancel.Visible = false;

			Controls.Add(_pnlPage);
			Controls.Add(_toolStrip);
			Controls.Add(_statusStrip);
			Name = "Hauptdialog";
			Text = "FastForward";
			ClientSize = new System.Drawing.Size(900, 640);
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
