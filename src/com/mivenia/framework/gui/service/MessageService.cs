/*
 * Routes user-facing messages to four places: a status bar label with a browsable history, the
 * help and message fields of the active wizard or info-panel dialog, a modeless progress box, and
 * modal message dialogs. Status bar writes made off the UI thread are re-posted through
 * BeginInvoke on the thread-context control and run again on that thread. Most popup calls first
 * look in a map of suppressed messages, keyed by topic and message joined with '~'. On a hit they
 * return the stored result and note it on the status bar instead of showing a dialog.
 * LoadSuppressedMessages reads back the "key#result" lines that StoreSuppressedMessages writes.
 * The constructor needs DialogManagerBase.Instanz to already supply an IResourceManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.message;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Blendet Popup-Meldungen ein oder gibt diese auf der Statusleiste aus.
	/// </summary>
	public class MessageService : IMessageService
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(MessageService));

		/// <summary>
		/// Raised with the new history length after each recorded status message, and with 0 when
		/// the history is cleared.
		/// </summary>
		public event CountStatusbarMessagesChangedEvent CountStatusbarMessagesChanged;

		/// <summary>
		/// Raised when the progress box reports a cancel; the box's own event is relayed through
		/// msgBox_ProgressMessageCancelled.
		/// </summary>
		public event ProgressMessageCancelledEvent ProgressMessageCancelled;

		#region Variablen

		/// <summary>
		/// Only the most recently shown progress box is referenced, so HideProgressBox acts on that
		/// one alone.
		/// </summary>
		private dlgProgressMessage _progressBox;

		private ToolStripStatusLabel _statusMessage;
		/// <summary>
		/// Its InvokeRequired and BeginInvoke decide on which thread the status label is written.
		/// </summary>
		private Control _threadContext;
		private IResourceManager _resMgr;

		/// <summary>
		/// History of recorded status texts, oldest first; _idxMessage is the entry shown by
		/// prev/next navigation and is moved to the last entry on each new recording.
		/// </summary>
		private List<String> _lstStatusMessages = new List<String>();
		private int _idxMessage;
		/// <summary>
		/// Maps "topic~message" to the result returned instead of showing that popup.
		/// </summary>
		private Dictionary<string, MessageResult> _mapSuppressedMessageBoxes =
			new Dictionary<string, MessageResult>();
		#endregion

		#region Konstruktor
		/// <summary>
		/// The resource manager is fetched once here, so DialogManagerBase must be set up before
		/// this service is created.
		/// </summary>
		public MessageService(ToolStripStatusLabel statusLabel, Control threadContext)
		{
			using (LogManager.GetTracer(_logger))
			{
				_statusMessage = statusLabel;
				_threadContext = threadContext;
				_resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
			}
		}

		#endregion

		/// <summary>
		/// Rebuilds the pairs by splitting each key at '~', e.g. key "T~M" gives Topic "T" and
		/// Message "M"; a fresh list is built on every read.
		/// </summary>
		public List<MessageTopic> SuppressedMessages
		{
			get
			{
				List<MessageTopic> l = new List<MessageTopic>();
				foreach (string s in _mapSuppressedMessageBoxes.Keys)
				{
					string[] sParms = s.Split(new[] {'~'});
					MessageTopic msg = new MessageTopic(sParms[0], sParms[1]);
					l.Add(msg);
				}
				return l;
			}
		}

		#region Events

		/// <summary>
		/// The null check keeps the call from throwing when nothing is subscribed.
		/// </summary>
		private void OnCountMessagesChanged(int nMessages)
		{
			if (CountStatusbarMessagesChanged != null)
			{
				CountStatusbarMessagesChanged(nMessages);
			}
		}

		private void OnProgressMessageCancelled()
		{
			if (ProgressMessageCancelled != null)
			{
				ProgressMessageCancelled();
			}
		}

		#endregion

		#region Globale Einstellungen

		/// <summary>
		/// Write-only; sets the application-wide wait cursor flag, which affects every open form.
		/// </summary>
		public bool WaitCursor
		{
			set
			{
				Application.UseWaitCursor = value;
			}
		}

		#endregion

		/// <summary>
		/// Entries are merged into the current map, not swapped for it; a later line with the same
		/// key overwrites an earlier one. A missing file only logs a warning and leaves the map
		/// unchanged.
		/// </summary>
		public void LoadSuppressedMessages(String filename)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (File.Exists(filename))
				{
					_logger.Info("loading messages file=\"" + filename
												+
												"\" ==================================================");
					using (TextReader tr = new StreamReader(filename))
					{
						while (true)
						{
							String line = tr.ReadLine();
							if (line == null)
							{
								break;
							}
							// Splits at '#' and converts the second part with the MessageResult
							// type converter, e.g. "T~M#Yes" stores MessageResult.Yes under "T~M".
							String[] kv = line.Split(new[] {'#'});
							MessageResult mr =
								(MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult))
								                             .ConvertFromString(kv[1]);
							_mapSuppressedMessageBoxes[kv[0]] = mr;
						}
					}
				}
				else
				{
					_logger.Warn("configuration file \"" + filename
											 + "\" does not exist / first run ");
				}
			}
		}

		/// <summary>
		/// The StreamWriter creates or overwrites the file; each result is written by its enum
		/// name, which is the form LoadSuppressedMessages converts back.
		/// </summary>
		public void StoreSuppressedMessages(String filename)
		{
			using (LogManager.GetTracer(_logger))
			{
				_logger.Info("saving messages file=\"" + filename
											+
											"\" ==================================================");
				using (TextWriter tw = new StreamWriter(filename))
				{
					foreach (string s in _mapSuppressedMessageBoxes.Keys)
					{
						tw.WriteLine(s + "#" + _mapSuppressedMessageBoxes[s]);
					}
				}
			}
		}

		#region Statusbar Methoden

		/// <summary>
		/// Off the UI thread this only posts itself and returns, so the label is cleared later,
		/// asynchronously.
		/// </summary>
		public void StatusbarMessageClear()
		{
			using (LogManager.GetTracer(_logger))
			{
				if (_threadContext.InvokeRequired)
				{
					_threadContext.BeginInvoke(new StatusbarMessageClearDelegate(StatusbarMessageClear));
				}
				else
				{
					_statusMessage.Text = "";
				}
			}
		}

		/// <summary>
		/// Null or empty text clears the label without recording; otherwise the text is shown as
		/// given and recorded.
		/// </summary>
		public void StatusbarMessage_Plain(string s)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (s == null || s.Length == 0)
				{
					StatusbarMessageClear();
				}
				else
				{
					StatusbarMessage_Plain(s, true);
				}
			}
		}

		/// <summary>
		/// Like StatusbarMessage_Plain, but s is a resource id resolved to a label before display.
		/// </summary>
		public void StatusbarMessage(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (s == null || s.Length == 0)
				{
					StatusbarMessageClear();
				}
				else
				{
					StatusbarMessage(s, true);
				}
			}
		}

		/// <summary>
		/// If the resolved text equals what the label already shows, nothing changes, so repeating
		/// one message does not grow the history. A recorded message is appended, the count event
		/// fires, and navigation jumps to the newest entry.
		/// </summary>
		public void StatusbarMessage(String s, bool record)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (s == null || s.Length == 0)
				{
					StatusbarMessageClear();
				}
				else
				{
					if (_threadContext.InvokeRequired)
					{
						// The array matches StatusbarMessageDelegate's (s, record); the posted
						// call repeats the empty check on the UI thread.
						_threadContext.BeginInvoke(new StatusbarMessageDelegate(StatusbarMessage), new object[] {s, record});
					}
					else
					{
						// The duplicate check below compares resolved text, not the resource id.
						string message = _resMgr.GetLabel(s);
						if (_statusMessage.Text.Equals(message))
						{
							return;
						}
						_statusMessage.Text = message;
						if (record)
						{
							_lstStatusMessages.Add(message);
							OnCountMessagesChanged(_lstStatusMessages.Count);
							_idxMessage = _lstStatusMessages.Count - 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the resource-id version without label lookup; NoticeSuppressedMessage uses
		/// it because its text is already resolved.
		/// </summary>
		public void StatusbarMessage_Plain(String s, bool record)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (s == null || s.Length == 0)
				{
					StatusbarMessageClear();
				}
				else
				{
					if (_threadContext.InvokeRequired)
					{
						_threadContext.BeginInvoke(new StatusbarMessageDelegate(StatusbarMessage_Plain),
						                           new object[] {s, record});
					}
					else
					{
						if (_statusMessage.Text.Equals(s))
						{
							return;
						}
						_statusMessage.Text = s;
						if (record)
						{
							_lstStatusMessages.Add(s);
							OnCountMessagesChanged(_lstStatusMessages.Count);
							_idxMessage = _lstStatusMessages.Count - 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the history through it.
		/// </summary>
		public String[] StatusbarGetAllMessages()
		{
			using (LogManager.GetTracer(_logger))
			{
				return _lstStatusMessages.ToArray();
			}
		}

		/// <summary>
		/// Moves one entry forward but stays on the last one. With three entries and index 2 it
		/// keeps showing the third; with none it blanks the label. There is no thread marshalling
		/// here, so it must run on the UI thread.
		/// </summary>
		public void StatusbarShowNextMessage()
		{
			using (LogManager.GetTracer(_logger))
			{
				String s = "";
				if (_lstStatusMessages.Count > 0)
				{
					if (_idxMessage < _lstStatusMessages.Count - 1)
					{
						_idxMessage++;
					}
					s = _lstStatusMessages[_idxMessage];
				}
				_statusMessage.Text = s;
			}
		}

		/// <summary>
		/// Mirror of StatusbarShowNextMessage: steps back but stays at index 0, and blanks the
		/// label when the history is empty.
		/// </summary>
		public void StatusbarShowPrevMessage()
		{
			using (LogManager.GetTracer(_logger))
			{
				String s = "";
				if (_lstStatusMessages.Count > 0)
				{
					if (_idxMessage > 0)
					{
						_idxMessage--;
					}
					s = _lstStatusMessages[_idxMessage];
				}
				_statusMessage.Text = s;
			}
		}

		/// <summary>
		/// Resets label, history and index together and reports a count of 0.
		/// </summary>
		public void StatusbarClearMessages()
		{
			using (LogManager.GetTracer(_logger))
			{
				_statusMessage.Text = "";
				_lstStatusMessages.Clear();
				_idxMessage = 0;
				OnCountMessagesChanged(0);
			}
		}

		#endregion

		#region Input-Panel: Message Service Methods

		/// <summary>
		/// Only a WizardDialog or InfoPanelDialog receives the text; any other or no active dialog
		/// makes this a no-op.
		/// </summary>
		public void InfoPanelMessage(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase db = DialogManagerBase.Instanz.ActiveDialog;
				if (db is WizardDialog)
				{
					WizardDialog wzd = (WizardDialog)db;
					wzd.FeldHilfe = s;
				}
				if (db is InfoPanelDialog)
				{
					InfoPanelDialog ipd = (InfoPanelDialog)db;
					ipd.FeldHilfe = s;
				}
			}
		}

		/// <summary>
		/// Besides setting the step description, blanks the help, info, warning and error fields so
		/// nothing from the previous step remains.
		/// </summary>
		public void InfoPanelStepDescription(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase db = DialogManagerBase.Instanz.ActiveDialog;
				if (db is WizardDialog)
				{
					WizardDialog wzd = (WizardDialog)db;
					wzd.WizardStepDescription = s;
					wzd.FeldHilfe = "";
					wzd.FeldInfo = "";
					wzd.FeldWarnung = "";
					wzd.FeldError = "";
				}
				if (db is InfoPanelDialog)
				{
					InfoPanelDialog ipd = (InfoPanelDialog)db;
					ipd.WizardStepDescription = s;
					ipd.FeldHilfe = "";
					ipd.FeldInfo = "";
					ipd.FeldWarnung = "";
					ipd.FeldError = "";
				}
			}
		}

		/// <summary>
		/// Writes to the error field of the active wizard or info-panel dialog; other dialogs are
		/// ignored.
		/// </summary>
		public void InfoPanelError(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase db = DialogManagerBase.Instanz.ActiveDialog;
				if (db is WizardDialog)
				{
					WizardDialog wzd = (WizardDialog)db;
					wzd.FeldError = s;
				}
				if (db is InfoPanelDialog)
				{
					InfoPanelDialog ipd = (InfoPanelDialog)db;
					ipd.FeldError = s;
				}
			}
		}

		/// <summary>
		/// Writes to the warning field of the active wizard or info-panel dialog; other dialogs are
		/// ignored.
		/// </summary>
		public void InfoPanelWarning(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase db = DialogManagerBase.Instanz.ActiveDialog;
				if (db is WizardDialog)
				{
					WizardDialog wzd = (WizardDialog)db;
					wzd.FeldWarnung = s;
				}
				if (db is InfoPanelDialog)
				{
					InfoPanelDialog ipd = (InfoPanelDialog)db;
					ipd.FeldWarnung = s;
				}
			}
		}

		/// <summary>
		/// Writes to the info field of the active wizard or info-panel dialog; other dialogs are
		/// ignored.
		/// </summary>
		public void InfoPanelInfo(String s)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase db = DialogManagerBase.Instanz.ActiveDialog;
				if (db is WizardDialog)
				{
					WizardDialog wzd = (WizardDialog)db;
					wzd.FeldInfo = s;
				}
				if (db is InfoPanelDialog)
				{
					InfoPanelDialog ipd = (InfoPanelDialog)db;
					ipd.FeldInfo = s;
				}
			}
		}

		#endregion

		#region Eigene Progress-Box
		
		/// <summary>
		/// Manual start position is needed so the computed Location is honoured. Example: main
		/// dialog at X=100 with width 800 and a form width of 300 gives X = 100 + (800-300)/2 =
		/// 350; integer division drops odd pixels.
		/// </summary>
		private void CenterForm(Form form)
		{
			using (LogManager.GetTracer(_logger))
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Location = new Point(DialogManagerBase.Instanz.MainDialog.Location.X + (DialogManagerBase.Instanz.MainDialog.Width - form.Width)/2,
				                          DialogManagerBase.Instanz.MainDialog.Location.Y + (DialogManagerBase.Instanz.MainDialog.Height - form.Height)/2);
			}
		}

		/// <summary>
		/// ressourceId tells the dialog whether topic and message are resource ids or literal text.
		/// The box is shown modeless, and Update paints it at once before control returns to the
		/// caller.
		/// </summary>
		private void ShowProgress(String progressTopic, String progressMessage,
																			bool ressourceId, bool allowCancel)
		{
			_progressBox = new dlgProgressMessage(progressTopic, progressMessage, ressourceId,allowCancel);
			_progressBox.ProgressMessageCancelled += new ProgressMessageCancelledEvent(msgBox_ProgressMessageCancelled);
			CenterForm(_progressBox);
			_progressBox.Show();
			_progressBox.Update();
		}

		/// <summary>
		/// Literal-text variant; topic and message are shown without resource lookup.
		/// </summary>
		public void ShowProgress_Plain(String Topic, String Message, bool allowCancel)
		{
			using (LogManager.GetTracer(_logger))
			{
				ShowProgress(Topic, Message, false, allowCancel);
			}
		}

		/// <summary>
		/// Literal-text variant that always allows cancelling.
		/// </summary>
		public void ShowProgress_Plain(String Topic, String Message)
		{
			using (LogManager.GetTracer(_logger))
			{
				ShowProgress(Topic, Message, false, true);
			}
		}

		/// <summary>
		/// Returns quietly if no box was ever shown; otherwise marshals to the box's thread before
		/// closing it.
		/// </summary>
		public void HideProgressBox()
		{
			using (LogManager.GetTracer(_logger))
			{
				if (_progressBox == null)
				{
					return;
				}
				if (_progressBox.InvokeRequired)
				{
					_progressBox.BeginInvoke(new HideProgressBoxDelegate(HideProgressBox));
				}
				else
				{
					_progressBox.Close();
				}
			}
		}

		private void msgBox_ProgressMessageCancelled()
		{
			OnProgressMessageCancelled();
		}

		/// <summary>
		/// Resource-id variant; topic and message are resolved by the dialog.
		/// </summary>
		public void ShowProgress(String resIdTopic, String resIdMessage, bool allowCancel)
		{
			using (LogManager.GetTracer(_logger))
			{
				ShowProgress(resIdTopic, resIdMessage, true, allowCancel);
			}
		}

		/// <summary>
		/// Resource-id variant that always allows cancelling.
		/// </summary>
		public void ShowProgress(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				ShowProgress(resIdTopic, resIdMessage, true, true);
			}
		}

		#endregion

		#region Popup-Message-Box: Anzeigen von Nachrichten

		/// <summary>
		/// Overwrites any earlier entry for the pair. Later warning, info, question and generic
		/// popups for the same topic and message return defaultResult without showing a dialog.
		/// </summary>
		public void SuppressMessage(String resIdTopic, String resIdMessage, MessageResult defaultResult)
		{
			using (LogManager.GetTracer(_logger))
			{
				_logger.Info("stopping popup message (resIdMessage=" + resIdMessage
				             + " resIdTopic=" + resIdTopic + ") result=" + defaultResult);
				_mapSuppressedMessageBoxes[resIdTopic + "~" + resIdMessage] = defaultResult;
			}
		}

		public void UnSuppressAllMessages()
		{
			using (LogManager.GetTracer(_logger))
			{
				// The count is logged before Clear so it reports how many entries were dropped.
				_logger.Info("reenabling all " + _mapSuppressedMessageBoxes.Count + " popup messages");
				_mapSuppressedMessageBoxes.Clear();
			}
		}

		/// <summary>
		/// An unknown pair only logs a warning; the map stays unchanged.
		/// </summary>
		public void UnSuppressMessage(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				String sKey = resIdTopic + "~" + resIdMessage;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					_logger.Info("reenabling popup message (resIdMessage=" + resIdMessage + " resIdTopic="
					             + resIdTopic + ")");
					_mapSuppressedMessageBoxes.Remove(sKey);
				}
				else
				{
					_logger.Warn("popup message was not enabled (resIdMessage=" + resIdMessage
					             + " resIdTopic=" + resIdTopic + ")");
				}
			}
		}

		/// <summary>
		/// Returns the localized label of the stored result. An unsuppressed pair, or a stored
		/// result outside Cancel, No, Yes and OK, yields an empty string.
		/// </summary>
		public string ReturnValue(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				String sKey = resIdTopic + "~" + resIdMessage;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					MessageResult mr = _mapSuppressedMessageBoxes[sKey];
					_logger.Info("popup message active (resIdMessage=" + resIdMessage + " resIdTopic="
					             + resIdTopic + ") result=" + mr);
					switch (mr)
					{
						case MessageResult.Cancel:
							return _resMgr.GetLabel("LBL_CANCEL");
						case MessageResult.No:
							return _resMgr.GetLabel("LBL_NO");
						case MessageResult.Yes:
							return _resMgr.GetLabel("LBL_YES");
						case MessageResult.OK:
							return _resMgr.GetLabel("LBL_OK");
					}
				}
				else
				{
					_logger.Warn("popup message is not active (resIdMessage=" + resIdMessage + " resIdTopic="+ resIdTopic + ")");
				}
				return "";
			}
		}

		/// <summary>
		/// Puts the localized message and the result name on the status bar, e.g.
		/// "&lt;label&gt;-&gt;Yes". It is recorded, so skipped popups show up in the history.
		/// </summary>
		private void NoticeSuppressedMessage(String resIdMessage, MessageResult result)
		{
			StatusbarMessage_Plain(_resMgr.GetLabel(resIdMessage) + "->" + result, true);
			_logger.Info("skipping disabled popup message (resIdMessage=" + resIdMessage + " result=" + result);
		}

		/// <summary>
		/// On a suppression hit, returns the stored result and notes it on the status bar.
		/// Otherwise shows a centred modal dialog and converts its dialog result to MessageResult.
		/// If the user ticks suppress, that result is remembered under the same key. The initial
		/// Cancel is overwritten on both paths.
		/// </summary>
		public MessageResult ShowMessageBox(string resIdTopic, string resIdMessage, string helpLink, MessageType type, Severity severity)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, type, severity, helpLink);
					CenterForm(um);
					// This branch only runs when the key is absent, so the suppress option is
					// offered here.
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult) TypeDescriptor.GetConverter(typeof (MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// Same flow as ShowMessageBox with type fixed to Message and severity to Warning.
		/// </summary>
		public MessageResult ShowWarningBox(string resIdTopic, string resIdMessage, string helpLink)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, MessageType.Message, Severity.Warning, helpLink);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// Same flow as ShowMessageBox with type fixed to Message and severity to Information.
		/// </summary>
		public MessageResult ShowInfoBox(string resIdTopic, string resIdMessage, string helpLink)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, MessageType.Message, Severity.Information, helpLink);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// Error boxes neither read nor write the suppression map, and the suppress option is
		/// turned off, so every call shows the dialog.
		/// </summary>
		public MessageResult ShowErrorBox(string resIdTopic, string resIdMessage, string helpLink)
		{
			using (LogManager.GetTracer(_logger))
			{
				dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, MessageType.Message, Severity.Error, helpLink);
				CenterForm(um);
				um.EnableSuppressMessage = false;
				MessageResult mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
					um.ShowDialog());
				return mr;
			}
		}

		/// <summary>
		/// Same flow as ShowMessageBox with type Question and severity None; a remembered answer
		/// returns without asking.
		/// </summary>
		public MessageResult ShowQuestionBox(string resIdTopic, string resIdMessage, string helpLink)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, MessageType.Question, Severity.None, helpLink);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// The flag says whether topic and message are resource ids. The key uses the raw strings
		/// either way, so literal and resource-id calls with equal strings share one entry.
		/// </summary>
		private MessageResult ShowWarningBox(String resIdTopic, String resIdMessage, bool bRessourceManager)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, bRessourceManager, MessageType.Message, Severity.Warning);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// Resource-id variant of the warning box.
		/// </summary>
		public MessageResult ShowWarningBox(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowWarningBox(resIdTopic, resIdMessage, true);
			}
		}

		/// <summary>
		/// Literal-text variant; it still uses and fills the suppression map.
		/// </summary>
		public MessageResult ShowWarningBox_Plain(String Topic, String Message)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowWarningBox(Topic, Message, false);
			}
		}

		/// <summary>
		/// Info counterpart of the private warning overload: same suppression handling, with
		/// ressourceId passed to the dialog.
		/// </summary>
		private MessageResult ShowInfoBox(string resIdTopic, string resIdMessage, bool ressourceId)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage,ressourceId, MessageType.Message, Severity.Information);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}
		
		/// <summary>
		/// Resource-id variant of the info box.
		/// </summary>
		public MessageResult ShowInfoBox(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowInfoBox(resIdTopic, resIdMessage, true);
			}
		}

		/// <summary>
		/// Literal-text variant of the info box.
		/// </summary>
		public MessageResult ShowInfoBox_Plain(String Topic, String Message)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowInfoBox(Topic, Message, false);
			}
		}

		/// <summary>
		/// Like the public error box, it skips the suppression map and offers no suppress option.
		/// </summary>
		private MessageResult ShowErrorBox(String resIdTopic, String resIdMessage, bool ressourceId)
		{
			using (LogManager.GetTracer(_logger))
			{
				dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, ressourceId, MessageType.Message, Severity.Error);
				CenterForm(um);
				um.EnableSuppressMessage = false;
				MessageResult mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
					um.ShowDialog());
				return mr;
			}
		}

		/// <summary>
		/// Resource-id variant of the error box.
		/// </summary>
		public MessageResult ShowErrorBox(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowErrorBox(resIdTopic, resIdMessage, true);
			}
		}

		/// <summary>
		/// Literal-text variant of the error box.
		/// </summary>
		public MessageResult ShowErrorBox_Plain(String Topic, String Message)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowErrorBox(Topic, Message, false);
			}
		}

		/// <summary>
		/// Question counterpart of the private warning overload, with the same suppression
		/// handling.
		/// </summary>
		private MessageResult ShowQuestionBox(string resIdTopic, string resIdMessage, bool ressourceId)
		{
			using (LogManager.GetTracer(_logger))
			{
				string sKey = resIdTopic + "~" + resIdMessage;
				MessageResult mr = MessageResult.Cancel;
				if (_mapSuppressedMessageBoxes.ContainsKey(sKey))
				{
					mr = _mapSuppressedMessageBoxes[sKey];
					NoticeSuppressedMessage(resIdMessage, mr);
				}
				else
				{
					dlgUserMessage um = new dlgUserMessage(resIdTopic, resIdMessage, ressourceId, MessageType.Question, Severity.None);
					CenterForm(um);
					um.EnableSuppressMessage = !_mapSuppressedMessageBoxes.ContainsKey(sKey);
					mr = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(
						um.ShowDialog());
					if (um.SuppressThisMessage)
					{
						_mapSuppressedMessageBoxes[sKey] = mr;
					}
				}
				return mr;
			}
		}

		/// <summary>
		/// Resource-id variant of the question box.
		/// </summary>
		public MessageResult ShowQuestionBox(String resIdTopic, String resIdMessage)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowQuestionBox(resIdTopic, resIdMessage, true);
			}
		}

		/// <summary>
		/// Literal-text variant of the question box.
		/// </summary>
		public MessageResult ShowQuestionBox_Plain(String Topic, String Message)
		{
			using (LogManager.GetTracer(_logger))
			{
				return ShowQuestionBox(Topic, Message, false);
			}
		}

		#endregion

		#region Delegate Definitions
		/// <summary>
		/// Each delegate matches the signature of a method that re-posts itself with BeginInvoke.
		/// </summary>
		private delegate void StatusbarMessageClearDelegate();
		private delegate void HideProgressBoxDelegate();

		private delegate void StatusbarMessageDelegate(String s, bool record);
		#endregion

		/// <summary>
		/// Topic and message pair that SuppressedMessages rebuilds from a suppression key.
		/// </summary>
		public struct MessageTopic
		{
			public string Topic;
			public string Message;

			public MessageTopic(string topic, string message)
			{
				this.Topic = topic;
				this.Message = message;
			}
		}
	}
}
