using System.Collections.Generic;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.message;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog {
	#region public delegates

	public delegate void CountStatusbarMessagesChangedEvent(int nMessages);

	/// <summary>
	/// Falls eine ProgressMessage abgelehnt wird, soll ueber dieses Event der ProgressMessages-Clientercode weg (abgehangt) werden, um korrekte
	/// Nachverarbeitung zu erhalten. 
	/// </summary>
	public delegate void ProgressMessageCancelledEvent();

	#endregion
}

namespace com.mivenia.framework.gui {
	public interface IMessageService {
		#region Public Methods (20)

		#region Statusbar

		/// <summary>
		/// Loeschen der Statusbar-Meldung - Auswirkung auf die Client-Programme etc.
		/// </summary>
		void StatusbarMessageClear();

		/// <summary>
		/// Setzen einer Message auf die SBN.
		/// </summary>
		/// <param name="idMessage">ResourceIdentifier oder Zeichenkette</param>
		void StatusbarMessage(string idMessage);
		void StatusbarMessage_Plain(string message);

		/// <summary>
		/// Setzen einer Meldung in die Statusleiste durch die Übergabe des Resourcebezeichners mit dem zusätzlichen Flag, dass die Meldung im Protokoll gespeichert werden soll /
		/// Anmerkung: Falls sich Zustände nur geringfügig ändern und nur so Endanwenderrelevant sind, könnte es sinnvoll sein, die Meldung nicht ins Protokoll aufzunehmen
		/// </summary>
		/// <param name="idMessage">Id der Message</param>
		/// <param name="record">true, falls Meldung ins Protokoll und ggf. in die Datenbank geschrieben werden soll.</param>
		void StatusbarMessage(string idMessage, bool record);
		void StatusbarMessage_Plain(string message, bool record);

		/// <summary>
		/// in der StatusbarServiceLogik weiter schalten (soft-switch)
		/// </summary>
		void StatusbarShowNextMessage();

		/// <summary>
		/// in der StatusbarServiceLogik weiter schalten (soft-switch)
		/// </summary>
		void StatusbarShowPrevMessage();

		/// <summary>
		/// Holt alle abgelegten Statusbar-Nachrichten aus der Datenhalter, geordnet nach den Einstellungen der StatusbarMessageController-Komponente.
		/// </summary>
		/// <returns></returns>
		string[] StatusbarGetAllMessages();

		/// <summary>
		/// Entfernt alle Statusbar-Nachrichten aus der Datenhalter.
		/// </summary>
		void StatusbarClearMessages();

		#endregion Statusbar

		#region InfoPanel

		/// <summary>
		/// Methode, die eine Message im ApplicationInfoPanelView anzeigt
		/// </summary>
		/// <param name="message">String, der angezeigt werden soll</param>
		void InfoPanelMessage(string message);

		/// <summary>
		/// Methode, die einen Errortext im ApplicationInfoPanelView anzeigt
		/// </summary>
		/// <param name="error">String des Errortextes (z.B. Message aus Exception)</param>
		void InfoPanelError(string error);

		/// <summary>
		/// Methode, die einen Warningtext im ApplicationInfoPanelView anzeigt
		/// </summary>
		/// <param name="warning">Warning des Errortextes</param>
		void InfoPanelWarning(string warning);

		/// <summary>
		/// Methode, die einen Informationstext im ApplicationInfoPanelView anzeigt
		/// </summary>
		/// <param name="info">Informationstext, der angezeigt werden soll</param>
		void InfoPanelInfo(string info);

		/// <summary>
		/// Methode, bei der der Anwender nach der Text einer Statusbaranzeige erhaelt, falls sich die Applikation im Endanwendermodus befindet.
		/// </summary>
		/// <param name="description">Angabe der Beschreibung</param>
		void InfoPanelStepDescription(string description);

		#endregion InfoPanel

		#region ProgressMessages

		/// <summary>
		/// Einblenden des Transaction-Wait-Fensters, falls kein Transaction-Wait-Fenster schon da ist. 
		/// </summary>
		/// <param name="Topic">Title of Message</param>
		/// <param name="Message">Comment</param>
		/// <param name="allowCancel">If true, the user has the ability to cancel the operation by quit from the progress box.</param>
		void ShowProgress_Plain(string Topic, string Message, bool allowCancel);

		/// <summary>
		/// Einblenden des Transaction-Wait-Fensters, falls kein Transaction-Wait-Fenster schon da ist.
		/// </summary>
		/// <param name="resIdTopic">Resource-Id Propertyname of Message Topic.</param>
		/// <param name="resIdMessage">Resource-Id Propertyname of Message Text.</param>
		/// <param name="allowCancel">If true, the user has the ability to cancel the operation by quit from the progress box.</param>
		void ShowProgress(string resIdTopic, string resIdMessage, bool allowCancel);

		/// <summary>
		/// Ausblenden des Transaction-Wait-Fensters, falls ein Transaction-Wait-Fenster zu schließen ist.
		/// </summary>
		void HideProgressBox();

		/// <summary>
		/// Einblenden des Transaction-Wait-Fensters ohne Abbruchmöglichkeit, falls kein Transaction-Wait-Fenster schon da ist. 
		/// </summary>
		/// <param name="Topic">Title of Message</param>
		/// <param name="Message">Comment</param>
		void ShowProgress_Plain(string Topic, string Message);

		/// <summary>
		/// Einblenden des Transaction-Wait-Fensters ohne Abbruchmöglichkeit, falls kein Transaction-Wait-Fenster schon da ist.
		/// </summary>
		/// <param name="resIdTopic">Resource-Id Propertyname of Message Topic.</param>
		/// <param name="resIdMessage">Resource-Id Propertyname of Message Text.</param>
		void ShowProgress(string resIdTopic, string resIdMessage);

		event ProgressMessageCancelledEvent ProgressMessageCancelled;
		#endregion ProgressMessages

		List<MessageService.MessageTopic> SuppressedMessages { get; }
		void SuppressMessage(string resIdTopic,string resIdMessage, MessageResult defaultResult);
		void UnSuppressMessage(string resIdTopic, string resIdMessage);
		void UnSuppressAllMessages();
		string ReturnValue(string resIdTopic, string resIdMessage);
		void LoadSuppressedMessages(string filename);
		void StoreSuppressedMessages(string filename);
		MessageResult ShowMessageBox(string resIdTopic, string resIdMessage, string helpLink, MessageType type, Severity severity);
		MessageResult ShowWarningBox(string resIdTopic, string resIdMessage, string helpLink);
		MessageResult ShowInfoBox(string resIdTopic, string resIdMessage, string helpLink);
		MessageResult ShowErrorBox(string resIdTopic, string resIdMessage, string helpLink);
		MessageResult ShowQuestionBox(string resIdTopic, string resIdMessage, string helpLink);

		MessageResult ShowWarningBox(string resIdTopic, string resIdMessage);
		MessageResult ShowInfoBox(string resIdTopic, string resIdMessage);
		MessageResult ShowErrorBox(string resIdTopic, string resIdMessage);
		MessageResult ShowQuestionBox(string resIdTopic, string resIdMessage);
		MessageResult ShowWarningBox_Plain(string Topic, string Message);
		MessageResult ShowInfoBox_Plain(string Topic, string Message);
		MessageResult ShowErrorBox_Plain(string Topic, string Message);
		MessageResult ShowQuestionBox_Plain(string Topic, string Message);

		#endregion Public Methods
		/// <summary>
		/// Auf True stellen, falls die Message-Box im Wartestatus gezeigt werden soll.
		/// </summary>
		bool WaitCursor {
			set;
		}
		/// <summary>
		/// Statusbar-Meldungen haben sich geändert. Der Clientcode beschließt Anzahl. Dieses Event kann nachgehängt werden.
		/// </summary>
		event CountStatusbarMessagesChangedEvent CountStatusbarMessagesChanged;
	}
}
